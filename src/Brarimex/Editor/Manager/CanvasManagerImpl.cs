using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Container;
using Brarimex.Design.GraphicsEx;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Port.To;
using Brarimex.Design.Utility;
using Brarimex.Editor.UserForm.DrawForm;
using Brarimex.EditorDev.Manager;
using Brarimex.Window.Core;

namespace Brarimex.Editor.Manager
{
	/// <summary>
	/// State of the canvas: the system on show (ActiveSystemComponent), the selection (the Active
	/// collections), the ports a wire is dragged between and the rubber-band area; and the hit tests,
	/// which look only at what is drawn inside the system on show, the topmost (last drawn) first.
	/// The full collections are the document's (DsCollection's). A connection joins them when its
	/// manager announces it (the managers' Add methods only raise DataConnectionAdded and
	/// SeqConnectionAdded), and leaves them through the managers' Remove methods. The drawing
	/// members hand on to the draw form.
	/// </summary>
	public class CanvasManagerImpl : CanvasManager
	{
		/// <summary>
		/// How far from a connection's line a point still hits it.
		/// </summary>
		private const int LineHitWidth = 3;

		public event Action Reloaded;

		private DsComponentImpl activeSystemComponent;
		private DsSelectingArea selectingArea = new DsSelectingArea();
		private DsComponentCollection activeComponentCollection = new DsComponentCollection();
		private DsDataConnectionCollection activeDataConnectionCollection = new DsDataConnectionCollection();
		private DsSeqConnectionCollection activeSeqConnectionCollection = new DsSeqConnectionCollection();

		public ComponentManager ComponentManager { private get; set; }
		public DataConnectionManager DataConnectionManager { private get; set; }
		public SeqConnectionManager SeqConnectionManager { private get; set; }
		public DsCollection DsCollection { private get; set; }

		/// <summary>
		/// The view that draws the canvas.
		/// </summary>
		public DrawForm_VI DrawForm { private get; set; }

		public DsComponentImpl ActiveSystemComponent
		{
			get { return activeSystemComponent; }
			set { activeSystemComponent = value; }
		}

		/// <summary>
		/// The job the system on show belongs to.
		/// </summary>
		public DsComponentImpl ActiveRootSystemComponent
		{
			get
			{
				if (activeSystemComponent == null) {
					return null;
				}
				var data = activeSystemComponent.Data;
				while (data.ParentComponent != null) {
					data = data.ParentComponent;
				}
				return data.Component;
			}
		}

		public DsSelectingArea SelectingArea
		{
			get { return selectingArea; }
		}

		public DsComponentCollection ComponentCollection
		{
			get { return DsCollection.ComponentCollection; }
		}

		public DsDataConnectionCollection DataConnectionCollection
		{
			get { return DsCollection.DataConnectionCollection; }
		}

		public DsSeqConnectionCollection SeqConnectionCollection
		{
			get { return DsCollection.SeqConnectionCollection; }
		}

		public DsComponentCollection ActiveComponentCollection
		{
			get { return activeComponentCollection; }
		}

		public DsDataConnectionCollection ActiveDataConnectionCollection
		{
			get { return activeDataConnectionCollection; }
		}

		public DsSeqConnectionCollection ActiveSeqConnectionCollection
		{
			get { return activeSeqConnectionCollection; }
		}

		public DsToPort ActiveToPort { get; set; }
		public DsInputPort ActiveInputPort { get; set; }
		public DsOutputPort ActiveOutputPort { get; set; }
		public DsFromPort ActiveFromPort { get; set; }

		public CursorType CurrentCursor
		{
			set { DrawForm.CanvasCursor = value; }
		}

		/// <summary>
		/// Follows the managers: an announced connection joins the document, and a cleared design
		/// leaves nothing on show.
		/// </summary>
		public void Initialize()
		{
			DataConnectionManager.DataConnectionAdded += x => DataConnectionCollection.Add(x);
			SeqConnectionManager.SeqConnectionAdded += x => SeqConnectionCollection.Add(x);
			ComponentManager.Cleared += () => ReloadCanvas(null);
		}

		public void RedrawCanvas()
		{
			DrawForm.RedrawCanvas();
		}

		public void RedrawCanvas_Async()
		{
			DrawForm.RedrawCanvas_Async();
		}

