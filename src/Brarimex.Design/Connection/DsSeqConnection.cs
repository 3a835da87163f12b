using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Port.To;
using Brarimex.Design.Port.From;
using Brarimex.Utility.Link;

namespace Brarimex.Design.Connection
{
    /// <summary>
    /// A sequence wire from a To port (the end of one component) to a From port (the start of the
    /// next). It belongs to the system component on whose canvas it is drawn.
    /// </summary>
    public class DsSeqConnection
        : DsConnection<DsSeqConnection, DsSeqConnectionGuid>
        , SiblingLink<DsToPort>
        , SiblingLink<DsFromPort>
    {
        internal const string ElementName = "SeqConnection";

        private DsToPort mToPort;
        private DsFromPort mFromPort;

        /// <summary>
        /// A new connection, linked to nothing yet.
        /// </summary>
        public DsSeqConnection()
            : this(new DsSeqConnectionGuid(), null)
        {
        }

        /// <summary>
        /// Restores the connection's identity and parent GUID from GetXElement's XML; the ports are
        /// linked afterwards.
        /// </summary>
        public DsSeqConnection(XElement elem)
            : this(new DsSeqConnectionGuid(ReadGuid(elem)), ParseParentGuid(elem))
        {
        }

        internal DsSeqConnection(DsSeqConnectionGuid guid, DsComponentGuid parentGuid)
            : base(ElementName, guid, parentGuid)
        {
        }

        #region Properties
        /// <summary>
        /// Name used in logs.
        /// </summary>
        public string DefinitionName
        {
            get { return this.Guid.ToString(); }
        }

        public DsToPort ToPort
        {
            get { return this.mToPort; }
        }

        public DsFromPort FromPort
        {
            get { return this.mFromPort; }
        }
        #endregion Properties

        #region Functions
        /// <summary>
        /// Unlinks both ports and the parent. The connection stays in the collections that hold it.
        /// </summary>
        public void Remove()
        {
            this.RemoveSiblingLink(this.mToPort);
            this.RemoveSiblingLink(this.mFromPort);
            this.UnsetParentLink(this.ParentComponent);
        }

        /// <summary>
        /// An elbow line from the To port to the From port, bending halfway across.
        /// </summary>
        internal void Draw()
        {
            if (this.mToPort != null && this.mFromPort != null) {
                DrawElbow(this.mToPort.X + PortShape.Size / 2, this.mToPort.Y + PortShape.Size / 2, this.mFromPort.X - PortShape.Size, this.mFromPort.Y);
            }
        }
        #endregion Functions

        #region SiblingLink
        /// <summary>
        /// Links the To end; a port linked before is let go first.
        /// </summary>
        public bool AddSiblingLink(DsToPort port)
        {
            return this.LinkPort(ref this.mToPort, port);
        }

        public bool RemoveSiblingLink(DsToPort port)
        {
            return this.UnlinkPort(ref this.mToPort, port);
        }

        /// <summary>
        /// Links the From end; a port linked before is let go first.
        /// </summary>
        public bool AddSiblingLink(DsFromPort port)
        {
            return this.LinkPort(ref this.mFromPort, port);
        }

        public bool RemoveSiblingLink(DsFromPort port)
        {
            return this.UnlinkPort(ref this.mFromPort, port);
        }
        #endregion SiblingLink
    }
}
