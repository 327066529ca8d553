namespace CorsairEffectsEngine
{
    /// <summary>
    /// The engine's severities, on the same syslog-like scale as Log.Level, so both enums end in
    /// the same numbers.
    /// </summary>
    public enum LogType
    {
        Error = 3,
        Warning = 4,
        Normal = 5,
        Information = 6
    }

    /// <summary>
    /// The program's one log. Messages come from the engine, audio and window threads; each is
    /// looked up in StringDB (callers pass both message ids and plain sentences) and handed to
    /// the delegate the window sets, which marshals it to its own thread.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// The audio capture's severities, numbered as syslog does (lower is more severe).
        /// </summary>
        public enum Level
        {
            ERROR = 3,
            SYSTEM = 5,
            INFO = 6,
            DEBUG = 7
        }

        /// <summary>
        /// Set by the window; messages are dropped while it is null, so the engine may log before
        /// the window exists.
        /// </summary>
        public static LogDelegate Delegate;

        /// <summary>
        /// The highest severity number passed on; the window's verbosity combo sets it, 7 shows
        /// everything.
        /// </summary>
        public static int Verbosity = 6;

        /// <summary>
        /// No lock is held while the delegate runs: the window invokes onto its thread and waits,
        /// and a lock here would deadlock when that thread logs at the same time. Reading the
        /// delegate once keeps a concurrent reset to null from failing the call.
        /// </summary>
        public static void NewMessage(int severity, string text)
        {
            if (severity > Verbosity)
                return;

            LogDelegate handler = Delegate;
            if (handler == null)
                return;

            handler(severity, StringDB.GetMessage(text));
        }

        public static void NewMessage(Level level, string text)
        {
            NewMessage((int)level, text);
        }

        public static void NewMessage(LogType type, string text)
        {
            NewMessage((int)type, text);
        }
    }
}
