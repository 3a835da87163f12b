/*
 * Mutable integer point that satisfies DsHasLocation; being a struct, assignment copies it, so
 * changing a copy leaves the original unchanged.
 */
namespace Brarimex.Design.GraphicsEx {
	public struct DsPoint : DsHasLocation {
		private int x;
		private int y;
		
		public DsPoint(int x, int y) {
			this.x = x;
			this.y = y;
		}
		
		public int X {
			get { return x; }
			set { x = value; }
		}
		
		public int Y {
			get { return y; }
			set { y = value; }
		}
	}
}
