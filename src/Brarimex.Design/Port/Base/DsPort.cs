/*
 * Common base of the port kinds. Each port owns a PortShape created by the subclass, forwards
 * position, editing state and drag end point to it, and leaves naming, drawing, hit-testing and
 * disposal to the subclass. The constructor fixes the order: shape first, then definition name,
 * then the shared collection from the application context.
 */
using Brarimex.Design.Component.Base;
using Brarimex.Design.Container;

namespace Brarimex.Design.Port.Base
{
    public abstract class DsPort
    {
        #region Fields
        private string _DefinitionName;
        private DsComponentData _ParentComponent;

        private PortShape _Shape;
        private DsCollection _DsCollection;
        #endregion Fields

        #region Property
        public abstract DsPortGuid PortGuid
        {
            get;
        }

        public string DefinitionName
        {
            get { return this._DefinitionName; }
            set { this._DefinitionName = value; }
        }

        /// <summary>
        /// Reads and writes go through Shape, so they rely on the shape created in the constructor.
        /// </summary>
        public bool IsEditing
        {
            get { return this._Shape.IsEditing; }
            set { this._Shape.IsEditing = value; }
        }

        public DsComponentData ParentComponent
        {
            get { return this._ParentComponent; }
            set { this._ParentComponent = value; }
        }

        public int X
        {
            get { return this._Shape.X; }
        }

        public int Y
        {
            get { return this._Shape.Y; }
        }

        internal PortShape Shape
        {
            get { return this._Shape; }
            set { this._Shape = value; }
        }

        internal int Right
        {
            get { return _Shape.Right; }
            set { _Shape.Right = value; }
        }

        internal int Bottom
        {
            get { return _Shape.Bottom; }
            set { _Shape.Bottom = value; }
        }

        protected DsCollection DsCollection
        {
            get { return this._DsCollection; }
            private set { this._DsCollection = value; }
        }
        #endregion Property

        #region Functions
        public abstract void SetDefinitionName(string definitionName);
        public abstract void Dispose();
        public abstract void UpdateDefinitionName();
        #endregion Functions

        #region Internal Functions
        internal abstract void Draw();
        internal abstract bool IsInArea(int x, int y);
        internal abstract PortShape CreateShape();
        #endregion Internal Functions

        #region Constructor
        internal DsPort(string definitionName)
        {
            // The shape must exist before SetDefinitionName, since overrides pass the name to it.
            // Both calls are virtual and run before the subclass constructor body, so subclass
            // fields such as its guid are still unset here.
            Shape = CreateShape();
            this.SetDefinitionName(definitionName);

            var appContext = DsAppContext.GetInstance();
            // This is taken after the virtual calls above, so overrides run from this constructor
            // see DsCollection as null.
            DsCollection = appContext.DsCollection;
        }
        #endregion Constructor

        #region Function
        public void Move(int x, int y)
        {
            Shape.X = x;
            Shape.Y = y;
        }

        /// <summary>
        /// Releases only the shape; parent and connection links stay in place.
        /// </summary>
        public void DisposeShape()
        {
            Shape.Dispose();
        }
        #endregion Functions
    } // public class DsPort
}
