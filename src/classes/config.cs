/*
 * Holds settings as string name-value pairs with lookup, default-on-miss and overwrite helpers,
 * leaving Read and Write to subclasses, which report failure through Error and the Parse fields.
 */
using System;
using System.Collections.Generic;

namespace amp
{
    public abstract class config
    {
        /// <summary>
        /// Not created here; a subclass must assign it before Get, Default or Set is called.
        /// </summary>
        public Dictionary<string, string> settings;

        public ParsePosition ParsePos;
        public UInt32 ParseLine;
        public string ParseString;
        public ConfigError Error;

        public abstract bool Read(string path);
        public abstract bool Write(string path);

        public string Get(string setting)
        {
            if (settings.ContainsKey(setting)) return settings[setting];
            else return null;
        }

        /// <summary>
        /// A missing key is added with the given value, so a later Write saves it.
        /// </summary>
        public string Default(string setting, string value)
        {
            if (settings.ContainsKey(setting)) return settings[setting];
            else { settings.Add(setting, value); return value; }
        }

        public void Set(string setting, string value)
        {
            if (settings.ContainsKey(setting)) settings[setting] = value;
            else settings.Add(setting, value);
        }

        public enum ConfigError { None, File, Parser }
        public enum ParsePosition { Name, Whitespace, Value }
    }
}