		/// <summary>
		/// Drops the selection and the dragged ports, and tells the listeners (the draw form, the job
		/// explorer) to show the system on show afresh.
		/// </summary>
		public void ReloadCanvas()
		{
			activeComponentCollection.Clear();
			activeDataConnectionCollection.Clear();
			activeSeqConnectionCollection.Clear();
			ActiveToPort = null;
			ActiveInputPort = null;
			ActiveOutputPort = null;
			ActiveFromPort = null;
			selectingArea.Disable();
			if (Reloaded != null) { Reloaded(); }
		}

		/// <summary>
		/// Shows <paramref name="com"/> (a job or a subsystem); null shows nothing.
		/// </summary>
		public void ReloadCanvas(DsComponentImpl com)
		{
			activeSystemComponent = com;
			ReloadCanvas();
		}

		public void ShowMenu(int x, int y)
		{
			DrawForm.ShowMenu(x, y);
		}

		public void ShowComponentMenu(int x, int y)
		{
			DrawForm.ShowComponentMenu(x, y);
		}

		public void ShowDataConnectionMenu(int x, int y)
		{
			DrawForm.ShowDataConnectionMenu(x, y);
		}

		public void ShowSeqConnectionMenu(int x, int y)
		{
			DrawForm.ShowSeqConnectionMenu(x, y);
		}

		public void SetScrollPosition(int x, int y)
		{
			DrawForm.SetScrollPosition(x, y);
		}

		/// <summary>
		/// The components wholly inside the rectangle; the corners may come in any order.
		/// </summary>
		public IEnumerable<DsComponentImpl> GetContainsComponent(int aX, int aY, int bX, int bY)
		{
			var area = ToRectangle(aX, aY, bX, bY);
			return ShownComponents().Where(x => area.Contains(new Rectangle(x.X, x.Y, x.Width, x.Height))).ToList();
		}

		/// <summary>
		/// The data connections with both ends inside the rectangle.
		/// </summary>
		public IEnumerable<DsDataConnection> GetContainsDataConnection(int aX, int aY, int bX, int bY)
		{
			var area = ToRectangle(aX, aY, bX, bY);
			return ShownDataConnections().Where(x => area.Contains(x.OutputPort.X, x.OutputPort.Y)
				&& area.Contains(x.InputPort.X, x.InputPort.Y)).ToList();
		}

		public IEnumerable<DsSeqConnection> GetContainsSeqConnection(int aX, int aY, int bX, int bY)
		{
			var area = ToRectangle(aX, aY, bX, bY);
			return ShownSeqConnections().Where(x => area.Contains(x.ToPort.X, x.ToPort.Y)
				&& area.Contains(x.FromPort.X, x.FromPort.Y)).ToList();
		}

		public DsComponentImpl FindTopComponent(int x, int y)
		{
			return ShownComponents().LastOrDefault(
				com => com.X <= x && x <= com.X + com.Width && com.Y <= y && y <= com.Y + com.Height);
		}

		public DsInputPort FindTopInputPort(int x, int y)
		{
			foreach (var com in ShownComponents().Reverse()) {
				int index;
				if (com.Data.InputPortCollection.IsInArea(x, y, out index)) {
					return com.Data.InputPortCollection.GetPort(index);
				}
			}
			return null;
		}

		public DsOutputPort FindTopOutputPort(int x, int y)
		{
			foreach (var com in ShownComponents().Reverse()) {
				int index;
				if (com.Data.OutputPortCollection.IsInArea(x, y, out index)) {
					return com.Data.OutputPortCollection.GetPort(index);
				}
			}
			return null;
		}

		public DsFromPort FindTopFromPort(int x, int y)
		{
			foreach (var com in ShownComponents().Reverse()) {
				int index;
				if (com.Data.FromPortCollection.IsInArea(x, y, out index)) {
					return com.Data.FromPortCollection.GetPort(index);
				}
			}
			return null;
		}

		public DsToPort FindTopToPort(int x, int y)
		{
			foreach (var com in ShownComponents().Reverse()) {
				int index;
				if (com.Data.ToPortCollection.IsInArea(x, y, out index)) {
					return com.Data.ToPortCollection.GetPort(index);
				}
			}
			return null;
		}

