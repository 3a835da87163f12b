using System.Collections;
using System.Collections.Generic;

namespace Brarimex.Core.Message
{
    /// <summary>
    /// Messages to be applied in the order they were added, as one undo unit.
    /// </summary>
    public class MessageCollection : BaseMessage, IEnumerable<BaseMessage>
    {
        private readonly List<BaseMessage> mMessages = new List<BaseMessage>();

        public void Add(BaseMessage message)
        {
            this.mMessages.Add(message);
        }

        public void AddRange(IEnumerable<BaseMessage> messages)
        {
            this.mMessages.AddRange(messages);
        }

        public IEnumerator<BaseMessage> GetEnumerator()
        {
            return this.mMessages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
