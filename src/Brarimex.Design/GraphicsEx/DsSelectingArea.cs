/*
 * Draws the rubber-band rectangle of a selection drag. Callers set both corner positions, then
 * enable it, and call Draw each frame while a GL context is current. Disable hides it without
 * clearing the corners.
 */
using System.Drawing;
using OpenTK.Graphics.OpenGL;

namespace Brarimex.Design.GraphicsEx {
	public class DsSelectingArea {
		private bool isEnabled;
		private int pos1_X;
		private int pos1_Y;
		private int pos2_X;
		private int pos2_Y;
		
		public int Pos1_X {
			get { return pos1_X; }
			set { pos1_X = value; }
		}
		
		public int Pos1_Y {
			get { return pos1_Y; }
			set { pos1_Y = value; }
		}
		
		public int Pos2_X {
			get { return pos2_X; }
			set { pos2_X = value; }
		}
		
		public int Pos2_Y {
			get { return pos2_Y; }
			set { pos2_Y = value; }
		}
		
		public void Enable() {
			isEnabled = true;
		}
		
		public void Disable() {
			isEnabled = false;
		}
		
		public void Draw() {
			if (!isEnabled) {
				return;
			}
			
			GL.LineWidth(2f);
			GL.Color3(Color.Black);
			// The four vertices combine both corners' coordinates, so the outline is right
			// whichever corner is the top-left.
			GL.Begin(BeginMode.LineLoop);
			GL.Vertex2(Pos1_X, Pos1_Y);
			GL.Vertex2(Pos1_X, Pos2_Y);
			GL.Vertex2(Pos2_X, Pos2_Y);
			GL.Vertex2(Pos2_X, Pos1_Y);
			GL.End();
		}
	}
}
