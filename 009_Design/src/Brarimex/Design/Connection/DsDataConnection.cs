using System;
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;
using Brarimex.Task.Data;
using Brarimex.Utility.Link;
using OpenTK.Graphics.OpenGL;

namespace Brarimex.Design.Connection
{
    /// <summary>
    /// A wire from an output port to an input port. It stands for one runtime data store, and belongs
    /// to the system component on whose canvas it is drawn.
    /// </summary>
    public class DsDataConnection
        : ParentLink<DsComponentData>
        , SiblingLink<DsInputPort>
        , SiblingLink<DsOutputPort>
    {
        internal const string ElementName = "DataConnection";
        private const string GuidElementName = "Guid";
        private const string ParentGuidElementName = "ParentGuid";

        private DsDataConnectionGuid mGuid;
        private DsComponentGuid mParentGuid;
        private DsComponentData mParentComponent;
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
            : this(new DsDataConnectionGuid(new Guid(elem.Element(GuidElementName).Value)), ParseParentGuid(elem))
        {
        }

        internal DsDataConnection(DsDataConnectionGuid guid, DsComponentGuid parentGuid)
        {
            this.mGuid = guid;
            this.mParentGuid = parentGuid;
            this.mDataStoreGuid = new TsDataStoreGuid(guid.Guid);
        }

        #region Properties
        public DsDataConnectionGuid Guid
        {
            get { return this.mGuid; }
        }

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

        public DsComponentData ParentComponent
        {
            get { return this.mParentComponent; }
        }

        /// <summary>
        /// GUID of the parent; kept while the connection is not linked to it (after loading or
        /// copying).
        /// </summary>
        internal DsComponentGuid ParentGuid
        {
            get { return this.mParentGuid; }
            set { this.mParentGuid = value; }
        }
        #endregion Properties

        #region Functions
        public XElement GetXElement()
        {
            return new XElement(ElementName,
                new XElement(GuidElementName, this.mGuid.ToString()),
                new XElement(ParentGuidElementName, this.mParentGuid == null ? System.Guid.Empty.ToString() : this.mParentGuid.ToString()));
        }

        /// <summary>
        /// Unlinks both ports and the parent. The connection stays in the collections that hold it.
        /// </summary>
        public void Remove()
        {
            if (this.mInputPort != null) {
                this.RemoveSiblingLink(this.mInputPort);
            }
            if (this.mOutputPort != null) {
                this.RemoveSiblingLink(this.mOutputPort);
            }
            if (this.mParentComponent != null) {
                this.UnsetParentLink(this.mParentComponent);
            }
        }

        /// <summary>
        /// An elbow line from the output port to the input port, bending halfway across.
        /// </summary>
        internal void Draw()
        {
            if (this.mInputPort == null || this.mOutputPort == null) {
                return;
            }
            int x0 = this.mOutputPort.X + PortShape.Size;
            int y0 = this.mOutputPort.Y;
            int x1 = this.mInputPort.X;
            int y1 = this.mInputPort.Y;
            GL.Begin(BeginMode.LineStrip);
            GL.Color3(0, 0, 0);
            GL.Vertex2(x0, y0);
            GL.Vertex2((x1 - x0) / 2 + x0, y0);
            GL.Vertex2((x1 - x0) / 2 + x0, y1);
            GL.Vertex2(x1, y1);
            GL.End();
        }

        private static DsComponentGuid ParseParentGuid(XElement elem)
        {
            var e = elem.Element(ParentGuidElementName);
            if (e == null || new System.Guid(e.Value) == System.Guid.Empty) {
                return null;
            }
            return new DsComponentGuid(new System.Guid(e.Value));
        }
        #endregion Functions

        #region ParentLink
        public bool SetParentLink(DsComponentData parent)
        {
            if (this.mParentComponent == parent) {
                return false;
            }
            if (this.mParentComponent != null) {
                this.UnsetParentLink(this.mParentComponent);
            }
            this.mParentComponent = parent;
            if (parent != null) {
                this.mParentGuid = parent.ComponentGuid;
                parent.AddChildLink(this);
            }
            return true;
        }

        public bool UnsetParentLink(DsComponentData parent)
        {
            if (this.mParentComponent == null) {
                return false;
            }
            var old = this.mParentComponent;
            this.mParentComponent = null;
            old.RemoveChildLink(this);
            return true;
        }
        #endregion ParentLink

        #region SiblingLink
        /// <summary>
        /// Links the input end; a port linked before is let go first.
        /// </summary>
        public bool AddSiblingLink(DsInputPort port)
        {
            if (this.mInputPort == port) {
                return false;
            }
            if (this.mInputPort != null) {
                this.RemoveSiblingLink(this.mInputPort);
            }
            this.mInputPort = port;
            port.AddSiblingLink(this);
            return true;
        }

        public bool RemoveSiblingLink(DsInputPort port)
        {
            if (this.mInputPort == null || this.mInputPort != port) {
                return false;
            }
            this.mInputPort = null;
            port.RemoveSiblingLink(this);
            return true;
        }

        /// <summary>
        /// Links the output end; a port linked before is let go first.
        /// </summary>
        public bool AddSiblingLink(DsOutputPort port)
        {
            if (this.mOutputPort == port) {
                return false;
            }
            if (this.mOutputPort != null) {
                this.RemoveSiblingLink(this.mOutputPort);
            }
            this.mOutputPort = port;
            port.AddSiblingLink(this);
            return true;
        }

        public bool RemoveSiblingLink(DsOutputPort port)
        {
            if (this.mOutputPort == null || this.mOutputPort != port) {
                return false;
            }
            this.mOutputPort = null;
            port.RemoveSiblingLink(this);
            return true;
        }
        #endregion SiblingLink
    }
}
