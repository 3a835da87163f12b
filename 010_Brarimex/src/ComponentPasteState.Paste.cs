using System.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.GraphicsEx;

internal partial class ComponentPasteState
{
  /// <summary>
  /// Where the drag started; set by the right click that enters this state.
  /// </summary>
  public DsPoint BasePosition
  {
    get { return this.startPosition; }
    set { this.startPosition = value; }
  }

  /// <summary>
  /// Once the mouse leaves where the right button went down, releasing it pastes a copy of the
  /// selection instead of opening the menu.
  /// </summary>
  private void OnPaste()
  {
    if (this.mouseLocation.X != this.BasePosition.X || this.mouseLocation.Y != this.BasePosition.Y) {
      this.isPasted = true;
    }
  }

  /// <summary>
  /// The rectangle that holds every selected component.
  /// </summary>
  private void GetBounds(out int minX, out int minY, out int maxX, out int maxY)
  {
    minX = this.canvasManager.ActiveComponentCollection.Min(com => com.X);
    minY = this.canvasManager.ActiveComponentCollection.Min(com => com.Y);
    maxX = this.canvasManager.ActiveComponentCollection.Max(com => com.X + com.Width);
    maxY = this.canvasManager.ActiveComponentCollection.Max(com => com.Y + com.Height);
  }

  /// <summary>
  /// The mouse x at which the offset from baseX keeps the range min..max inside lower..upper.
  /// </summary>
  private int ClampX(int min, int max, int lower, int upper, int baseX, int mouseX)
  {
    int offset = mouseX - baseX;
    if (min + offset < lower) {
      offset = lower - min;
    }
    if (max + offset > upper) {
      offset = upper - max;
    }
    return baseX + offset;
  }

  /// <summary>
  /// The mouse y at which the offset from baseY keeps the range min..max inside lower..upper.
  /// </summary>
  private int ClampY(int min, int max, int lower, int upper, int baseY, int mouseY)
  {
    return this.ClampX(min, max, lower, upper, baseY, mouseY);
  }
}
