/*
 * Loads language files through StringDB and checks lookups: a known id gives its text, unknown ids
 * and plain sentences come back as given, and a missing language logs one warning. English is
 * loaded before or after each test, since the loaded language is static.
 */
using System.Collections.Generic;
using CorsairEffectsEngine;
using Xunit;

namespace CorsairEffectsEngine.Tests
{
    public class StringDBTests
    {
        [Fact]
        public void TheShippedEnglishFileGivesTheTextOfAKnownId()
        {
            StringDB.Load("English");

            Assert.Contains("English", StringDB.Languages);
            Assert.Contains("CurrentProfileLabel", StringDB.Ids);
            // The English text is a format string; filling {0} gives the label.
            Assert.Equal("Current profile: Default.cee",
                string.Format(StringDB.GetMessage("CurrentProfileLabel"), "Default.cee"));
        }

        [Fact]
        public void AnUnknownIdOrAPlainSentenceComesBackUnchanged()
        {
            StringDB.Load("English");

            Assert.Equal("noSuchMessageId", StringDB.GetMessage("noSuchMessageId"));
            Assert.Equal("Engine stopped.", StringDB.GetMessage("Engine stopped."));
            // A null id returns null.
            Assert.Null(StringDB.GetMessage(null));
        }

        [Fact]
        public void AMissingLanguageFileLogsAWarningAndLeavesIdsReturningThemselves()
        {
            var received = new List<int>();
            LogDelegate saved = Log.Delegate;
            try
            {
                Log.Delegate = (severity, text) => received.Add(severity);
                // With no file for this language, one message arrives at severity 4, Ids is empty
                // and every id returns itself.
                StringDB.Load("NoSuchLanguage");

                Assert.Equal("trayClose", StringDB.GetMessage("trayClose"));
                Assert.Empty(StringDB.Ids);
                Assert.Equal(new[] { 4 }, received);
            }
            finally
            {
                Log.Delegate = saved;
                // English is loaded back so later tests find their strings.
                StringDB.Load("English");
            }
        }
    }
}
