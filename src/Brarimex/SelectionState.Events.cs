using System.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.GraphicsEx;
using Brarimex.Window.Core;
internal partial class SelectionState {
    /// <summary>
    /// Shows the cursor of the drag a press at the mouse would start: resizing on the
    /// bottom-right corner of a lone selected component, moving elsewhere on a selected
    /// component, and the default cursor anywhere else.
    /// </summary>
    private void UpdateCursor() {
        int x = MouseLocation.X;
        int y = MouseLocation.Y;
        DsComponentImpl component = CanvasManager.FindTopComponent(x, y);
        if (component == null || !CanvasManager.ActiveComponentCollection.Contains(component)) {
            CanvasManager.CurrentCursor = CursorType.Default;
        }
        else if (CanvasManager.ActiveComponentCollection.Count() == 1 && ResizeComponentState.IsOnSizeGrip(component, x, y)) {
            CanvasManager.CurrentCursor = CursorType.Size;
        }
        else {
            CanvasManager.CurrentCursor = CursorType.Move;
        }
    }
    /// <summary>
    /// Adds the components and connections inside the selecting area to the selection.
    /// </summary>
    private void RangeSelect() {
        DsSelectingArea area = CanvasManager.SelectingArea;
        foreach (DsComponentImpl com in CanvasManager.GetContainsComponent(area.Pos1_X, area.Pos1_Y, area.Pos2_X, area.Pos2_Y)) {
            CanvasManager.ActiveComponentCollection.Add(com);
        }
        foreach (DsDataConnection connection in CanvasManager.GetContainsDataConnection(area.Pos1_X, area.Pos1_Y, area.Pos2_X, area.Pos2_Y)) {
            CanvasManager.ActiveDataConnectionCollection.Add(connection);
        }
        foreach (DsSeqConnection connection in CanvasManager.GetContainsSeqConnection(area.Pos1_X, area.Pos1_Y, area.Pos2_X, area.Pos2_Y)) {
            CanvasManager.ActiveSeqConnectionCollection.Add(connection);
        }
        CanvasManager.RedrawCanvas();
    }
}
