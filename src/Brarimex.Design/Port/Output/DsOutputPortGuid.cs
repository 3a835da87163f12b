/*
 * Identifies an output port in the editor by wrapping a DsPortGuid. The wrapped guid can only be
 * set at construction.
 */
using Brarimex.Design.Port.Base;

namespace Brarimex.Design.Port.Output {
	/// <summary>
	/// 에더터 내에서 OutputPort를 식별하기 위한 정보.
	/// </summary>
	public class DsOutputPortGuid {
		private DsPortGuid dsPortGuid;
		
		public DsOutputPortGuid(DsPortGuid guid) {
			PortGuid = guid;
		}
		
		public DsOutputPortGuid() : this(new DsPortGuid()) {
		}
		
		public DsPortGuid PortGuid {
			get { return dsPortGuid; }
			private set { dsPortGuid = value; }
		}
	}
}
