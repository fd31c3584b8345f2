/*
 * Tests configText on a fresh temp file per test: settings written and read back must match as
 * name-value pairs, comment and blank lines are skipped, tabs and quoted names and values are
 * accepted, and a failed read sets Error to File or Parser, with ParseLine counting lines from 1.
 */
using System.IO;
using NUnit.Framework;
using amp;

namespace clippit.Tests
{
    [TestFixture]
    public class configTextTests
    {
        /// <summary>
        /// Made by SetUp and deleted by TearDown, so each test reads and writes its own file.
        /// </summary>
        string path;

        [SetUp]
        public void SetUp() { path = Path.GetTempFileName(); }

        [TearDown]
        public void TearDown() { File.Delete(path); }

        [Test]
        public void WriteThenReadGivesTheSameSettings()
        {
            config written = new configText();
            written.Set("maxClips", "32");
            written.Set("window name", "a b");
            Assert.IsTrue(written.Write(path));

            config read = new configText();
            Assert.IsTrue(read.Read(path));
            CollectionAssert.AreEquivalent(written.settings, read.settings);
        }

        [Test]
        public void ReadSkipsCommentsAndTakesTabsAndQuotes()
        {
            // A # comment, a blank line, a tab-separated pair and a tab-indented pair whose quoted
            // name holds a space; only the last two become settings.
            File.WriteAllText(path, "# clippit\n\nmenuLen\t20\n\t\"window name\"\t\"a b\"\n");
            config c = new configText();
            Assert.IsTrue(c.Read(path));
            Assert.AreEqual(2, c.settings.Count);
            Assert.AreEqual("20", c.Get("menuLen"));
            Assert.AreEqual("a b", c.Get("window name"));
        }

        [Test]
        public void ReadOfAMissingFileIsAFileError()
        {
            config c = new configText();
            Assert.IsFalse(c.Read(path + ".missing"));
            Assert.AreEqual(config.ConfigError.File, c.Error);
        }

        [Test]
        public void ANameWithNoValueIsAParserErrorOnItsLine()
        {
            File.WriteAllText(path, "menuLen 20\nmaxClips\n");
            config c = new configText();
            Assert.IsFalse(c.Read(path));
            Assert.AreEqual(config.ConfigError.Parser, c.Error);
            Assert.AreEqual(2, c.ParseLine);
        }
    }
}
