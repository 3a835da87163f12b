/*
 * A port that starts a sequence connection. It links up to its owning component and sideways to at
 * most one DsSeqConnection, keeping both sides consistent by setting its own field before calling
 * back into the other side. It has no name label, so the definition-name methods are empty, and it
 * is drawn and hit-tested through a FromPortShape. Dispose detaches it from parent and connection
 * before releasing the shape.
 */
using System.Reflection;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.Base;
using Brarimex.Design.Port.To;
using Brarimex.Design.Utility;
using Brarimex.Utility.Link;
using Brarimex.Utility.Log;

namespace Brarimex.Design.Port.From
{
    public class DsFromPort : DsPort
        , ParentLink<DsComponentData>
        , SiblingLink<DsSeqConnection>
    {
        // ログ
        private static readonly Logger logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Fields
        private DsFromPortGuid _FromPortGuid;
        private DsSeqConnection _SeqConnection;
        private DsSeqConnectionGuid _SeqConnectionGuid;
        #endregion Fields

        #region Constructor
        /// <summary>
        /// The base constructor has already built the shape when the guid is stored here, so
        /// PortGuid cannot be read until this line runs.
        /// </summary>
        public DsFromPort(DsFromPortGuid guid, string definitionName)
            : base(definitionName)
        {
            // ポートガイド
            this.FromPortGuid = guid;
        }

        public DsFromPort(string definitionName)
            : this(new DsFromPortGuid(), definitionName)
        { }
        #endregion Constructor

        #region Properties
        public DsFromPortGuid FromPortGuid
        {
            get { return this._FromPortGuid; }
            set { this._FromPortGuid = value; }
        }

        public override DsPortGuid PortGuid
        {
            get { return this.FromPortGuid.PortGuid; }
        }

        public DsSeqConnection SeqConnection
        {
            get { return this._SeqConnection; }
            set { this._SeqConnection = value; }
        }

        public DsSeqConnectionGuid SeqConnectionGuid
        {
            get { return this._SeqConnectionGuid; }
            set { this._SeqConnectionGuid = value; }
        }

        /// <summary>
        /// Null when no sequence connection is attached; otherwise the connection's ToPort.
        /// </summary>
        public DsToPort ToPort
        {
            get
            {
                if (this.SeqConnection == null)
                {
                    return null;
                }
                else
                {
                    return this.SeqConnection.ToPort;
                }
            }
        }
        #endregion Properties

        #region Functions
        /// <summary>
        /// From-ports carry no label, so DefinitionName keeps its default null.
        /// </summary>
        public override void SetDefinitionName(string definitionName)
        { }

        public override void UpdateDefinitionName()
        { }

        public override void Dispose()
        {
            // Parent and connection links are undone before the shape is released, and each step
            // is skipped when its link is absent.
            if (this.ParentComponent != null)
            {
                UnsetParentLink(this.ParentComponent);
            }
            if (this.SeqConnection != null)
            {
                RemoveSiblingLink(this.SeqConnection);
            }
            this.Shape.Dispose();
        }
        #endregion Functions

        #region ParentLink
        /// <summary>
        /// Returns false when already linked to the same component. Otherwise it detaches any old
        /// parent, stores the new one and tells it through AddChildLink. Storing first means a
        /// callback into this method with the same component returns false, ending the recursion.
        /// </summary>
        public bool SetParentLink(DsComponentData component)
        {
            if (ParentComponent != null)
            {
                if (ParentComponent.Equals(component))
                {
                    return false;
                }
                UnsetParentLink(ParentComponent);
            }
            ParentComponent = component;
            ParentComponent.AddChildLink(this);
            return true;
        }

        /// <summary>
        /// The argument is not compared, so whichever parent is set gets detached. The field is
        /// cleared before RemoveChildLink, so a callback finds no parent and returns false.
        /// </summary>
        public bool UnsetParentLink(DsComponentData component)
        {
            if (ParentComponent != null)
            {
                DsComponentData parent = ParentComponent;
                ParentComponent = null;
                parent.RemoveChildLink(this);
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion ParentLink

        #region SiblingLink
        /// <summary>
        /// Replaces any earlier connection, which lets this port go first. Assigning before the
        /// callback ends the mutual recursion.
        /// </summary>
        public bool AddSiblingLink(DsSeqConnection seqCon)
        {
            if (SeqConnection != seqCon)
            {
                SeqConnection?.RemoveSiblingLink(this);
                SeqConnection = seqCon;
                seqCon.AddSiblingLink(this);
                return true;
            }
            return false;
        }

        public bool RemoveSiblingLink(DsSeqConnection seqCon)
        {
            // Only the current connection is removed. Clearing the field before the callback stops
            // the mutual recursion, and any other connection returns false.
            if (SeqConnection == seqCon)
            {
                SeqConnection = null;
                seqCon.RemoveSiblingLink(this);
                return true;
            }
            return false;
        }

        #endregion SiblingLink

        #region Internal Functions
        internal override PortShape CreateShape()
        {
            return new FromPortShape(this);
        }

        internal override void Draw()
        {
            this.Shape.Draw();
        }

        internal override bool IsInArea(int x, int y)
        {
            return this.Shape.IsInArea(x, y);
        }
        #endregion Internal Functions
    }
}
