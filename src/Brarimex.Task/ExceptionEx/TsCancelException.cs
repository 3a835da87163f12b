namespace Brarimex.Task.ExceptionEx
{
    /// <summary>
    /// The run was cancelled; thrown at the next step that sees the cancel flag.
    /// </summary>
    public class TsCancelException : TsException
    {
        public TsCancelException(string definitionPath) : base(definitionPath, "実行が中止されました。")
        {
        }
    }
}
