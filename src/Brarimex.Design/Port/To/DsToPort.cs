/*
 * Sequence "to" port of a component. It holds two-way links with its parent component and with one
 * sequence connection, using the same set-field-then-notify pattern as the data ports. Drawing and
 * hit testing go through the ToPortShape that CreateShape supplies. It has no name label, so the
 * definition-name overrides do nothing.
 */
using System.Reflection;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.Base;
using Brarimex.Design.Port.From;
using Brarimex.Utility.Link;
using Brarimex.Utility.Log;

namespace Brarimex.Design.Port.To {
	public class DsToPort : DsPort, ParentLink<DsComponentData>, SiblingLink<DsSeqConnection> {
		private static readonly Logger LOG = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		
		private DsSeqConnection seqConnection;
		private DsToPortGuid _ToPortGuid;
		private DsSeqConnectionGuid seqConnectionGuid;
		
		public DsToPort(DsToPortGuid guid, string definitionName) : base(definitionName) {
			ToPortGuid = guid;
		}
		
		/// <summary>
		/// Creates the port with a newly generated guid.
		/// </summary>
		public DsToPort(string definitionName) : this(new DsToPortGuid(), definitionName) {
		}

		public DsSeqConnection SeqConnection {
			get { return seqConnection; }
			private set { seqConnection = value; }
		}
		
		/// <summary>
		/// This is null when no sequence connection is attached, and ToPortShape then draws the
		/// triangle marker.
		/// </summary>
		public DsFromPort FromPort {
			get {
				if (SeqConnection == null) {
					return null;
				}
				return SeqConnection.FromPort;
			}
		}
		
		public DsToPortGuid ToPortGuid {
			get { return _ToPortGuid; }
			set { _ToPortGuid = value; }
		}

		public override DsPortGuid PortGuid {
			get { return ToPortGuid.PortGuid; }
		}
		
		internal DsSeqConnectionGuid SeqConnectionGuid {
			get { return seqConnectionGuid; }
			set { seqConnectionGuid = value; }
		}

		/// <summary>
		/// Stores the drag end point for the elbow line drawn by ToPortShape and switches the shape
		/// into editing mode.
		/// </summary>
		public void DrawSeqConnectionLine(int endX, int endY) {
			Right = endX;
			Bottom = endY;
			
			IsEditing = true;
		}

		public override void SetDefinitionName(string definitionName) {
		}

		public override void UpdateDefinitionName() {
		}
		
		public override void Dispose() {
			// Component 와의 Link 해제
			if (ParentComponent != null) {
				UnsetParentLink(ParentComponent);
			}
			
			// 연결된 SeqConnection이 있다면 링크를 해제함
			if (SeqConnection != null) {
				RemoveSiblingLink(SeqConnection);
			}
		}
		
		/// <summary>
		/// Returns false when the parent is unchanged. Any other parent is detached before the new
		/// one is linked.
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
		/// The field is cleared before RemoveChildLink, so a reentrant call returns false.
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
		/// Setting the field first makes the connection's return call a no-op; only one sequence
		/// connection is held at a time, and an earlier one lets this port go first.
		/// </summary>
		public bool AddSiblingLink(DsSeqConnection seqCon) {
			if (SeqConnection != seqCon) {
				SeqConnection?.RemoveSiblingLink(this);
				SeqConnection = seqCon;
				seqCon.AddSiblingLink(this);
				
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Returns false if the given connection is not the one held.
		/// </summary>
		public bool RemoveSiblingLink(DsSeqConnection seqCon) {
			if (SeqConnection == seqCon) {
				SeqConnection = null;
				seqCon.RemoveSiblingLink(this);
				
				return true;
			}
			
			return false;
		}
		
		internal override PortShape CreateShape() {
			return new ToPortShape(this);
		}
		
		internal override void Draw() {
			Shape.Draw();
		}
		
		internal override bool IsInArea(int x, int y) {
			return Shape.IsInArea(x, y);
		}
	}
}
