/*
 * Output data port of a component. It keeps two-way links with its parent component and at most
 * one data connection. Each link method sets its own field and then calls the other side, so the
 * pair stays in step. Drawing and hit testing go through the OutputPortShape that CreateShape
 * supplies.
 */
using System.Reflection;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.Base;
using Brarimex.Design.Port.Input;
using Brarimex.Utility.Link;
using Brarimex.Utility.Log;

namespace Brarimex.Design.Port.Output {
	public class DsOutputPort : DsPort, ParentLink<DsComponentData>, SiblingLink<DsDataConnection> {
		private static readonly Logger LOG = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		
		private DsDataConnection dataConnection;
		private DsDataConnectionGuid dataConnectionGuid;
		private DsOutputPortGuid dsOutputPortGuid;
		
		/// <summary>
		/// A fresh guid is generated for a new port. The other constructor restores a known guid.
		/// </summary>
		public DsOutputPort(string definitionName) : this(new DsOutputPortGuid(), definitionName) {
		}
		
		public DsOutputPort(DsOutputPortGuid guid, string definitionName) : base(definitionName) {
			OutputPortGuid = guid;
		}

		public DsDataConnection DataConnection {
			get { return dataConnection; }
			set { dataConnection = value; }
		}
		
		public DsDataConnectionGuid DataConnectionGuid {
			get { return dataConnectionGuid; }
			set { dataConnectionGuid = value; }
		}
		
		/// <summary>
		/// This is null while unconnected, and OutputPortShape then keeps drawing the chevron.
		/// </summary>
		public DsInputPort InputPort {
			get {
				if (DataConnection == null) {
					return null;
				}
				return DataConnection.InputPort;
			}
		}
		
		public DsOutputPortGuid OutputPortGuid {
			get { return dsOutputPortGuid; }
			set { dsOutputPortGuid = value; }
		}

		public override DsPortGuid PortGuid {
			get { return OutputPortGuid.PortGuid; }
		}

		public override void Dispose() {
			// Component 와의 Link 해제
			if (ParentComponent != null) {
				UnsetParentLink(ParentComponent);
			}
			
			// 연결된 DataConnection이 있따면 자신을 지우고, DataConnection은 다른 한 Port가 자신을 지우게 함
			if (DataConnection != null) {
				DataConnection.Remove();
			}
			
			// 이미지 서비스와의 연결 해제
			Shape.Dispose();
		}
		
		/// <summary>
		/// Returns false when the same parent is set again. The field is assigned before
		/// AddChildLink, so if the component calls back here, the Equals check ends the exchange.
		/// </summary>
		public bool SetParentLink(DsComponentData component) {
			if (ParentComponent != null) {
				if (ParentComponent.Equals(component)) {
					return false;
				}
				UnsetParentLink(ParentComponent);
			}
			ParentComponent = component;
			ParentComponent.AddChildLink(this);
			
			return true;
		}
		
		/// <summary>
		/// Clears the field before RemoveChildLink, so a call back into this method finds no parent
		/// and returns false.
		/// </summary>
		public bool UnsetParentLink(DsComponentData component) {
			if (ParentComponent != null) {
				DsComponentData parent = ParentComponent;
				ParentComponent = null;
				parent.RemoveChildLink(this);
				
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Returns false when this connection is already held. The field is set first, so a
		/// reciprocal call back here stops at the inequality check.
		/// </summary>
		public bool AddSiblingLink(DsDataConnection connection) {
			if (DataConnection != connection) {
				DataConnection = connection;
				connection.AddSiblingLink(this);
				
				return true;
			}
			return false;
		}
		
		public bool RemoveSiblingLink(DsDataConnection connection) {
			if (DataConnection == connection) {
				DataConnection = null;
				connection.RemoveSiblingLink(this);
				
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Records the drag end point and sets IsEditing. OutputPortShape.Draw then draws the elbow
		/// line to it.
		/// </summary>
		public void DrawDataConnectionLine(int endX, int endY) {
			Right = endX;
			Bottom = endY;
			
			IsEditing = true;
		}
		
		/// <summary>
		/// A null name becomes an empty string, which makes the shape drop its label.
		/// </summary>
		public override void SetDefinitionName(string definitionName) {
			DefinitionName = definitionName;
			if (DefinitionName == null) {
				DefinitionName = "";
			}
			UpdateDefinitionName();
		}

		public override void UpdateDefinitionName() {
			Shape.SetName(DefinitionName);
		}
		
		internal override PortShape CreateShape() {
			return new OutputPortShape(this);
		}
		
		internal override void Draw() {
			Shape.Draw();
		}
		
		internal override bool IsInArea(int x, int y) {
			return Shape.IsInArea(x, y);
		}
	}
}
