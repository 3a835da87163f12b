using Brarimex.Design.GraphicsEx;

internal partial class MoveComponentsState
{
  /// <summary>
  /// Where the drag started; set by the click that enters this state.
  /// </summary>
  public DsPoint BasePosition
  {
    get { return this.dragPosition; }
    set { this.dragPosition = value; }
  }

  /// <summary>
  /// The selection moves by the drag's offset only when the mouse leaves where the drag started.
  /// </summary>
  private void OnMove()
  {
    if (this.mouseLocation.X != this.BasePosition.X || this.mouseLocation.Y != this.BasePosition.Y) {
      this.isMoved = true;
    }
  }

  private void GetBounds(out int minX, out int minY, out int maxX, out int maxY)
  {
    SelectionBoundsUtils.GetBounds(this.canvasManager.ActiveComponentCollection, out minX, out minY, out maxX, out maxY);
  }

  private int ClampX(int min, int max, int lower, int upper, int baseX, int mouseX)
  {
    return SelectionBoundsUtils.Clamp(min, max, lower, upper, baseX, mouseX);
  }

  private int ClampY(int min, int max, int lower, int upper, int baseY, int mouseY)
  {
    return SelectionBoundsUtils.Clamp(min, max, lower, upper, baseY, mouseY);
  }
}
