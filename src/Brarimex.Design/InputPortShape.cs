/*
 * Draws and hit-tests the marker of an input port, which, unlike a from-port, carries a texture
 * label of its name. Draw paints the editing elbow line, then the label just right of the anchor,
 * then a chevron when editing or when no output port is connected. SetName disposes any old label
 * before making a new one, so a shape holds one label at a time.
 */
using System.Drawing;
using OpenTK.Graphics.OpenGL;
using Brarimex.Design.GraphicsEx;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Utility;

internal partial class InputPortShape : PortShape
{
    #region Constructor
    public InputPortShape(DsInputPort inputPort)
    {
        Data = inputPort;
    }
    #endregion Constructor

    #region Properties
    private DsInputPort Data { get; set; }
    #endregion Properties
    
    #region Public Functions
    internal override void Draw()
    {
        // 線を引く
        if (this.IsEditing == true)
        {
            GL.Begin(BeginMode.LineStrip);
            GL.Color3(0, 0, 0);
            GL.Vertex2(this.X - Size, this.Y);
            // Same midpoint elbow as the from-port: with X 100 and Right 200 the vertical leg sits
            // at x 150.
            GL.Vertex2((this.Right - this.X) / 2 + this.X, this.Y);
            GL.Vertex2((this.Right - this.X) / 2 + this.X, this.Bottom);
            GL.Vertex2(this.Right, this.Bottom);
            GL.End();
        }

        // ポート名を描画する
        if (this.TextObject != null)
        {
            TextObject.X = X + 6;
            TextObject.Y = Y - TextObject.Height / 2;
            // The label is clipped to the parent component's width less 12, so an 80-wide image on
            // a 60-wide component is drawn 48 wide.
            TextObject.Width = System.Math.Min(TextObject.ImageWidth, Data.ParentComponent.Component.Shape.Width - 12);
            TextObject.Draw();
        }

        if (this.IsEditing == true || this.Data.OutputPort == null)
        {
            GL.Begin(BeginMode.LineStrip);
            GL.Color3(0, 0, 0);
            // The strip forms a chevron whose tip touches the anchor, 6 units deep and 12 tall.
            GL.Vertex2(this.X - Size, this.Y - Size);
            GL.Vertex2(this.X, this.Y);
            GL.Vertex2(this.X - Size, this.Y + Size);
            GL.End();
        }
    }

    /// <summary>
    /// Replaces the label with one showing the new name; an empty name shows no label.
    /// </summary>
    internal override void SetName(string name)
    {
        // Releasing the old texture first keeps one label per shape; an empty or null name then
        // leaves TextObject null.
        this.Dispose();
        this.Name = name;
        if (!string.IsNullOrEmpty(name))
        {
            this.TextObject = new DsTextureTextObject(name);
        }
    }

    internal override void Dispose()
    {
        if (TextObject != null)
        {
            TextObject.Dispose();
            Name = null;
            TextObject = null;
        }
    }

    internal override bool IsInArea(int x, int y)
    {
        // The corners span X-18..X and Y-6..Y+6, covering the chevron and the area left of it.
        return DsMath.IsInSquare(new Point(x, y), new Point(this.X - Size * 3, this.Y - Size)
            , new Point(this.X - Size * 3, this.Y + Size), new Point(this.X, this.Y + Size), new Point(this.X, this.Y - Size));
    }
    #endregion Functions
} // class InputPortShape
