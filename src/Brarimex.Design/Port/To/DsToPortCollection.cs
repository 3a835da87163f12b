using System.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Port.Base;

namespace Brarimex.Design.Port.To {
	public class DsToPortCollection : DsPortCollection<DsToPort> {
		public DsToPortCollection(DsComponentData comData) : base(comData) {
		}
		
		/// <summary>
		/// First throws when the collection is empty; the single port is placed at the bottom-right
		/// corner.
		/// </summary>
		internal override void LayoutPorts(int x, int y, int width, int height) {
			DsToPort toPort = this.First();
			// ToPort는 포트의 갯수를 고려하지 아니하고 포트 갯수가 반드시 1개라고 가정
			
			toPort.Move(x + width, y + height);
		}
	}
}
