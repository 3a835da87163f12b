using System;
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Utility.Link;
using OpenTK.Graphics.OpenGL;

namespace Brarimex.Design.Connection
{
    /// <summary>
    /// What data and sequence wires share: their identity, the system component on whose canvas they
    /// are drawn, their XML, and the two-way links to the ports at their ends.
    /// </summary>
    public abstract class DsConnection<TSelf, TGuid>
        : ParentLink<DsComponentData>
        where TSelf : DsConnection<TSelf, TGuid>
        where TGuid : DsGuid<TGuid>
    {
        private const string GuidElementName = "Guid";
        private const string ParentGuidElementName = "ParentGuid";

        private readonly string mElementName;
        private readonly TGuid mGuid;
        private DsComponentGuid mParentGuid;
        private DsComponentData mParentComponent;

        protected DsConnection(string elementName, TGuid guid, DsComponentGuid parentGuid)
        {
            this.mElementName = elementName;
            this.mGuid = guid;
            this.mParentGuid = parentGuid;
        }

        #region Properties
        public TGuid Guid
        {
            get { return this.mGuid; }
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
        }
        #endregion Properties

        #region Functions
        public XElement GetXElement()
        {
            return new XElement(this.mElementName,
                new XElement(GuidElementName, this.mGuid.ToString()),
                new XElement(ParentGuidElementName, this.mParentGuid == null ? System.Guid.Empty.ToString() : this.mParentGuid.ToString()));
        }

        /// <summary>
        /// The connection's own GUID as GetXElement wrote it.
        /// </summary>
        protected static Guid ReadGuid(XElement elem)
        {
            return new Guid(elem.Element(GuidElementName).Value);
        }

        protected static DsComponentGuid ParseParentGuid(XElement elem)
        {
            var e = elem.Element(ParentGuidElementName);
            if (e == null || new System.Guid(e.Value) == System.Guid.Empty) {
                return null;
            }
            return new DsComponentGuid(new System.Guid(e.Value));
        }

        /// <summary>
        /// An elbow line from (x0, y0) to (x1, y1), bending halfway across.
        /// </summary>
        protected static void DrawElbow(int x0, int y0, int x1, int y1)
        {
            GL.Begin(BeginMode.LineStrip);
            GL.Color3(0, 0, 0);
            GL.Vertex2(x0, y0);
            GL.Vertex2((x1 - x0) / 2 + x0, y0);
            GL.Vertex2((x1 - x0) / 2 + x0, y1);
            GL.Vertex2(x1, y1);
            GL.End();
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
                ((ChildLink<TSelf>)parent).AddChildLink((TSelf)this);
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
            ((ChildLink<TSelf>)old).RemoveChildLink((TSelf)this);
            return true;
        }
        #endregion ParentLink

        #region SiblingLink
        /// <summary>
        /// Links one end to <paramref name="port"/>; a port linked before at that end is let go first.
        /// </summary>
        protected bool LinkPort<TPort>(ref TPort end, TPort port)
            where TPort : class, SiblingLink<TSelf>
        {
            if (end == port) {
                return false;
            }
            if (end != null) {
                this.UnlinkPort(ref end, end);
            }
            end = port;
            port.AddSiblingLink((TSelf)this);
            return true;
        }

        protected bool UnlinkPort<TPort>(ref TPort end, TPort port)
            where TPort : class, SiblingLink<TSelf>
        {
            if (end == null || end != port) {
                return false;
            }
            end = null;
            port.RemoveSiblingLink((TSelf)this);
            return true;
        }
        #endregion SiblingLink
    }
}
