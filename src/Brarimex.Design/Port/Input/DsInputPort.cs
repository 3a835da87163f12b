/*
 * A port that receives a data connection. It links up to its owning component and sideways to at
 * most one DsDataConnection, whose OutputPort is the port feeding it. Its definition name is shown
 * as a label by InputPortShape and refreshed through SetDefinitionName or UpdateDefinitionName.
 * Dispose detaches parent and connection before releasing the shape.
 */
using System.Reflection;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.Base;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Utility;
using Brarimex.Utility.Link;
using Brarimex.Utility.Log;

namespace Brarimex.Design.Port.Input
{
    public class DsInputPort
        : DsPort
        , ParentLink<DsComponentData>
        , SiblingLink<DsDataConnection>
    {
        // ログ
        private static readonly Logger logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Fields
        private DsDataConnection _DataConnection;
        private DsDataConnectionGuid _DataConnectionGuid;
        private DsInputPortGuid _InputPortGuid;
        #endregion Fields

        #region Constructor

        /// <summary>
        /// By the time this body runs, the base constructor has already created the shape and set
        /// the name, so InputPortGuid and PortGuid are not usable during those calls.
        /// </summary>
        public DsInputPort(DsInputPortGuid guid, string definitionName)
            : base(definitionName)
        {
            // ポートガイド
            this.InputPortGuid = guid;
        }

        public DsInputPort(string definitionName)
            : this(new DsInputPortGuid(), definitionName)
        { }
        #endregion Constructor

        #region Properties
        public DsDataConnection DataConnection
        {
            get { return this._DataConnection; }
            // The setter is private, so the connection changes only through the sibling-link
            // methods.
            private set { this._DataConnection = value; }
        }

        public DsDataConnectionGuid DataConnectionGuid
        {
            get { return this._DataConnectionGuid; }
            set { this._DataConnectionGuid = value; }
        }

        public DsOutputPort OutputPort
        {
            get
            {
                if (this.DataConnection == null)
                {
                    return null;
                }
                else
                {
                    return this.DataConnection.OutputPort;
                }
            }
        }

        public DsInputPortGuid InputPortGuid
        {
            get { return this._InputPortGuid; }
            set { this._InputPortGuid = value; }
        }

        public override DsPortGuid PortGuid
        {
            get { return this.InputPortGuid.PortGuid; }
        }
        #endregion Properties

        #region Functions
        public override void Dispose()
        {
            if (this.ParentComponent != null)
            {
                UnsetParentLink(this.ParentComponent);
            }
            if (this.DataConnection != null)
            {
                // Disconnection goes through the connection's own Remove rather than
                // RemoveSiblingLink.
                this.DataConnection.Remove();
            }
            this.Shape.Dispose();
        }
        #endregion Functions

        #region ParentLink
        /// <summary>
        /// Same rules as the from-port: false for the same component, else detach the old parent,
        /// store the new one, then call AddChildLink. Storing first lets a re-entrant call return
        /// false.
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
        /// Detaches whatever parent is set, regardless of the argument. The field is cleared before
        /// RemoveChildLink so a callback returns false.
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
        public bool AddSiblingLink(DsDataConnection connection)
        {
            // Only this port's field is replaced, and no call is made to a previously attached
            // connection. Storing before AddSiblingLink ends the mutual recursion when the
            // connection calls back.
            if (DataConnection != connection)
            {
                DataConnection = connection;
                connection.AddSiblingLink(this);
                return true;
            }
            return false;
        }

        public bool RemoveSiblingLink(DsDataConnection connection)
        {
            // Ignored unless the connection given is the current one. The field is cleared before
            // the callback so the recursion stops.
            if (DataConnection == connection)
            {
                DataConnection = null;
                connection.RemoveSiblingLink(this);
                return true;
            }
            return false;
        }

        #endregion SiblingLink

        #region Override
        public override void SetDefinitionName(string definitionName)
        {
            // Null becomes an empty string, which InputPortShape.SetName turns into no label at
            // all.
            this.DefinitionName = ((definitionName == null) ? "" : definitionName);
            this.UpdateDefinitionName();
        }

        public override void UpdateDefinitionName()
        {
            // Rebuilds the label texture from the current name.
            this.Shape.SetName(this.DefinitionName);
        }
        #endregion Functions

        #region Internal Functions
        internal override PortShape CreateShape()
        {
            return new InputPortShape(this);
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
