/*
 * Draws an output data port as a right-pointing chevron with an optional name label. While a
 * connection is being dragged, it also draws an elbow line to the drag end point that
 * DsOutputPort.DrawDataConnectionLine stores in Right and Bottom. Hit testing uses a small box to
 * the right of the port point.
 */
using System;
using System.Drawing;
using OpenTK.Graphics.OpenGL;
using Brarimex.Design.GraphicsEx;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Utility;

internal class OutputPortShape : PortShape {
	private Brarimex.Design.Port.Output.DsOutputPort _Data;
	
	public OutputPortShape(Brarimex.Design.Port.Output.DsOutputPort outputPort) {
		Data = outputPort;
	}

	private Brarimex.Design.Port.Output.DsOutputPort Data {
		get { return _Data; }
		set { _Data = value; }
	}
	
	internal override void Draw() {
		// Elbow line: it runs horizontally to the middle x, vertically to Bottom, then on to
		// Right. Example: X=100, Right=200 gives a middle x of (200-100)/2+100 = 150.
		if (IsEditing) {
			GL.Begin(BeginMode.LineStrip);
			GL.Color3(0, 0, 0);
			GL.Vertex2(X + PortShape.Size, Y);
			GL.Vertex2((Right - X) / 2 + X, Y);
			GL.Vertex2((Right - X) / 2 + X, Bottom);
			GL.Vertex2(Right, Bottom);
			GL.End();
		}
		
		if (TextObject != null) {
			// The label sits to the left of the port but stays at least 6 px inside the
			// component's left edge. Example: X=200, ImageWidth=80, shape X=150 gives max(114,
			// 156) = 156.
			TextObject.X = Math.Max(X - 6 - TextObject.ImageWidth, Data.ParentComponent.Component.Shape.X + 6);
			TextObject.Y = Y - TextObject.Height / 2;
			// The width is clipped so that the label fits within the component, with 6 px margins
			// on both sides.
			TextObject.Width = Math.Min(TextObject.ImageWidth, Data.ParentComponent.Component.Shape.Width - 12);
			TextObject.Draw();
		}
		
		// The chevron is hidden once a connection reaches an input port, unless a new drag is in
		// progress.
		if (IsEditing || Data.InputPort == null) {
			GL.Begin(BeginMode.LineStrip);
			GL.Color3(0, 0, 0);
			GL.Vertex2(X, Y - PortShape.Size);
			GL.Vertex2(X + PortShape.Size, Y);
			GL.Vertex2(X, Y + PortShape.Size);
			GL.End();
		}
	}
	
	/// <summary>
	/// Replaces the label with one showing the new name; an empty name shows no label.
	/// </summary>
	internal override void SetName(string name) {
		// Dispose releases any old texture first, so repeated renames don't pile up texture
		// objects.
		Dispose();
		Name = name;
		if (!string.IsNullOrEmpty(name)) {
			TextObject = new DsTextureTextObject(name);
		}
	}
	
	internal override void Dispose() {
		if (TextObject != null) {
			TextObject.Dispose();
			Name = null;
			TextObject = null;
		}
	}
	
	/// <summary>
	/// The hit box spans X to X+3·Size horizontally and Y−Size to Y+Size vertically, passed as its
	/// four corners.
	/// </summary>
	internal override bool IsInArea(int x, int y) {
		return DsMath.IsInSquare(new Point(x, y), new Point(X + PortShape.Size * 3, Y + PortShape.Size), new Point(X + PortShape.Size * 3, Y - PortShape.Size), new Point(X, Y - PortShape.Size), new Point(X, Y + PortShape.Size));
	}
}
