/*
 * Typed wrapper that gives a from-port its identity: it holds one DsPortGuid, new by default and
 * fixed after construction. No equality is overridden, so two wrappers are equal under == only
 * when they are the same instance.
 */
using Brarimex.Design.Port.Base;

namespace Brarimex.Design.Port.From
{
    public class DsFromPortGuid
    {
        #region Fields
        private DsPortGuid _PortGuid;
        #endregion Fields

        #region Constructor
        public DsFromPortGuid(DsPortGuid guid)
        {
            PortGuid = guid;
        }

        public DsFromPortGuid()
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
