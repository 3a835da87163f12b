using Brarimex.Design.GraphicsEx;

internal partial class SelectAreaState
{
  /// <summary>
  /// Where the rubber band starts: both corners of the selecting area are set to it.
  /// </summary>
  public DsPoint StartPoint
  {
    set
    {
      this.canvasManager.SelectingArea.Pos1_X = value.X;
      this.canvasManager.SelectingArea.Pos1_Y = value.Y;
      this.canvasManager.SelectingArea.Pos2_X = value.X;
      this.canvasManager.SelectingArea.Pos2_Y = value.Y;
    }
  }

  /// <summary>
  /// The free corner of the rubber band follows the mouse.
  /// </summary>
  private void OnBegin()
  {
    this.canvasManager.SelectingArea.Pos2_X = this.position.X;
    this.canvasManager.SelectingArea.Pos2_Y = this.position.Y;
    this.canvasManager.RedrawCanvas();
  }
}
