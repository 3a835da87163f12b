using System.Drawing;

namespace Brarimex.Design.Utility
{
    public static class DsMath
    {
        /// <summary>
        /// Whether <paramref name="p"/> lies inside the quadrilateral a-b-c-d (corners in order
        /// around it, either direction); points on an edge count as inside.
        /// </summary>
        public static bool IsInSquare(Point p, Point a, Point b, Point c, Point d)
        {
            long s1 = Cross(a, b, p);
            long s2 = Cross(b, c, p);
            long s3 = Cross(c, d, p);
            long s4 = Cross(d, a, p);
            return (s1 >= 0 && s2 >= 0 && s3 >= 0 && s4 >= 0) || (s1 <= 0 && s2 <= 0 && s3 <= 0 && s4 <= 0);
        }

        private static long Cross(Point from, Point to, Point p)
        {
            return (long)(to.X - from.X) * (p.Y - from.Y) - (long)(to.Y - from.Y) * (p.X - from.X);
        }
    }
}
