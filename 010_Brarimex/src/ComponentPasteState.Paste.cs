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
