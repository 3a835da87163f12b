using System;
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Port.To;
using Brarimex.Design.Port.From;
using Brarimex.Utility.Link;
using OpenTK.Graphics.OpenGL;

namespace Brarimex.Design.Connection
{
    /// <summary>
    /// A sequence wire from a To port (the end of one component) to a From port (the start of the
    /// next). It belongs to the system component on whose canvas it is drawn.
    /// </summary>
    public class DsSeqConnection
        : ParentLink<DsComponentData>
        , SiblingLink<DsToPort>
        , SiblingLink<DsFromPort>
    {
        internal const string ElementName = "SeqConnection";
        private const string GuidElementName = "Guid";
        private const string ParentGuidElementName = "ParentGuid";

        private DsSeqConnectionGuid mGuid;
        private DsComponentGuid mParentGuid;
        private DsComponentData mParentComponent;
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
            : this(new DsSeqConnectionGuid(new Guid(elem.Element(GuidElementName).Value)), ParseParentGuid(elem))
        {
        }

        internal DsSeqConnection(DsSeqConnectionGuid guid, DsComponentGuid parentGuid)
        {
            this.mGuid = guid;
            this.mParentGuid = parentGuid;
        }

        #region Properties
        public DsSeqConnectionGuid Guid
        {
            get { return this.mGuid; }
        }

        /// <summary>
        /// Name used in logs.
        /// </summary>
        public string DefinitionName
        {
            get { return this.mGuid.ToString(); }
        }

        public DsToPort ToPort
        {
            get { return this.mToPort; }
        }

        public DsFromPort FromPort
        {
            get { return this.mFromPort; }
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
            if (this.mToPort != null) {
                this.RemoveSiblingLink(this.mToPort);
            }
            if (this.mFromPort != null) {
                this.RemoveSiblingLink(this.mFromPort);
            }
            if (this.mParentComponent != null) {
                this.UnsetParentLink(this.mParentComponent);
            }
        }

        /// <summary>
        /// An elbow line from the To port to the From port, bending halfway across.
        /// </summary>
        internal void Draw()
        {
            if (this.mToPort == null || this.mFromPort == null) {
                return;
            }
            int x0 = this.mToPort.X + PortShape.Size / 2;
            int y0 = this.mToPort.Y + PortShape.Size / 2;
            int x1 = this.mFromPort.X - PortShape.Size;
            int y1 = this.mFromPort.Y;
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
        /// Links the To end; a port linked before is let go first.
        /// </summary>
        public bool AddSiblingLink(DsToPort port)
        {
            if (this.mToPort == port) {
                return false;
            }
            if (this.mToPort != null) {
                this.RemoveSiblingLink(this.mToPort);
            }
            this.mToPort = port;
            port.AddSiblingLink(this);
            return true;
        }

        public bool RemoveSiblingLink(DsToPort port)
        {
            if (this.mToPort == null || this.mToPort != port) {
                return false;
            }
            this.mToPort = null;
            port.RemoveSiblingLink(this);
            return true;
        }

        /// <summary>
        /// Links the From end; a port linked before is let go first.
        /// </summary>
        public bool AddSiblingLink(DsFromPort port)
        {
            if (this.mFromPort == port) {
                return false;
            }
            if (this.mFromPort != null) {
                this.RemoveSiblingLink(this.mFromPort);
            }
            this.mFromPort = port;
            port.AddSiblingLink(this);
            return true;
        }

        public bool RemoveSiblingLink(DsFromPort port)
        {
            if (this.mFromPort == null || this.mFromPort != port) {
                return false;
            }
            this.mFromPort = null;
            port.RemoveSiblingLink(this);
            return true;
        }
        #endregion SiblingLink
    }
}
