/*
 * Drives a real frmMain through reflection: Start clears the clipboard and shows a new form, Stop
 * takes it out of the clipboard chain, disposes it and deletes the config.txt beside the exe, and
 * Restart writes a config.txt between the two so the next form reads it on Load. Field and Raise
 * reach private fields and On... methods through the Hidden flags. Copy puts data on the real
 * clipboard and Pump runs the message loop until the top clip changes or 5 seconds pass, so
 * asserts on the grid, tray menu and Clips list come after the form has handled the notice. A
 * MessageBox shown by a click runs its own modal loop, so Answer must be armed before that click;
 * it records the box's text in message and presses the named button.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using amp;

namespace clippit.Tests
{
    // frmMain as Program starts it: Load joins the clipboard chain through the
    // stand-in, whose WM_DRAWCLIPBOARD reaches WndProc while the test pumps messages.
    // Clicks go through the handlers that the designer and UpdateMenu wire.
    [TestFixture]
    public class frmMainTests
    {
        /// <summary>
        /// Every reflective lookup here uses these flags, so a public or static member would not be
        /// found and the caller would fail on null.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// The form under test; Start replaces it, and the icon test builds its own.
        /// </summary>
        frmMain form;
        /// <summary>
        /// Text of the last MessageBox that Answer met, read by asserts after the click returns.
        /// </summary>
        string message;

        /// <summary>
        /// Stop deletes this file, so a later test doesn't read settings saved by an earlier one.
        /// </summary>
        static string ConfigPath() { return Path.Combine(Application.StartupPath, "config.txt"); }

        [SetUp]
        public void Start()
        {
            // Cleared before the form joins the chain, so no text left from an earlier test is
            // captured as a first clip.
            Clipboard.Clear();
            form = new frmMain();
            form.Show();
            // Handles messages queued by Show and Load before the test reads the form.
            Application.DoEvents();
        }

        [TearDown]
        public void Stop()
        {
            // Skipped when the test already closed the form or Load closed it; otherwise the form
            // leaves the clipboard viewer chain before Dispose, so no window of this test stays in
            // it.
            if (!form.IsDisposed)
            {
                form.GetType().GetMethod("ClipChainLeave", Hidden).Invoke(form, null);
                form.Dispose();
            }
            // Deleting here rather than in Start lets Restart's freshly written file reach the
            // next form.
            File.Delete(ConfigPath());
        }

        /// <summary>
        /// Replaces the form with one that reads the given text on Load, one name and value a line.
        /// </summary>
        void Restart(string config)
        {
            Stop();
            File.WriteAllText(ConfigPath(), config);
            Start();
        }

        /// <summary>
        /// Reads a non-public instance field by name; a wrong name makes GetField return null and
        /// GetValue then throws.
        /// </summary>
        static object Field(object o, string name) { return o.GetType().GetField(name, Hidden).GetValue(o); }
        /// <summary>
        /// Calls a non-public instance method taking one EventArgs, raising the event as the
        /// control itself would.
        /// </summary>
        static void Raise(object o, string method, EventArgs e) { o.GetType().GetMethod(method, Hidden).Invoke(o, new object[] { e }); }

        DataGridView Grid() { return (DataGridView)Field(form, "gridClips"); }
        ContextMenuStrip Menu() { return (ContextMenuStrip)Field(form, "mnuTray"); }
        IList Clips() { return (IList)Field(form, "Clips"); }
        /// <summary>
        /// The newest clip is Clips()[0]; its public fields, such as Icon and Display, are read by
        /// name.
        /// </summary>
        string Top(string field) { return (string)Clips()[0].GetType().GetField(field).GetValue(Clips()[0]); }

        /// <summary>
        /// Runs the message loop in 10 ms steps until done holds or 5000 ms pass; done is checked
        /// once more after the loop, so a success on the last step still passes.
        /// </summary>
        void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.IsTrue(done(), "timed out");
        }

        // Copies as another program would, and waits for a new clip at the top.
        void Copy(object data)
        {
            // The old top is compared by reference, so the wait ends on a new entry even when its
            // text repeats an older clip; null when the list is empty.
            object top = Clips().Count > 0 ? Clips()[0] : null;
            if (data is string) Clipboard.SetText((string)data);
            else Clipboard.SetDataObject(data);
            Pump(() => Clips().Count > 0 && Clips()[0] != top);
        }

        /// <summary>
        /// Cell values of one column, top row first: column 0 holds the icon, column 1 the clip
        /// text and column 2 the delete cell.
        /// </summary>
        string[] Column(int column)
        {
            string[] texts = new string[Grid().Rows.Count];
            for (int i = 0; i < texts.Length; i++) texts[i] = (string)Grid().Rows[i].Cells[column].Value;
            return texts;
        }

        /// <summary>
        /// Separators become "-", so a whole menu compares as one array.
        /// </summary>
        string[] MenuTexts()
        {
            string[] texts = new string[Menu().Items.Count];
            for (int i = 0; i < texts.Length; i++)
                texts[i] = Menu().Items[i] is ToolStripSeparator ? "-" : Menu().Items[i].Text;
            return texts;
        }

        // As Mono raises them for a click on a tray menu item.
        void Click(int item, MouseButtons button)
        {
            Raise(Menu().Items[item], "OnMouseDown", new MouseEventArgs(button, 1, 0, 0, 0));
            // OnMouseDown comes before OnItemClicked, as in a real click, carrying the button the
            // tray handlers tell apart: left puts a clip back, right deletes it.
            Raise(Menu(), "OnItemClicked", new ToolStripItemClickedEventArgs(Menu().Items[item]));
        }

        // Answers the next MessageBox as a person would, keeping its text (Mono's MessageBoxForm).
        void Answer(string button)
        {
            // A Windows Forms timer ticks on this thread's message loop, so it also fires inside
            // the MessageBox's modal loop.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Every 100 ms the open forms are searched; until a message box appears the timer
                // keeps ticking.
                foreach (Form f in Application.OpenForms)
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        // Disposed at once, so no later tick answers another box.
                        timer.Dispose();
                        message = (string)Field(f, "msgbox_text");
                        foreach (Control c in f.Controls)
                            if (c.Text == button) { ((Button)c).PerformClick(); return; }
                    }
            };
            timer.Start();
        }

        [Test]
        public void StartsWithDefaultsAndTheTrayMenu()
        {
            // No config.txt is present, so these four values are the form's defaults.
            Assert.AreEqual("10", form.Configuration.Get("menuClips"));
            Assert.AreEqual("20", form.Configuration.Get("menuLen"));
            Assert.AreEqual("128", form.Configuration.Get("windowLen"));
            Assert.AreEqual("32", form.Configuration.Get("maxClips"));
            // With no clips the menu begins with a separator; captured clips are listed above it.
            Assert.AreEqual(new string[] { "-", "Clear All", "-", "&Options", "&About", "-", "&Close" }, MenuTexts());
        }

        [Test]
        public void CapturesCopiedTextNewestFirst()
        {
            Copy("first");
            Copy("second");
            Assert.AreEqual(new string[] { "second", "first" }, Column(1));
            // FormattedValue goes through the grid's own formatting, so the icon cell must yield
            // an Image the grid can paint.
            Assert.IsInstanceOf<System.Drawing.Image>(Grid().Rows[0].Cells[0].FormattedValue, "the grid can't paint its icon");
            Assert.AreEqual(new string[] { "second", "first", "-", "Clear All", "-", "&Options", "&About", "-", "&Close" }, MenuTexts());
        }

        [Test]
        public void CapturesHtmlRtfAndFilesButNotUnknownData()
        {
            DataObject html = new DataObject();
            html.SetData(DataFormats.Html, "<b>bold</b>");
            html.SetData(DataFormats.Text, "bold");
            Copy(html);
            Assert.AreEqual("HTML", Top("Icon"));
            Assert.AreEqual("bold", Top("Display"));

            DataObject rtf = new DataObject();
            rtf.SetData(DataFormats.Rtf, @"{\rtf1 rich}");
            rtf.SetData(DataFormats.Text, "rich");
            Copy(rtf);
            Assert.AreEqual("RTF", Top("Icon"));
            Assert.AreEqual("rich", Top("Display"));

            DataObject files = new DataObject();
            StringCollection list = new StringCollection();
            list.Add("/tmp/a.txt");
            list.Add("/tmp/docs/");
            files.SetFileDropList(list);
            files.SetData("Shell IDList Array", "ids");
            Copy(files);
            Assert.AreEqual("Files", Top("Icon"));
            // Files are shown by base name in list order, joined by ", ", the trailing slash of
            // "/tmp/docs/" dropped.
            Assert.AreEqual("a.txt, docs", Top("Display"));

            DataObject unknown = new DataObject();
            unknown.SetData("clippit test format", "x");
            // Set without waiting, since no clip should appear; the next Copy puts "after"
            // directly above the files clip, which shows the unknown data was passed over.
            Clipboard.SetDataObject(unknown);
            Copy("after");
            Assert.AreEqual(new string[] { "after", "a.txt, docs", "rich", "bold" }, Column(1));

            Clipboard.Clear(); // emptied as the notice arrives: nothing to read, and no throw
            // The notice is built by hand and sent straight to WndProc, so the form reads the
            // clipboard right after Clear with no other notice between.
            object[] notice = { Message.Create(form.Handle, (int)win32.Msg.WM_DRAWCLIPBOARD, IntPtr.Zero, IntPtr.Zero) };
            form.GetType().GetMethod("WndProc", Hidden).Invoke(form, notice);
            Assert.AreEqual(4, Clips().Count);
        }

        [Test]
        public void CutsLongTextAndKeepsNoMoreThanMaxClips()
        {
            // windowLen 8 cuts grid text to five characters plus "...", so "three and more"
            // becomes "three..."; maxClips 2 drops "one", the oldest.
            Restart("maxClips 2\nwindowLen 8\n");
            Copy("one");
            Copy("two");
            Copy("three and more");
            Assert.AreEqual(new string[] { "three...", "two" }, Column(1));

            Restart("windowLen 2\nmenuLen 2\n"); // Options allow lengths below the "..."
            Copy("abc");
            // With windowLen 2 even three characters overflow, and only "..." is shown, no slice
            // of the text; menuLen 2 does the same in the menu.
            Assert.AreEqual(new string[] { "..." }, Column(1));
            Assert.AreEqual("...", MenuTexts()[0]);
        }

        [Test]
        public void DoubleClickOnAClipPutsItBackAtTheTop()
        {
            Copy("a");
            Copy("b");
            // Row 1 is "a", the older clip; the double-click moves it to the top and puts it on
            // the clipboard.
            Raise(Grid(), "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 1));
            // Lets the clipboard notice caused by putting "a" back be handled; two rows then show
            // the returned clip isn't listed twice.
            Pump(() => Grid().Rows.Count == 2);
            Assert.AreEqual(new string[] { "a", "b" }, Column(1));
            Assert.AreEqual("a", Clipboard.GetText());
        }

        [Test]
        public void DeleteCellRemovesAClipAndOnTheTopOnePutsTheNextBack()
        {
            Copy("a");
            Copy("b");
            Copy("c");
            // Deleting row 1, "b", leaves the top clip and the clipboard as they were.
            Raise(Grid(), "OnCellContentClick", new DataGridViewCellEventArgs(2, 1));
            Assert.AreEqual(new string[] { "c", "a" }, Column(1));
            Assert.AreEqual("c", Clipboard.GetText());

            // Deleting the top clip puts the next one, "a", on the clipboard; Pump lets that
            // change's notice be handled before the grid is read.
            Raise(Grid(), "OnCellContentClick", new DataGridViewCellEventArgs(2, 0));
            Pump(() => Grid().Rows.Count == 1);
            Assert.AreEqual(new string[] { "a" }, Column(1));
            Assert.AreEqual("a", Clipboard.GetText());
        }

        [Test]
        public void TrayMenuListsMenuClipsCutToMenuLen()
        {
            // menuClips 2 lists only the two newest clips, so "one" is left out; menuLen 10 cuts
            // the two-line clip to a 10-character item ending in "...".
            Restart("menuClips 2\nmenuLen 10\n");
            Copy("one");
            Copy("two");
            Copy("line a\r\nline b");
            Assert.AreEqual(new string[] { "line a ...", "two", "-", "Clear All", "-", "&Options", "&About", "-", "&Close" }, MenuTexts());
        }

        [Test]
        public void TrayMenuLeftClickPutsAClipBackAndRightClickDeletesIt()
        {
            Copy("a");
            Copy("b");
            Copy("c");
            // Item 2 is "a", the oldest clip; a left click moves it to the top and onto the
            // clipboard.
            Click(2, MouseButtons.Left);
            Pump(() => Grid().Rows.Count == 3);
            Assert.AreEqual(new string[] { "a", "c", "b" }, Column(1));
            Assert.AreEqual("a", Clipboard.GetText());

            // Item 0 is now "a"; a right click deletes it, and as it was the top clip the next
            // one, "c", goes on the clipboard.
            Click(0, MouseButtons.Right);
            Pump(() => Grid().Rows.Count == 2);
            Assert.AreEqual(new string[] { "c", "b" }, Column(1));
            Assert.AreEqual("c", Clipboard.GetText());
        }

        [Test]
        public void ClearAllAnsweredYesEmptiesTheListAndTheClipboard()
        {
            Copy("a");
            Answer("Yes");
            // Clear All stays six items from the end however many clips are listed above it; the
            // same counting finds Options, About and Close below.
            Click(Menu().Items.Count - 6, MouseButtons.Left);
            Assert.AreEqual("Really clear all clipboard data?", message);
            Assert.AreEqual(0, Grid().Rows.Count);
            // Yes empties the system clipboard as well as the list.
            Assert.IsFalse(Clipboard.ContainsText());
        }

        [Test]
        public void OptionsRefuseValuesOutsideTheRangeAndApplyGoodOnes()
        {
            Copy("a");
            Copy("b");
            Click(Menu().Items.Count - 4, MouseButtons.Left);
            frmOptions options = null;
            // The click returns with Options still open, so it is found among the open forms.
            foreach (Form f in Application.OpenForms) if (f is frmOptions) options = (frmOptions)f;
            string[] boxes = { "txtMaxClips", "txtWindowLen", "txtMenuLen", "txtMenuClips" };
            string[] values = new string[4];
            for (int i = 0; i < 4; i++) values[i] = ((TextBox)Field(options, boxes[i])).Text;
            // The boxes start from the current settings, here the defaults.
            Assert.AreEqual(new string[] { "32", "128", "20", "10" }, values);

            TextBox maxClips = (TextBox)Field(options, "txtMaxClips");
            maxClips.Text = "0";
            Answer("OK");
            // Closing checks the boxes: 0 is outside 1 to 256, so a message is shown and the
            // window stays open.
            options.Close();
            Assert.AreEqual("Maximum Clips must be a number from 1 to 256", message);
            Assert.IsTrue(options.Visible);

            maxClips.Text = "1";
            // 1 is accepted: the window closes, the list keeps only the newest clip and config.txt
            // already holds the new value.
            options.Close();
            Assert.IsFalse(options.Visible);
            Assert.AreEqual(new string[] { "b" }, Column(1));
            config saved = new configText();
            Assert.IsTrue(saved.Read(ConfigPath()));
            Assert.AreEqual("1", saved.Get("maxClips"));
        }

        [Test]
        public void AboutShowsTheVersion()
        {
            Answer("OK");
            Click(Menu().Items.Count - 3, MouseButtons.Left);
            Assert.AreEqual("clippit v0.1 - Build 06NOV09\n", message);
        }

        [Test]
        public void CloseWritesTheSettingsAndEndsAndTheNextStartReadsThem()
        {
            Click(Menu().Items.Count - 1, MouseButtons.Left);
            Assert.IsTrue(form.IsDisposed);
            // With a zero window, SetClipboardViewer returns the first viewer in the chain; zero
            // means the closed form left it.
            Assert.AreEqual(IntPtr.Zero, win32.SetClipboardViewer(IntPtr.Zero), "still in the chain");
            config saved = new configText();
            Assert.IsTrue(saved.Read(ConfigPath()));
            Assert.AreEqual(6, saved.settings.Count);
            // The saved size must match the form's size as it closed.
            Assert.AreEqual(form.Width.ToString(), saved.Get("windowWidth"));
            Assert.AreEqual(form.Height.ToString(), saved.Get("windowHeight"));

            // The next form takes menuClips and its size from config.txt on Load.
            Restart("menuClips 3\nwindowWidth 400\nwindowHeight 300\n");
            Assert.AreEqual("3", form.Configuration.Get("menuClips"));
            Assert.AreEqual(400, form.Width);
            Assert.AreEqual(300, form.Height);
        }

        [Test]
        public void ClosingTheWindowHidesItButAShutdownClosesIt()
        {
            FormClosingEventArgs user = new FormClosingEventArgs(CloseReason.UserClosing, false);
            Raise(form, "OnFormClosing", user);
            // A user's close is cancelled and the window only hidden, so the program keeps running
            // in the tray.
            Assert.IsTrue(user.Cancel);
            Assert.IsFalse(form.Visible);

            FormClosingEventArgs shutdown = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);
            Raise(form, "OnFormClosing", shutdown);
            // A shutdown is let through, and the form leaves the clipboard chain as it closes.
            Assert.IsFalse(shutdown.Cancel);
            Assert.AreEqual(IntPtr.Zero, win32.SetClipboardViewer(IntPtr.Zero), "still in the chain");
        }

        [Test]
        public void IconLoadFailureShowsItsMessageAndEnds()
        {
            Stop();
            string icons = Path.Combine(Application.StartupPath, "icons");
            // With the icons folder moved away the form can't load its icons; finally moves it
            // back so later tests find it.
            Directory.Move(icons, icons + ".moved");
            try
            {
                Answer("OK");
                // Load shows the error box, which Answer closes, and then closes the form.
                form = new frmMain();
                try { form.Show(); }
                catch (ObjectDisposedException) { } // Mono's Show goes on past a Load that closed the form
                Assert.IsTrue(form.IsDisposed);
                Assert.AreEqual("Error Loading Icons", message);
            }
            finally { Directory.Move(icons + ".moved", icons); }
        }
    }
}