		public DsDataConnection FindTopDataConnection(int x, int y)
		{
			return ShownDataConnections().LastOrDefault(
				con => IsOnElbowLine(x, y, con.OutputPort.X, con.OutputPort.Y, con.InputPort.X, con.InputPort.Y));
		}

		public DsSeqConnection FindTopSeqConnection(int x, int y)
		{
			return ShownSeqConnections().LastOrDefault(
				con => IsOnElbowLine(x, y, con.ToPort.X, con.ToPort.Y, con.FromPort.X, con.FromPort.Y));
		}

		/// <summary>
		/// Where a data wire is released: the input port at the point, else the first free input
		/// port of the component at the point.
		/// </summary>
		public DsInputPort FindTopInputPortFromPortAndComponent(int x, int y)
		{
			var port = FindTopInputPort(x, y);
			if (port != null) {
				return port;
			}
			var com = FindTopComponent(x, y);
			if (com == null) {
				return null;
			}
			return com.Data.InputPortCollection.FirstOrDefault(p => p.DataConnection == null);
		}

		/// <summary>
		/// Where a sequence wire is released: the From port at the point, else the free From port
		/// of the component at the point.
		/// </summary>
		public DsFromPort FindTopFromPortFromPortAndComponent(int x, int y)
		{
			var port = FindTopFromPort(x, y);
			if (port != null) {
				return port;
			}
			var com = FindTopComponent(x, y);
			if (com == null) {
				return null;
			}
			return com.Data.FromPortCollection.FirstOrDefault(p => p.SeqConnection == null);
		}

		public bool ValidateProperty()
		{
			return ComponentManager != null && DataConnectionManager != null && SeqConnectionManager != null && DsCollection != null;
		}

		/// <summary>
		/// The components drawn inside the system on show, in drawing order (the draw form draws
		/// these, the hit tests search them).
		/// </summary>
		internal IEnumerable<DsComponentImpl> ShownComponents()
		{
			if (activeSystemComponent == null) {
				return Enumerable.Empty<DsComponentImpl>();
			}
			return ComponentCollection.Where(x => x.Data.ParentComponent == activeSystemComponent.Data);
		}

		/// <summary>
		/// The linked data connections between components on show.
		/// </summary>
		internal IEnumerable<DsDataConnection> ShownDataConnections()
		{
			var shown = ShownComponents().Select(x => x.Data).ToList();
			return DataConnectionCollection.Where(x => x.OutputPort != null && x.InputPort != null
				&& shown.Contains(x.OutputPort.ParentComponent) && shown.Contains(x.InputPort.ParentComponent));
		}

		internal IEnumerable<DsSeqConnection> ShownSeqConnections()
		{
			var shown = ShownComponents().Select(x => x.Data).ToList();
			return SeqConnectionCollection.Where(x => x.ToPort != null && x.FromPort != null
				&& shown.Contains(x.ToPort.ParentComponent) && shown.Contains(x.FromPort.ParentComponent));
		}

		private static Rectangle ToRectangle(int aX, int aY, int bX, int bY)
		{
			return Rectangle.FromLTRB(Math.Min(aX, bX), Math.Min(aY, bY), Math.Max(aX, bX), Math.Max(aY, bY));
		}

		/// <summary>
		/// Whether the point lies on the elbow line the connections are drawn as: across to half
		/// way, up or down, then across to the end.
		/// </summary>
		private static bool IsOnElbowLine(int x, int y, int x0, int y0, int x1, int y1)
		{
			int middle = (x1 - x0) / 2 + x0;
			return IsOnSegment(x, y, x0, y0, middle, y0) || IsOnSegment(x, y, middle, y0, middle, y1)
				|| IsOnSegment(x, y, middle, y1, x1, y1);
		}

		/// <summary>
		/// Whether the point lies within LineHitWidth of the horizontal or vertical segment.
		/// </summary>
		private static bool IsOnSegment(int x, int y, int x0, int y0, int x1, int y1)
		{
			int left = Math.Min(x0, x1) - LineHitWidth;
			int right = Math.Max(x0, x1) + LineHitWidth;
			int top = Math.Min(y0, y1) - LineHitWidth;
			int bottom = Math.Max(y0, y1) + LineHitWidth;
			return DsMath.IsInSquare(new Point(x, y), new Point(left, top), new Point(right, top),
				new Point(right, bottom), new Point(left, bottom));
		}
	}
}
