internal partial class SnapToGridState
{
  /// <summary>
  /// The wire being drawn from the active output port or To port follows the mouse.
  /// </summary>
  private void TrackPosition()
  {
    if (this.canvasManager.ActiveOutputPort != null) {
      this.canvasManager.ActiveOutputPort.DrawDataConnectionLine(this.position.X, this.position.Y);
    } else if (this.canvasManager.ActiveToPort != null) {
      this.canvasManager.ActiveToPort.DrawSeqConnectionLine(this.position.X, this.position.Y);
    }
    this.canvasManager.RedrawCanvas();
  }
}
