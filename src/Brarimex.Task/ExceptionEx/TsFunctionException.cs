namespace Brarimex.Task.ExceptionEx
{
    /// <summary>
    /// An error of a calculation function, which knows no component; the task that called the
    /// function turns the code into its own error: "Y_10000" an unsupported data type, "Y_10030"
    /// input lengths that cannot be paired.
    /// </summary>
    public class TsFunctionException : TsException
    {
        internal const string UnsupportedDataType = "Y_10000";
        internal const string InvalidDataLength = "Y_10030";

        public TsFunctionException(string errorCode, string message) : base(null, errorCode, message)
        {
        }
    }
}
