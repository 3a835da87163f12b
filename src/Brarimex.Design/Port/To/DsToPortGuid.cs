using Brarimex.Design.Port.Base;

namespace Brarimex.Design.Port.To {
	/// <summary>
	/// 에더터 내에서 ToPort를 식별하기 위한 정보.
	/// </summary>
	public class DsToPortGuid  {
		private DsPortGuid dsPortGuid;
		
		/// <summary>
		/// Wraps an existing port identifier; the parameterless constructor creates a fresh one.
		/// </summary>
		public DsToPortGuid(DsPortGuid guid) {
			PortGuid = guid;
		}

		public DsToPortGuid() : this(new DsPortGuid()) {
		}
		
		public DsPortGuid PortGuid {
			get { return dsPortGuid; }
			private set { dsPortGuid = value; }
		}
	}
}
