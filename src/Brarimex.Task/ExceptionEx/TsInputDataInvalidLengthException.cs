namespace Brarimex.Task.ExceptionEx
{
    /// <summary>
    /// An input holds a number of values the task cannot work with.
    /// </summary>
    public class TsInputDataInvalidLengthException : TsException
    {
        public TsInputDataInvalidLengthException(string definitionPath, string message) : base(definitionPath, message)
        {
        }

        public TsInputDataInvalidLengthException(int length, string definitionPath, int inputPortIndex)
            : base(definitionPath, string.Format("入力{0}のデータ数は{1}である必要があります。", inputPortIndex, length))
        {
        }
    }
}
