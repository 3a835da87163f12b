namespace Brarimex.Core.Message
{
    /// <summary>
    /// A message that changes nothing; the receiver skips it.
    /// </summary>
    public class NullMessage : BaseMessage
    {
    }
}
