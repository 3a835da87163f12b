using System;

namespace Brarimex.Core.ExceptionEx
{
    /// <summary>
    /// A type named in a settings file is not in its assembly.
    /// </summary>
    public class ClassNotFoundException : Exception
    {
        public ClassNotFoundException(string message) : base(message)
        {
        }
    }
}
