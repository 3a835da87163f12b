using System.Xml.Linq;
using Brarimex.Core.Message;

namespace Brarimex.Design.Message
{
    /// <summary>
    /// A component changed from one XML snapshot to another; the receiver records it for undo.
    /// </summary>
    public class UpdateComponentMessage : BaseMessage
    {
        private readonly XElement mOldElement;
        private readonly XElement mNewElement;

        public UpdateComponentMessage(XElement oldElement, XElement newElement)
        {
            this.mOldElement = oldElement;
            this.mNewElement = newElement;
        }

        public XElement OldElement
        {
            get { return this.mOldElement; }
        }

        public XElement NewElement
        {
            get { return this.mNewElement; }
        }
    }
}
