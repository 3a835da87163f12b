using System;

namespace Brarimex.Design.ExceptionEx
{
    /// <summary>
    /// Wraps an error that was already logged, so outer levels pass it on without logging it again.
    /// </summary>
    public class DsThroughException : Exception
    {
        public DsThroughException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public DsThroughException(Exception innerException)
            : base(innerException.Message, innerException)
        {
        }
    }
}
