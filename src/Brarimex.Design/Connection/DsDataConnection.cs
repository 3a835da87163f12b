using System;
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;
using Brarimex.Task.Data;
using Brarimex.Utility.Link;

namespace Brarimex.Design.Connection
{
    /// <summary>
    /// A wire from an output port to an input port. It stands for one runtime data store, and belongs
    /// to the system component on whose canvas it is drawn.
    /// </summary>
    public class DsDataConnection
        : DsConnection<DsDataConnection, DsDataConnectionGuid>
        , SiblingLink<DsInputPort>
        , SiblingLink<DsOutputPort>
    {
        internal const string ElementName = "DataConnection";

        private DsInputPort mInputPort;
        private DsOutputPort mOutputPort;
        private Type mDataType;
        private readonly TsDataStoreGuid mDataStoreGuid;

        /// <summary>
        /// A new connection, linked to nothing yet.
        /// </summary>
        public DsDataConnection()
            : this(new DsDataConnectionGuid(), null)
        {
        }

        /// <summary>
        /// Restores the connection's identity and parent GUID from GetXElement's XML; the ports are
        /// linked afterwards.
        /// </summary>
        public DsDataConnection(XElement elem)
            : this(new DsDataConnectionGuid(ReadGuid(elem)), ParseParentGuid(elem))
        {
        }

        internal DsDataConnection(DsDataConnectionGuid guid, DsComponentGuid parentGuid)
            : base(ElementName, guid, parentGuid)
        {
            this.mDataStoreGuid = new TsDataStoreGuid(guid.Guid);
        }

        #region Properties
        /// <summary>
        /// The data store of this wire; it shares the connection's GUID.
        /// </summary>
        public TsDataStoreGuid DataStoreGuid
        {
            get { return this.mDataStoreGuid; }
        }

        /// <summary>
        /// Type of the data last seen on this wire during a run.
        /// </summary>
        public Type DataType
        {
            get { return this.mDataType; }
            set { this.mDataType = value; }
        }

        public DsInputPort InputPort
        {
            get { return this.mInputPort; }
        }

        public DsOutputPort OutputPort
        {
            get { return this.mOutputPort; }
        }
        #endregion Properties

        #region Functions
        /// <summary>
        /// Unlinks both ports and the parent. The connection stays in the collections that hold it.
        /// </summary>
        public void Remove()
        {
            this.RemoveSiblingLink(this.mInputPort);
            this.RemoveSiblingLink(this.mOutputPort);
            this.UnsetParentLink(this.ParentComponent);
        }

        /// <summary>
        /// An elbow line from the output port to the input port, bending halfway across.
        /// </summary>
        internal void Draw()
        {
            if (this.mInputPort != null && this.mOutputPort != null) {
                DrawElbow(this.mOutputPort.X + PortShape.Size, this.mOutputPort.Y, this.mInputPort.X, this.mInputPort.Y);
            }
        }
        #endregion Functions

        #region SiblingLink
        /// <summary>
        /// Links the input end; a port linked before is let go first.
        /// </summary>
        public bool AddSiblingLink(DsInputPort port)
        {
            return this.LinkPort(ref this.mInputPort, port);
        }

        public bool RemoveSiblingLink(DsInputPort port)
        {
            return this.UnlinkPort(ref this.mInputPort, port);
        }

        /// <summary>
        /// Links the output end; a port linked before is let go first.
        /// </summary>
        public bool AddSiblingLink(DsOutputPort port)
        {
            return this.LinkPort(ref this.mOutputPort, port);
        }

        public bool RemoveSiblingLink(DsOutputPort port)
        {
            return this.UnlinkPort(ref this.mOutputPort, port);
        }
        #endregion SiblingLink
    }
}
