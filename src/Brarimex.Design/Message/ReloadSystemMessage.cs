/*
 * Message naming the component to reload by its guid, which is fixed at construction.
 */
using Brarimex.Core.Message;
using Brarimex.Design.Component.Base;

namespace Brarimex.Design.Message {
	public class ReloadSystemMessage : BaseMessage {
		private DsComponentGuid dsComponentGuid;
		
		public ReloadSystemMessage(DsComponentGuid guid) {
			TargetComponentGuid = guid;
		}

		public DsComponentGuid TargetComponentGuid {
			get { return dsComponentGuid; }
			private set { dsComponentGuid = value; }
		}
	}
}
