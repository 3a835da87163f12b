using System;
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
internal partial class ResizeComponentState {
    /// <summary>
    /// Whether (x, y) on the component lies in its bottom-right grid cell, where a drag resizes
    /// it.
    /// </summary>
    public static bool IsOnSizeGrip(DsComponentImpl component, int x, int y) {
        return x >= component.X + component.Width - 12 && y >= component.Y + component.Height - 12;
    }
    /// <summary>
    /// The bottom-right corner follows the mouse on the 12 px grid, keeping the component at
    /// least one grid cell large and inside the sheet.
    /// </summary>
    private void MouseMove() {
        int width = OldComponentWidth + MouseLocation.X - StartX;
        int height = OldComponentHeight + MouseLocation.Y - StartY;
        width = Math.Min(Math.Max(width - width % 12, 12), 2388 - OldComponentX);
        height = Math.Min(Math.Max(height - height % 12, 12), 2388 - OldComponentY);
        if (width != CurrentComponent.Width || height != CurrentComponent.Height) {
            // The size changes as undo changes it: through the component's XML.
            XElement element = CurrentComponent.GetXElement();
            element.Element("Size").Value = width + "," + height;
            CurrentComponent.SetXElement(element);
            IsComponentMoved = true;
            CanvasManager.RedrawCanvas();
        }
    }
}
