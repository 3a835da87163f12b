namespace Brarimex.Core.Message
{
    /// <summary>
    /// What a component's editor returns for the editor to apply and record as undoable.
    /// </summary>
    public abstract class BaseMessage
    {
    }
}
