using System;

namespace Brarimex.Design.ExceptionEx
{
    /// <summary>
    /// An error of a design component, with the component's path and an error code.
    /// </summary>
    public class DsException : Exception
    {
        private readonly string mDefinitionPath;
        private readonly string mErrorCode;

        public DsException(string definitionPath, string errorCode, string message)
            : base(message)
        {
            this.mDefinitionPath = definitionPath;
            this.mErrorCode = errorCode;
        }

        public string DefinitionPath
        {
            get { return this.mDefinitionPath; }
        }

        public string ErrorCode
        {
            get { return this.mErrorCode; }
        }
    }
}
