// Stand-in for CalraVia.Core.Logging.Logger, the maker's core library that no registry serves:
// only the members that BabelFish.ReaderCore calls. Each call writes one line to standard error.
using System;

namespace CalraVia.Core.Logging
{
    public class Logger
    {
        /// <summary>
        /// Writes text, formatted with args when it holds placeholders; a text without them
        /// is a tag, and the first arg is then the message that the other args are formatted into.
        /// </summary>
        public void Log(string text, params object[] args)
        {
            if (args.Length == 0)
                Console.Error.WriteLine(text);
            else if (text.Contains("{") || !(args[0] is string))
                Console.Error.WriteLine(string.Format(text, args));
            else
                Console.Error.WriteLine(text + " " + string.Format((string)args[0], args[1..]));
        }

        public void LogException(string text, Exception e)
        {
            Console.Error.WriteLine(text + " " + e.GetType().Name + ": " + e.Message);
        }
    }
}
