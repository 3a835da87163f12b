/*
 * Typed wrapper that gives an input port its identity: one DsPortGuid, new by default and fixed
 * once built. No equality is overridden, so == between wrappers is true only for the same
 * instance, which ReorderByGuids relies on.
 */
using Brarimex.Design.Port.Base;

namespace Brarimex.Design.Port.Input
{
    public class DsInputPortGuid
    {
        #region Fields
        private DsPortGuid _PortGuid;
        #endregion Fields

        #region Constructor
        public DsInputPortGuid(DsPortGuid guid)
        {
            PortGuid = guid;
        }

        public DsInputPortGuid()
            : this(new DsPortGuid())
        {
        }
        #endregion Constructor

        #region Properties
        public DsPortGuid PortGuid
        {
            get { return this._PortGuid; }
            private set { this._PortGuid = value; }
        }
        #endregion Properties
    }
}
