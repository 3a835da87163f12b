using System;
using System.Diagnostics;
using System.Reflection;

namespace Brarimex.Utility.Log
{
    /// <summary>
    /// Writes the log of one class through System.Diagnostics.Trace; every line carries the level
    /// and the class name.
    /// </summary>
    public class Logger
    {
        private readonly string mName;

        internal Logger(Type type)
        {
            this.mName = type.FullName;
        }

        /// <summary>
        /// Marks the start of a method; callers pair it with EndMethod in a finally block.
        /// </summary>
        public void BeginMethod(MethodBase method)
        {
            this.Write("DEBUG", "Begin " + method.Name, null);
        }

        public void EndMethod(MethodBase method)
        {
            this.Write("DEBUG", "End " + method.Name, null);
        }

        public void Debug(string message)
        {
            this.Write("DEBUG", message, null);
        }

        public void Warn(string message, Exception ex)
        {
            this.Write("WARN", message, ex);
        }

        public void Error(string message)
        {
            this.Write("ERROR", message, null);
        }

        public void Error(string message, Exception ex)
        {
            this.Write("ERROR", message, ex);
        }

        private void Write(string level, string message, Exception ex)
        {
            if (ex != null) {
                message = message + Environment.NewLine + ex;
            }
            Trace.WriteLine(message, level + " " + this.mName);
        }
    }
}
