/*
 * Checks Log.NewMessage in its int, Log.Level and LogType forms: message ids are turned into text
 * through StringDB, messages above Log.Verbosity are dropped, and a null Log.Delegate is
 * tolerated. Capture swaps in a recording delegate and puts the static delegate and verbosity back
 * even when the action throws.
 */
using System.Collections.Generic;
using CorsairEffectsEngine;
using Xunit;

namespace CorsairEffectsEngine.Tests
{
    public class LogTests
    {
        /// <summary>
        /// Runs the action with a delegate that records what reaches the window, then puts the
        /// log's static state back.
        /// </summary>
        private static List<KeyValuePair<int, string>> Capture(int verbosity, System.Action action)
        {
            var received = new List<KeyValuePair<int, string>>();
            LogDelegate savedDelegate = Log.Delegate;
            int savedVerbosity = Log.Verbosity;
            try
            {
                // English strings are loaded so ids such as logEnginePausing come out as their
                // text.
                StringDB.Load("English");
                Log.Verbosity = verbosity;
                Log.Delegate = (severity, text) => received.Add(new KeyValuePair<int, string>(severity, text));
                action();
            }
            finally
            {
                Log.Delegate = savedDelegate;
                Log.Verbosity = savedVerbosity;
            }
            return received;
        }

        [Fact]
        public void AllThreeFormsReachTheDelegateWithTheirNumberAndTheIdText()
        {
            var received = Capture(7, () =>
            {
                Log.NewMessage(3, "logEnginePausing");
                Log.NewMessage(Log.Level.DEBUG, "Stopping audio capture.");
                // DEBUG reaches the delegate as 7 and LogType.Warning as 4, as the expected list
                // below shows.
                Log.NewMessage(LogType.Warning, "logEngineUnpausing");
            });

            Assert.Equal(new[]
            {
                new KeyValuePair<int, string>(3, "Pausing the engine."),
                new KeyValuePair<int, string>(7, "Stopping audio capture."),
                new KeyValuePair<int, string>(4, "Resuming the engine."),
            }, received);
        }

        [Fact]
        public void MessagesAboveTheVerbosityAreDropped()
        {
            var received = Capture(5, () =>
            {
                // With verbosity 5, INFO is dropped while Normal, sent as 5, is kept, so a level
                // equal to the verbosity passes.
                Log.NewMessage(Log.Level.INFO, "dropped");
                Log.NewMessage(LogType.Normal, "kept");
            });

            Assert.Equal(new[] { new KeyValuePair<int, string>(5, "kept") }, received);
        }

        [Fact]
        public void NothingHappensWithoutADelegate()
        {
            LogDelegate saved = Log.Delegate;
            try
            {
                Log.Delegate = null;
                // There is no assert: the test passes as long as this call does not throw.
                Log.NewMessage(LogType.Error, "no window yet");
            }
            finally
            {
                Log.Delegate = saved;
            }
        }
    }
}
