/*
 * Reads and writes settings as one name-value pair per line. Read takes each trimmed line through
 * the Name, Whitespace and Value stages and records the stage, line number and raw text in the
 * inherited Parse fields. On a false return, Error and those fields show where it stopped. Write
 * pads names to a common width and quotes them all when any contains whitespace.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace amp
{
	public class configText : config
	{
		public configText()
        {
            settings = new Dictionary<string, string>();
            Error = ConfigError.None;
            ParsePos = ParsePosition.Name;
            ParseLine = 0;
            ParseString = "";
        }

        public override bool Read(string path)
        {
            // Error stays File if the path is missing or cannot be opened, becomes Parser once the
            // file is open, and is None only after the whole file is read.
            Error = ConfigError.File;
            if (!File.Exists(path)) return false;

            StreamReader f;

            try { f = File.OpenText(path); }
            catch (Exception)
            { return false; }

			Error = ConfigError.Parser;
			ParseLine = 0;
			
            while (f.EndOfStream == false)
            {
                ParseLine++;
                ParseString = f.ReadLine();
                string x = ParseString.Trim();

                // Blank lines and lines starting with # are skipped; a later line with the same
                // name overwrites an earlier one.
                if (x.Length > 0 && x[0] != '#')
                {
                    ParsePos = ParsePosition.Name;

                    int i, j;

                    // For a quoted name i becomes its length: in "my key" 1 the closing quote is
                    // at 7, so i is 6 and the name is my key. A missing closing quote gives -2,
                    // and the line fails.
                    if (x[0] == '\"')
                    { j = 1; i = x.IndexOf('\"', 1) - 1; }
                    else
                    {
                        // An unquoted name ends at the first space or tab after index 0, whichever
                        // comes first.
                        j = 0; i = x.IndexOf(' ', 1);
                        int k = x.IndexOf('\t', 1);
                        if (k > 0 && (i < 0 || k < i)) i = k;
                    }
                    if (i < 0) return false;

                    string name = x.Substring(j, i);

                    ParsePos = ParsePosition.Whitespace;
                    i = j + i;
                    if (x[i] == '\"') i++;
                    while (i < x.Length && (x[i] == ' ' || x[i] == '\t')) i++;
                    // A name with nothing after it fails.
                    if (i == x.Length) return false;

                    ParsePos = ParsePosition.Value;
                    j = i;
                    string value;
					// A quoted value runs to the next quote, so key "a b" c gives a b and drops c;
					// an unquoted value is the rest of the trimmed line.
					if (x[i] == '\"')
					{
						j++;
						i = x.IndexOf('\"',j) - j;
						if (i < 0) return false;
						value = x.Substring(j,i);
					}
					else value = x.Substring(j);
					
                    if (settings.ContainsKey(name)) settings[name] = value;
                    else settings.Add(name, value);
                }
            }
            f.Close();
			Error = ConfigError.None;
			return true;
        }

        public override bool Write(string path)
        {
            Error = ConfigError.File;
            StreamWriter f;
            try { f = File.CreateText(path); }
            catch (Exception)
            { return false; }

            // Quoting is all-or-nothing: one name with a space or tab makes every name quoted, so
            // Read can still split them. Values are written as they are.
            bool quotes = false;
            int widest = 0;

            foreach (KeyValuePair<string, string> keypair in settings)
            {
                if (keypair.Key.Length > widest) widest = keypair.Key.Length;
                if (quotes == false)
                    if (keypair.Key.Contains(" ") || keypair.Key.Contains("\t")) quotes = true;
            }

            foreach (KeyValuePair<string, string> keypair in settings)
            {
                string n = keypair.Key;
                if (quotes) n = "\"" + n + "\"";
                while (n.Length < widest) n += " ";
                f.WriteLine(n + " " + keypair.Value);
            }
            f.Close();
			Error = ConfigError.None;
			return true;
        }
	}
}
