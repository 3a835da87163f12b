namespace Brarimex.Task.ExceptionEx
{
    /// <summary>
    /// A task failed while doing its work.
    /// </summary>
    public class TsRuntimeException : TsException
    {
        public TsRuntimeException(string definitionPath, string message) : base(definitionPath, message)
        {
        }
    }
}
