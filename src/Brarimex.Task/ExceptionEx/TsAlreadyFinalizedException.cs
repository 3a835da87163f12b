namespace Brarimex.Task.ExceptionEx
{
    /// <summary>
    /// A task's finalize phase was called a second time.
    /// </summary>
    public class TsAlreadyFinalizedException : TsException
    {
        public TsAlreadyFinalizedException(string definitionPath) : base(definitionPath, "終了処理は既に実行されています。")
        {
        }
    }
}
