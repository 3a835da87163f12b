using System.Linq;
using Brarimex.Design.Component.Base;

/// <summary>
/// The bounds of the selection and the clamp of a drag that moves it, shared by the states that
/// move or paste the selection.
/// </summary>
internal static class SelectionBoundsUtils
{
  /// <summary>
  /// The rectangle that holds every component of the collection.
  /// </summary>
  public static void GetBounds(DsComponentCollection components, out int minX, out int minY, out int maxX, out int maxY)
  {
    minX = components.Min(com => com.X);
    minY = components.Min(com => com.Y);
    maxX = components.Max(com => com.X + com.Width);
    maxY = components.Max(com => com.Y + com.Height);
  }

  /// <summary>
  /// The mouse coordinate at which the offset from basePos keeps the range min..max inside lower..upper.
  /// </summary>
  public static int Clamp(int min, int max, int lower, int upper, int basePos, int mousePos)
  {
    int offset = mousePos - basePos;
    if (min + offset < lower) {
      offset = lower - min;
    }
    if (max + offset > upper) {
      offset = upper - max;
    }
    return basePos + offset;
  }
}
