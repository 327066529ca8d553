using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace CorsairEffectsEngine
{
    /// <summary>
    /// The texts of the chosen language, read from Data/Languages/&lt;language&gt;.xml next to the
    /// program. The file is plain XML:
    /// &lt;Language&gt;&lt;Message Id="..."&gt;text&lt;/Message&gt;...&lt;/Language&gt;.
    /// An id without a text comes back unchanged, so plain sentences pass through and a missing
    /// translation still shows something readable.
    /// </summary>
    public static class StringDB
    {
        /// <summary>
        /// Null until a language has been loaded. Load builds a new dictionary and then swaps the
        /// reference, so readers on other threads only ever see a complete table.
        /// </summary>
        private static volatile Dictionary<string, string> messages;

        private static readonly object LoadLock = new object();

        public static string LanguagesDirectory
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Languages"); }
        }

        /// <summary>
        /// The language files present, by name without extension, for the window's language list.
        /// </summary>
        public static string[] Languages
        {
            get
            {
                if (!Directory.Exists(LanguagesDirectory))
                    return new string[0];
                return Directory.GetFiles(LanguagesDirectory, "*.xml")
                    .Select(Path.GetFileNameWithoutExtension)
                    .OrderBy(name => name, StringComparer.OrdinalIgnoreCase)
                    .ToArray();
            }
        }

        /// <summary>
        /// The ids of the loaded language; the window gives every control named by one its text.
        /// </summary>
        public static string[] Ids
        {
            get { return Messages.Keys.ToArray(); }
        }

        public static string GetMessage(string id)
        {
            if (string.IsNullOrEmpty(id))
                return id;

            string text;
            if (Messages.TryGetValue(id, out text))
                return text;
            return id;
        }

        /// <summary>
        /// A missing or unreadable file leaves an empty table, so every id returns itself. The
        /// table is set before the failure is logged: the log looks its text up here, and would
        /// otherwise start loading again.
        /// </summary>
        public static void Load(string language)
        {
            string path = Path.Combine(LanguagesDirectory, language + ".xml");
            var loaded = new Dictionary<string, string>();
            string error = null;

            try
            {
                XDocument document = XDocument.Load(path);
                foreach (XElement message in document.Root.Elements("Message"))
                {
                    string id = (string)message.Attribute("Id");
                    // An empty text counts as no text, so the id is not offered to the window
                    // and GetMessage returns the id.
                    if (!string.IsNullOrEmpty(id) && message.Value != "")
                        loaded[id] = message.Value;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }

            messages = loaded;

            if (error != null)
                Log.NewMessage(LogType.Warning, "Failed to load the language file " + path + ": " + error);
        }

        /// <summary>
        /// Loads the language chosen in the options on first use, since the engine and the
        /// dialogs may ask for texts before the window loads one.
        /// </summary>
        private static Dictionary<string, string> Messages
        {
            get
            {
                Dictionary<string, string> current = messages;
                if (current != null)
                    return current;

                lock (LoadLock)
                {
                    if (messages == null)
                        Load(CEE.Options.Settings.Language);
                    return messages;
                }
            }
        }
    }
}
