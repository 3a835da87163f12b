namespace Brarimex.Task.ExceptionEx
{
    /// <summary>
    /// A task's initialize phase was called a second time.
    /// </summary>
    public class TsAlreadyInitializedException : TsException
    {
        public TsAlreadyInitializedException(string definitionPath) : base(definitionPath, "初期処理は既に実行されています。")
        {
        }
    }
}
