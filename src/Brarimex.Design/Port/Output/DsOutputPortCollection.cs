using System;
using System.Collections.Generic;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Port.Base;
using Brarimex.Design.Port.Input;

namespace Brarimex.Design.Port.Output {
	public class DsOutputPortCollection : DsPortCollection<DsOutputPort> {
		public DsOutputPortCollection(DsComponentData comData) : base(comData) {
		}
		
		/// <summary>
		/// With no ports nothing is placed; a single port is centred on the right edge; several are
		/// spread between 12 pixels from the top and 12 from the bottom.
		/// </summary>
		internal override void LayoutPorts(int x, int y, int width, int height) {
			// OutputPort는 Component의 우측에서 세로로 배치되므로
			// 포트의 갯수가 0개인 예외 케이스와
			// 갯수가 1개일때, 그리고 2개 이상일 때에 다르게 처리해줌
			
			if (Count == 0) {
				return;
			}
			
			if (Count == 1) {
				PortList[0].Move(x + width, y + height / 2);
				return;
			}
			
			// Example: height 100 with 3 ports gives gap 38, so ports sit at y+12, y+50 and y+88.
			int gap = (height - 24) / (Count - 1);
			int i = 0;
			foreach (DsOutputPort outputPort in this) {
				outputPort.Move(x + width, y + 12 + gap * i);
				++i;
			}
		}
		
		/// <summary>
		/// Returns false when an unconnected port is found, with index set to it; true means every
		/// port is connected and index stays -1.
		/// </summary>
		internal bool FindFirstUnconnectedIndex(out int index) {
			index = -1;
			int i = 0;
			foreach (DsOutputPort outputPort in this) {
				if (outputPort.DataConnection == null) {
					index = i;
					return false;
				}
				++i;
			}
			
			return true;
		}
		
		/// <summary>
		/// Ports matching the given identifiers come first in that order; identifiers without a
		/// port are skipped, and ports not listed keep their relative order at the end.
		/// </summary>
		internal void ReorderByGuids(IEnumerable<DsOutputPortGuid> guidTable) {
			List<DsOutputPort> temporaryPortList = new List<DsOutputPort>();
			
			temporaryPortList.AddRange(PortList);
			PortList.Clear();
			
			foreach (DsOutputPortGuid guid in guidTable) {
				DsOutputPort targetPort = temporaryPortList.Find(p1 => p1.OutputPortGuid.Equals(guid));
				if (targetPort != null) {
					PortList.Add(targetPort);
					temporaryPortList.Remove(targetPort);
				}
			}
			
			PortList.AddRange(temporaryPortList);
		}
	}
}
