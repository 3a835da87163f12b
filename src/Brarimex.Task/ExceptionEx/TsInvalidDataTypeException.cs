namespace Brarimex.Task.ExceptionEx
{
    /// <summary>
    /// An input's data type is not one the task supports.
    /// </summary>
    public class TsInvalidDataTypeException : TsException
    {
        public TsInvalidDataTypeException(string definitionPath, string message) : base(definitionPath, message)
        {
        }
    }
}
