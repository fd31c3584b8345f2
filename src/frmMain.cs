/*
 * Keeps a history of clipboard contents, shown in a grid window and a tray menu. Load reads limits
 * from config.txt and joins the clipboard viewer chain. WndProc then calls ClipUpdate on each
 * change, which puts a new Clip at the front of Clips, and UpdateGrid and UpdateMenu rebuild both
 * views from that list. Picking a clip removes it and calls its SetToClipboard. The window hides
 * instead of closing until the Close menu item saves the settings and exits.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using amp;

namespace clippit
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Until this is true, FormClosing cancels the close and hides the form; it is set when the
        /// icons fail to load and by the Close menu item.
        /// </summary>
        bool ReallyClose;
        /// <summary>
        /// The next window in the clipboard viewer chain, which clipboard messages are passed on
        /// to.
        /// </summary>
        IntPtr viewerNext;
        Dictionary<string, Icon> Icons;
        /// <summary>
        /// Newest first; grid row indices and the leading menu items map directly to positions in
        /// this list.
        /// </summary>
        List<Clip> Clips;
        Image imgDelete,imgOptions,imgAbout,imgClose;
        /// <summary>
        /// menuClips caps how many clips the tray menu lists, menuLen and windowLen are the lengths
        /// at which menu and grid text are cut, and maxClips caps the list.
        /// </summary>
        int menuClips,menuLen,windowLen,maxClips;
        public config Configuration;

        public enum CBType { Unknown, Bitmap, Text, Unicode, HTML, RTF, Files };

        public frmMain()
        { InitializeComponent(); }

        private void frmMain_Load(object sender, EventArgs e)
        {
            Icons = new Dictionary<string, Icon>();
            Clips = new List<Clip>();

            Configuration = new configText();
            Configuration.Read(Application.StartupPath + @"\config.txt");

            // Default writes absent keys into the settings, so they are saved on exit; a
            // non-numeric value makes int.Parse throw.
            menuClips = int.Parse(Configuration.Default("menuClips", "10"));
            menuLen = int.Parse(Configuration.Default("menuLen", "20"));
            windowLen = int.Parse(Configuration.Default("windowLen", "128"));
            maxClips = int.Parse(Configuration.Default("maxClips", "32"));

            Width = int.Parse(Configuration.Default("windowWidth", Width.ToString()));
            Height = int.Parse(Configuration.Default("windowHeight", Height.ToString()));

            // An icon that fails to load ends the program, with ReallyClose set so FormClosing
            // lets it close; the early return also skips joining the viewer chain.
            try
            {
                Icons.Add("RTF", new Icon(Application.StartupPath + @"\icons\rtf.ico", new Size(16, 16)));
                Icons.Add("HTML", new Icon(Application.StartupPath + @"\icons\html.ico", new Size(16, 16)));
                Icons.Add("Text", new Icon(Application.StartupPath + @"\icons\text.ico", new Size(16, 16)));
                Icons.Add("Bitmap", new Icon(Application.StartupPath + @"\icons\bitmap.ico", new Size(16, 16)));
                Icons.Add("Files", new Icon(Application.StartupPath + @"\icons\files.ico", new Size(16, 16)));
                Icons.Add("Unknown", new Icon(Application.StartupPath + @"\icons\unknown.ico", new Size(16, 16)));
                Icons.Add("Delete", new Icon(Application.StartupPath + @"\icons\delete.ico", new Size(16, 16)));
                Icons.Add("Options", new Icon(Application.StartupPath + @"\icons\options.ico", new Size(16, 16)));
                Icons.Add("About", new Icon(Application.StartupPath + @"\icons\about.ico", new Size(16, 16)));
                Icons.Add("Close", new Icon(Application.StartupPath + @"\icons\close.ico", new Size(16, 16)));

                imgDelete = Bitmap.FromHicon(Icons["Delete"].Handle);
                imgOptions = Bitmap.FromHicon(Icons["Options"].Handle);
                imgAbout = Bitmap.FromHicon(Icons["About"].Handle);
                imgClose = Bitmap.FromHicon(Icons["Close"].Handle);
            }
            catch (Exception)
            {
                MessageBox.Show("Error Loading Icons", "clippit",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ReallyClose = true;
                Close();
                return;
            }
            viewerNext = IntPtr.Zero;
            ClipChainJoin();
            UpdateMenu();
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
            Hide();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!ReallyClose)
            {
                // On a Windows shutdown the form leaves the viewer chain and closes; any other
                // close request only hides it.
                if (e.CloseReason == CloseReason.WindowsShutDown) { ClipChainLeave(); return; }
                e.Cancel = true;
                WindowState = FormWindowState.Minimized;
                Hide();
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                // Errors from reading the clipboard are swallowed, so the message still reaches
                // the next viewer in the chain.
                case (int)win32.Msg.WM_DRAWCLIPBOARD:
                    try { ClipUpdate(); }
                    catch (Exception) { }
                    win32.SendMessage(viewerNext, (uint)m.Msg, m.WParam, m.LParam);
                    break;
                // WParam is the window leaving the chain and LParam its successor. If the leaver
                // is our next viewer we link past it; otherwise the notice is passed down.
                case (int)win32.Msg.WM_CHANGECBCHAIN:
                    if (m.WParam == viewerNext) viewerNext = m.LParam;
                    else win32.SendMessage(viewerNext, (uint)m.Msg, m.WParam, m.LParam);
                    break;
                default: base.WndProc(ref m); break;
            }
        }

        private void ClipChainJoin() { viewerNext = win32.SetClipboardViewer(this.Handle); }
        private void ClipChainLeave() { win32.ChangeClipboardChain(this.Handle, viewerNext); }

        private void ClipUpdate()
        {
            System.Windows.Forms.IDataObject data = Clipboard.GetDataObject();
            // Every format's data is fetched now and stored with the Clip; the format names are
            // lowercased for the checks below.
            String[] dataType = data.GetFormats(false);
            Object[] dataData = new Object[dataType.Length];
            StringCollection formats = new StringCollection();
            int i;
            for (i = 0; i < dataType.Length; i++)
            {
                dataData[i] = data.GetData(dataType[i]);
                formats.Add(dataType[i].ToLower());
            }

            String display = "(unknown data)";
            String icon = "Unknown";

            // Later checks override earlier ones, so the ranking is bitmap, text, Unicode text,
            // HTML, rich text, files; for example, content with both plain and rich text gets the
            // RTF icon and shows its plain text.
            if (formats.Contains("bitmap"))
            { display = "(bitmap image)"; icon = "Bitmap"; }

            if (formats.Contains("text"))
            { display = Clipboard.GetText(); icon = "Text"; }

            if (formats.Contains("unicodetext"))
            { display = Clipboard.GetText(TextDataFormat.Text); icon = "Text"; }

            if (formats.Contains("html format"))
            { display = Clipboard.GetText(TextDataFormat.Text); icon = "HTML"; }

            if (formats.Contains("rich text format"))
            { display = Clipboard.GetText(TextDataFormat.Text); icon = "RTF"; }

            // With a file drop list, the display is the base names joined by commas, such as
            // a.txt, b.png.
            if (formats.Contains("shell idlist array"))
            {
                if (formats.Contains("filedrop"))
                {
                    StringCollection filelist = Clipboard.GetFileDropList();
                    display = "";
                    for (i = 0; i < filelist.Count; i++)
                    {
                        display += PathHelpers.BaseName(filelist[i]);
                        if (i < filelist.Count - 1) display += ", ";
                    }
                }
                else display = "(file(s))";
                icon = "Files";
            }

            // With windowLen 128, a 200-character text keeps 125 characters plus ... for 128 in
            // all; Math.Max keeps the length from going negative when windowLen is below 3.
            if (display.Length > windowLen)
                display = display.Substring(0, Math.Max(windowLen - 3, 0)) + "...";

            if (icon != "Unknown")
            {
                Clips.Insert(0, new Clip(icon, display, dataType, dataData));
                // Each call adds one clip, so dropping the single clip at index maxClips brings
                // the list back to the cap.
                if (Clips.Count > maxClips) Clips.RemoveAt(maxClips);
                UpdateGrid();
                UpdateMenu();
            }
        }
        
        private void gridClips_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 2 holds the delete image. Row 0 is the latest clip, so deleting it clears the
            // clipboard, and the next clip, if any, is taken from the list and handed to
            // SetToClipboard.
            if (e.ColumnIndex == 2) { Clips.RemoveAt(e.RowIndex);
            if (e.RowIndex == 0) {
                Clipboard.Clear(); if (Clips.Count > 0) {
                    Clip C = Clips[0]; Clips.RemoveAt(0); C.SetToClipboard();  }}
            UpdateGrid(); UpdateMenu(); }
        }

        private void gridClips_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        { if (e.ColumnIndex == 1) { Clip C = Clips[e.RowIndex]; Clips.RemoveAt(e.RowIndex);
            C.SetToClipboard(); UpdateGrid(); UpdateMenu(); } }
        
        private void UpdateGrid()
        {
            gridClips.Rows.Clear();
            foreach (Clip C in Clips)
                gridClips.Rows.Add(Bitmap.FromHicon(Icons[C.Icon].Handle), C.Display, imgDelete);
        }

        /// <summary>
        /// The menu is the first min(menuClips, Clips.Count) clips followed by seven fixed items:
        /// separator, Clear All, separator, Options, About, separator, Close. mnuTray_ItemClicked
        /// finds the fixed items by their offset from the end, so changing this tail means changing
        /// those indices too.
        /// </summary>
        private void UpdateMenu()
        {
            mnuTray.Items.Clear();
            
            int i = menuClips;
            if (Clips.Count < i) i = Clips.Count;
            for (int j = 0; j < i; j++)
            {
                String menuText = Clips[j].Display;
                menuText = menuText.Replace("\r", "");
                menuText = menuText.Replace("\n", " ");
                // With menuLen 20, a long clip shows as 17 characters plus ...; line breaks are
                // flattened first so each item stays on one line.
                if (menuText.Length > menuLen) menuText = menuText.Substring(0, Math.Max(menuLen - 3, 0)) + "...";
                mnuTray.Items.Add(menuText,Bitmap.FromHicon(Icons[Clips[j].Icon].Handle)).MouseDown += mnuTray_ItemMouseDown;
            }
            mnuTray.Items.Add("-");
            mnuTray.Items.Add("Clear All", imgDelete);
            mnuTray.Items.Add("-");
            mnuTray.Items.Add("&Options", imgOptions);
            mnuTray.Items.Add("&About", imgAbout);
            mnuTray.Items.Add("-");
            mnuTray.Items.Add("&Close", imgClose);
        }

        private void frmMain_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized) Hide();
            else Show();
        }

        private void trayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            { Show(); WindowState = FormWindowState.Normal; }
            else WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// The button of the last mouse press on a clip item, since the ItemClicked event arguments
        /// do not carry it.
        /// </summary>
        MouseButtons mnuTray_Hit;
        private void mnuTray_ItemMouseDown(object sender, MouseEventArgs e)
        { mnuTray_Hit = e.Button; }

        private void mnuTray_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            mnuTray.Hide();
            // Separators have no image, so clicking one does nothing.
            if (e.ClickedItem.Image == null) return;
            // Close item: the window is shown and restored before saving, so Width and Height
            // record its normal size; then all six settings are written to config.txt.
            if (e.ClickedItem == mnuTray.Items[(mnuTray.Items.Count)-1])
            {
                ReallyClose = true;
                ClipChainLeave();
                trayIcon.Visible = false;
                if (Visible == false) Show();
                if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
                Configuration.Set("menuClips", menuClips.ToString());
                Configuration.Set("menuLen", menuLen.ToString());
                Configuration.Set("windowLen", windowLen.ToString());
                Configuration.Set("maxClips", maxClips.ToString());
                Configuration.Set("windowWidth", this.Width.ToString());
                Configuration.Set("windowHeight", this.Height.ToString());
                Configuration.Write(Application.StartupPath + @"\config.txt");
                Application.Exit();
            }
            // About is third from the end, Options fourth and Clear All sixth.
            if (e.ClickedItem == mnuTray.Items[mnuTray.Items.Count - 3])
            { MessageBox.Show("clippit v0.1 - Build 06NOV09\n", "About",
                MessageBoxButtons.OK, MessageBoxIcon.Information); return; }

            if (e.ClickedItem == mnuTray.Items[mnuTray.Items.Count - 4])
            { new frmOptions().ShowOptions(this); return; }

            if (e.ClickedItem == mnuTray.Items[mnuTray.Items.Count - 6])
            {
                if (MessageBox.Show("Really clear all clipboard data?", "clippit",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                { Clipboard.Clear(); Clips.Clear(); UpdateGrid(); UpdateMenu(); };
                return;
            }

            // Clip items form the leading run of items with images, ended by the first separator,
            // so the index found here is the clip's index in Clips. With no clips, the first item
            // is that separator and nothing is found.
            int i = 0;
            bool found = false;
            while (mnuTray.Items[i].Image != null)
            {
                if (mnuTray.Items[i] == e.ClickedItem) { found = true; break; }
                i++;
            }
            if (!found) return;

            // A left click restores the clip; a right click deletes it, promoting the next clip
            // just as the grid's delete column does when the first one goes.
            if (mnuTray_Hit == MouseButtons.Left)
            {
                Clip C = Clips[i]; Clips.RemoveAt(i);
                C.SetToClipboard();
            }
            if (mnuTray_Hit == MouseButtons.Right)
            {
                Clips.RemoveAt(i);
                if (i == 0) {
                    Clipboard.Clear(); if (Clips.Count > 0) {
                        Clip C = Clips[0]; Clips.RemoveAt(0); C.SetToClipboard();  }}
            }
            UpdateGrid();
            UpdateMenu();
        }

        /// <summary>
        /// Saves the settings, re-reads the four limits and trims the oldest clips beyond the new
        /// maxClips. Get would return null for a missing key, but Load's Default calls have added
        /// all four.
        /// </summary>
        public void UpdateOptions()
        {
            Configuration.Write(Application.StartupPath + @"\config.txt");
            menuClips = int.Parse(Configuration.Get("menuClips"));
            menuLen = int.Parse(Configuration.Get("menuLen"));
            windowLen = int.Parse(Configuration.Get("windowLen"));
            maxClips = int.Parse(Configuration.Get("maxClips"));
            
            if (Clips.Count > maxClips)
                Clips.RemoveRange(maxClips, Clips.Count - maxClips);
            UpdateGrid();
            UpdateMenu();
        }
    }
}
