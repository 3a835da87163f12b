using System.Linq;
using Brarimex.Design.GraphicsEx;
using Brarimex.EditorDev.Manager;

/// <summary>
/// A state that drags the selection from BasePosition: MoveComponentsState moves it and
/// ComponentPasteState pastes a copy of it. Each says only where its drag started and on which
/// canvas; SelectionBoundsUtils does the rest for both.
/// </summary>
internal interface ISelectionDragState
{
  DsPoint BasePosition { get; }

  CanvasManager CanvasManager { get; }
}

internal partial class MoveComponentsState : ISelectionDragState
{
  /// <summary>
  /// Where the drag started; set by the click that enters this state.
  /// </summary>
  public DsPoint BasePosition
  {
    get { return this.dragPosition; }
    set { this.dragPosition = value; }
  }

  CanvasManager ISelectionDragState.CanvasManager
  {
    get { return this.canvasManager; }
  }

  /// <summary>
  /// The selection moves by the drag's offset only when the mouse leaves where the drag started.
  /// </summary>
  private void OnMove()
  {
    this.isMoved |= this.HasLeftBase(this.mouseLocation);
  }
}

internal partial class ComponentPasteState : ISelectionDragState
{
  /// <summary>
  /// Where the drag started; set by the right click that enters this state.
  /// </summary>
  public DsPoint BasePosition
  {
    get { return this.startPosition; }
    set { this.startPosition = value; }
  }

  CanvasManager ISelectionDragState.CanvasManager
  {
    get { return this.canvasManager; }
  }

  /// <summary>
  /// Once the mouse leaves where the right button went down, releasing it pastes a copy of the
  /// selection instead of opening the menu.
  /// </summary>
  private void OnPaste()
  {
    this.isPasted |= this.HasLeftBase(this.mouseLocation);
  }
}

/// <summary>
/// The bounds of the selection and the clamp of a drag that moves it, shared by the states that
/// move or paste the selection.
/// </summary>
internal static class SelectionBoundsUtils
{
  /// <summary>
  /// Whether the mouse has left where the drag started.
  /// </summary>
  public static bool HasLeftBase(this ISelectionDragState state, PointPosition mouse)
  {
    return mouse.X != state.BasePosition.X || mouse.Y != state.BasePosition.Y;
  }

  /// <summary>
  /// The rectangle that holds every selected component of the state's canvas.
  /// </summary>
  public static void GetBounds(this ISelectionDragState state, out int minX, out int minY, out int maxX, out int maxY)
  {
    var components = state.CanvasManager.ActiveComponentCollection;
    minX = components.Min(com => com.X);
    minY = components.Min(com => com.Y);
    maxX = components.Max(com => com.X + com.Width);
    maxY = components.Max(com => com.Y + com.Height);
  }

  /// <summary>
  /// The mouse coordinate at which the offset from baseX keeps the range min..max inside lower..upper.
  /// </summary>
  public static int ClampX(this ISelectionDragState state, int min, int max, int lower, int upper, int baseX, int mouseX)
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
  /// The same clamp along Y.
  /// </summary>
  public static int ClampY(this ISelectionDragState state, int min, int max, int lower, int upper, int baseY, int mouseY)
  {
    return state.ClampX(min, max, lower, upper, baseY, mouseY);
  }
}
