using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace clippit.Tests
{
    // frmMain as Program starts it: Load joins the clipboard chain through the
    // stand-in, whose WM_DRAWCLIPBOARD reaches WndProc while the test pumps messages.
    [TestFixture]
    public class frmMainTests
    {
        frmMain form;

        [SetUp]
        public void Start()
        {
            Clipboard.Clear();
            File.Delete(Path.Combine(Application.StartupPath, "config.txt"));
            form = new frmMain();
            form.Show();
            Application.DoEvents();
        }

        [TearDown]
        public void Stop()
        {
            Call("ClipChainLeave");
            form.Dispose();
            File.Delete(Path.Combine(Application.StartupPath, "config.txt"));
        }

        object Field(string name)
        {
            return typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        void Call(string name, params object[] args)
        {
            typeof(frmMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        DataGridView Grid() { return (DataGridView)Field("gridClips"); }
        ContextMenuStrip Menu() { return (ContextMenuStrip)Field("mnuTray"); }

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

        string[] MenuTexts()
        {
            string[] texts = new string[Menu().Items.Count];
            for (int i = 0; i < texts.Length; i++)
                texts[i] = Menu().Items[i] is ToolStripSeparator ? "-" : Menu().Items[i].Text;
            return texts;
        }

        [Test]
        public void StartsWithDefaultsAndTheTrayMenu()
        {
            Assert.AreEqual("10", form.Configuration.Get("menuClips"));
            Assert.AreEqual("20", form.Configuration.Get("menuLen"));
            Assert.AreEqual("128", form.Configuration.Get("windowLen"));
            Assert.AreEqual("32", form.Configuration.Get("maxClips"));
            Assert.AreEqual(new string[] { "-", "Clear All", "-", "&Options", "&About", "-", "&Close" }, MenuTexts());
        }

        [Test]
        public void CapturesCopiedTextNewestFirst()
        {
            Clipboard.SetText("first");
            Pump(() => Grid().Rows.Count == 1);
            Clipboard.SetText("second");
            Pump(() => Grid().Rows.Count == 2);
            Assert.AreEqual("second", Grid().Rows[0].Cells[1].Value);
            Assert.AreEqual("first", Grid().Rows[1].Cells[1].Value);
            Assert.AreEqual(new string[] { "second", "first", "-", "Clear All", "-", "&Options", "&About", "-", "&Close" }, MenuTexts());
        }
    }
}
