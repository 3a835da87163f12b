/*
 * Draws a sequence "to" port as a small right-triangle marker. While a connection is being
 * dragged, it also draws an elbow line from the marker's lower edge to the drag end point in Right
 * and Bottom.
 */
using System.Drawing;
using OpenTK.Graphics.OpenGL;
using Brarimex.Design.Port.To;
using Brarimex.Design.Utility;

internal class ToPortShape : PortShape {
	private DsToPort _Data;
	
	public ToPortShape(DsToPort toPort) {
		Data = toPort;
	}
	
	private DsToPort Data {
		get { return _Data; }
		set { _Data = value; }
	}
	
	internal override void Draw() {
		if (IsEditing) {
			GL.Begin(BeginMode.LineStrip);
			GL.Color3(0, 0, 0);
			// The line starts at y = Y+Size/2, which is level with the triangle's bottom edge.
			GL.Vertex2(X + PortShape.Size / 2, Y + PortShape.Size / 2);
			GL.Vertex2((Right - X) / 2 + X, Y + PortShape.Size / 2);
			GL.Vertex2((Right - X) / 2 + X, Bottom);
			GL.Vertex2(Right, Bottom);
			GL.End();
		}

		// The triangle is hidden once a "from" port is connected, unless a new drag is in
		// progress.
		if (IsEditing || Data.FromPort == null) {
			GL.Begin(BeginMode.LineLoop);
			GL.Color3(0, 0, 0);
			GL.Vertex2(X + PortShape.Size / 2, Y - PortShape.Size / 2);
			GL.Vertex2(X + PortShape.Size / 2, Y + PortShape.Size / 2);
			GL.Vertex2(X - PortShape.Size / 2, Y + PortShape.Size / 2);
			GL.End();
		}
	}
	
	/// <summary>
	/// Sequence ports show no label, so only the name is kept.
	/// </summary>
	internal override void SetName(string name) {
		Name = name;
	}
	
	/// <summary>
	/// There is nothing to release, because this shape never creates a label texture.
	/// </summary>
	internal override void Dispose() {
	}
	
	internal override bool IsInArea(int x, int y) {
		// The hit box is the square from (X, Y) to (X+2·Size, Y+2·Size).
		return DsMath.IsInSquare(new Point(x, y), new Point(X, Y), new Point(X, Y + PortShape.Size * 2), new Point(X + PortShape.Size * 2, Y + PortShape.Size * 2), new Point(X + PortShape.Size * 2, Y));
	}
}
