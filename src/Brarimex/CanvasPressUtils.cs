using System.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.GraphicsEx;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Port.To;
using Brarimex.EditorDev.Manager;
using Brarimex.StateChart;

/// <summary>
/// What a left or right press does to what it hits on the canvas, shared by the press events of the
/// initial state (ClickDispatchEvent, ContextMenuDispatchEvent) and of the selection and rubber-band
/// states (CanvasClickEvent, CanvasRightClickEvent).
/// </summary>
internal static class CanvasPressUtils
{
  private static void ClearSelection(CanvasManager canvasManager)
  {
    canvasManager.ActiveComponentCollection.Clear();
    canvasManager.ActiveDataConnectionCollection.Clear();
    canvasManager.ActiveSeqConnectionCollection.Clear();
  }

  /// <summary>
  /// A left press on a component that is not selected selects it alone; a press on a selected one
  /// keeps the selection. The press then moves the selection, or resizes a lone selected
  /// component from its bottom-right corner.
  /// </summary>
  public static EventDrivenState SelectComponent(DesignRootState rootState, CanvasManager canvasManager, DsComponentImpl component)
  {
    int x = rootState.Position.X;
    int y = rootState.Position.Y;
    if (!canvasManager.ActiveComponentCollection.Contains(component)) {
      ClearSelection(canvasManager);
      canvasManager.ActiveComponentCollection.Add(component);
    }
    if (canvasManager.ActiveComponentCollection.Count() == 1 && ResizeComponentState.IsOnSizeGrip(component, x, y)) {
      return rootState.ResizeComponent;
    }
    rootState.MoveComponents.BasePosition = new DsPoint(x, y);
    return rootState.MoveComponents;
  }

  public static EventDrivenState SelectDataConnection(DesignRootState rootState, CanvasManager canvasManager, DsDataConnection dataConnection)
  {
    if (!canvasManager.ActiveDataConnectionCollection.Contains(dataConnection)) {
      ClearSelection(canvasManager);
      canvasManager.ActiveDataConnectionCollection.Add(dataConnection);
    }
    return rootState.SelectedState;
  }

  public static EventDrivenState SelectSeqConnection(DesignRootState rootState, CanvasManager canvasManager, DsSeqConnection seqConnection)
  {
    if (!canvasManager.ActiveSeqConnectionCollection.Contains(seqConnection)) {
      ClearSelection(canvasManager);
      canvasManager.ActiveSeqConnectionCollection.Add(seqConnection);
    }
    return rootState.SelectedState;
  }

  /// <summary>
  /// Starts a wire from the output port; it follows the mouse until the button is released.
  /// </summary>
  public static EventDrivenState StartDataConnection(DesignRootState rootState, CanvasManager canvasManager, DsOutputPort outputPort)
  {
    canvasManager.ActiveOutputPort = outputPort;
    outputPort.DrawDataConnectionLine(rootState.Position.X, rootState.Position.Y);
    return rootState.SnapToGrid;
  }

  public static EventDrivenState StartSeqConnection(DesignRootState rootState, CanvasManager canvasManager, DsToPort toPort)
  {
    canvasManager.ActiveToPort = toPort;
    toPort.DrawSeqConnectionLine(rootState.Position.X, rootState.Position.Y);
    return rootState.SnapToGrid;
  }

  /// <summary>
  /// A right press selects the component (alone, unless it was selected already). Dragging with
  /// the right button then duplicates the selection; releasing it without a drag opens the
  /// component menu.
  /// </summary>
  public static EventDrivenState PressComponent(DesignRootState rootState, CanvasManager canvasManager, DsComponentImpl component)
  {
    if (!canvasManager.ActiveComponentCollection.Contains(component)) {
      ClearSelection(canvasManager);
      canvasManager.ActiveComponentCollection.Add(component);
    }
    rootState.ComponentPaste.BasePosition = new DsPoint(rootState.Position.X, rootState.Position.Y);
    return rootState.ComponentPaste;
  }

  /// <summary>
  /// A right press selects the data connection alone and opens its menu.
  /// </summary>
  public static EventDrivenState ShowDataConnectionMenu(DesignRootState rootState, CanvasManager canvasManager, DsDataConnection dataConnection)
  {
    ClearSelection(canvasManager);
    canvasManager.ActiveDataConnectionCollection.Add(dataConnection);
    canvasManager.ShowDataConnectionMenu(rootState.Position.X, rootState.Position.Y);
    return rootState.SelectedState;
  }

  public static EventDrivenState ShowSeqConnectionMenu(DesignRootState rootState, CanvasManager canvasManager, DsSeqConnection seqConnection)
  {
    ClearSelection(canvasManager);
    canvasManager.ActiveSeqConnectionCollection.Add(seqConnection);
    canvasManager.ShowSeqConnectionMenu(rootState.Position.X, rootState.Position.Y);
    return rootState.SelectedState;
  }
}
