/*
 * Draws and hit-tests the marker of a from-port. While editing, it draws the elbow line out to the
 * drag point. It draws a small triangle at the port while editing or when the port has no
 * connected to-port.
 */
using System.Drawing;
using OpenTK.Graphics.OpenGL;
using Brarimex.Design.Port.From;
using Brarimex.Design.Utility;

internal partial class FromPortShape : PortShape
{
    #region Constructor
    public FromPortShape(DsFromPort fromPort)
    {
        this.Data = fromPort;
    }
    #endregion Constructor

    #region Properties
    private DsFromPort Data { get; set; }
    #endregion Properties

    #region Public Functions
    internal override void Draw()
    {
        if (this.IsEditing)
        {
            GL.Begin(BeginMode.LineStrip);
            GL.Color3(0, 0, 0);
            GL.Vertex2(this.X - Size, this.Y);
            // The elbow turns at the horizontal midpoint: with X 100 and Right 200 it runs to x
            // 150, drops to Bottom, then goes on to Right.
            GL.Vertex2((this.Right - this.X) / 2 + this.X, this.Y);
            GL.Vertex2((this.Right - this.X) / 2 + this.X, this.Bottom);
            GL.Vertex2(this.Right, this.Bottom);
            GL.End();
        }

        if (this.IsEditing == true || this.Data.ToPort == null)
        {
            GL.Begin(BeginMode.LineLoop);
            GL.Color3(0, 0, 0);
            GL.Vertex2(this.X - Size / 2, this.Y - Size / 2);
            GL.Vertex2(this.X - Size / 2, this.Y + Size / 2);
            GL.Vertex2(this.X + Size / 2, this.Y - Size / 2);
            GL.End();
        }
    }

    /// <summary>
    /// Sequence ports show no label, so only the name is kept.
    /// </summary>
    internal override void SetName(string name)
    {
        this.Name = name;
    }

    internal override void Dispose()
    {
    }

    internal override bool IsInArea(int x, int y)
    {
        // The four corners span Size*2, that is 12 units, left of and above the anchor: X-12..X
        // and Y-12..Y.
        return DsMath.IsInSquare(new Point(x, y), new Point(this.X - Size * 2, this.Y - Size * 2)
            , new Point(this.X - Size * 2, this.Y), new Point(this.X, this.Y), new Point(this.X, this.Y - Size * 2));
    }
    #endregion Functions
} // class FromPortShape
