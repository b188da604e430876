/*
 * Stand-in for the logger of the HP.Mobile.Shared assembly: each call writes one line, headed by
 * its kind, through System.Diagnostics.Trace.
 */
using System.Diagnostics;

namespace HP.Mobile.Shared
{
    public class Logger
    {
        public void TraceIn()
        {
            Trace.WriteLine("TraceIn");
        }

        public void TraceIn(string message)
        {
            Trace.WriteLine("TraceIn: " + message);
        }

        public void TraceOut()
        {
            Trace.WriteLine("TraceOut");
        }

        public void TraceOut(string format, params object[] args)
        {
            Trace.WriteLine("TraceOut: " + Format(format, args));
        }

        public void Verbose(string message)
        {
            Trace.WriteLine("Verbose: " + message);
        }

        public void Information(string message)
        {
            Trace.WriteLine("Information: " + message);
        }

        public void Error(string format, params object[] args)
        {
            Trace.WriteLine("Error: " + Format(format, args));
        }

        /// <summary>
        /// A message passed without arguments is written as it is, braces and all.
        /// </summary>
        private static string Format(string format, object[] args)
        {
            return args.Length == 0 ? format : string.Format(format, args);
        }
    }
}
