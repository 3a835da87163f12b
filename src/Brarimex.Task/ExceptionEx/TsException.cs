using System;

namespace Brarimex.Task.ExceptionEx
{
    /// <summary>
    /// An error of a task at run time. The message is what the execution log shows; the component
    /// is named by its definition path.
    /// </summary>
    public class TsException : Exception
    {
        public TsException(string definitionPath, string errorCode, string message) : base(message)
        {
            this.DefinitionPath = definitionPath;
            this.ErrorCode = errorCode;
        }

        /// <summary>
        /// For the errors that carry no code of their own.
        /// </summary>
        protected TsException(string definitionPath, string message) : this(definitionPath, null, message)
        {
        }

        public string DefinitionPath { get; }

        public string ErrorCode { get; }
    }
}
