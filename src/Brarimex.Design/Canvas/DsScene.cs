/*
 * Renders the design canvas with OpenGL. When attached to a control, it makes the context current,
 * initializes shared resources, enables alpha blending and sets a pixel-aligned projection. On
 * each render it clears, draws a square sheet of grid paper and then asks the attached DsCanvas to
 * draw itself on top. The mouse and resize overrides do nothing here.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GLSharp;
using OpenTK.Graphics.OpenGL;
using OpenTK;
using Brarimex.Design.Utility;

namespace Brarimex.Design.Canvas
{
    public class DsScene : Scene
    {
        #region Fields
        private DsCanvas _DsCanvas;
        #endregion Fields

        #region Constructor
        public DsScene()
            : base(new ImmediateFrameController())
        {
        }
        #endregion Constructor

        #region Functions
        public DsCanvas Canvas
        {
            get { return this._DsCanvas; }
            set { this._DsCanvas = value; }
        }

        public void Redraw()
        {
            this.UpdateFrame();
        }

        /// <summary>
        /// Maps one GL unit to one client pixel with y growing downward, matching WinForms client
        /// coordinates, while left and bottom shift the visible window. For an 800x600 client with
        /// left 100 and bottom 50, x spans 100..900 and y spans 50..650, with y 50 at the top edge.
        /// </summary>
        public void SetupViewport(double left, double bottom)
        {
            Rectangle rect = this.RenderingControl.ClientRectangle;
            int width = rect.Width;
            int height = this.RenderingControl.ClientRectangle.Height;
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();
            GL.Ortho(left, left + width, bottom + height, bottom, -1, 1);
            GL.Viewport(0, 0, width, height);
        }
        #endregion Functions

        #region Override
        public override void OnClientSizeChanged()
        {
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
        }

        public override void OnMouseDown(MouseEventArgs e)
        {
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
        }

        protected override void OnSetToRenderingControl(EventArgs e)
        {
            // The context must be current before the GL calls below, because they act on whichever
            // context is current.
            this.Context.MakeCurrent();

            var resource = DsResource.GetInstance();
            resource.Initialize(this.Context);

            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

            this.SetupViewport(0, 0);
        }

        protected override void OnPreRemovedFromRenderingControl(EventArgs e)
        {
        }

        protected override void RenderScene()
        {
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();

            GL.ClearColor(1, 1, 1, 0);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            GL.LineWidth(1);
            GL.Begin(BeginMode.Lines);
            GL.Color3(Color.LightSteelBlue);
            // 紙
            for (int i = 24; i <= 2376; i += 12)
            {
                GL.Vertex2(i, 12);
                GL.Vertex2(i, 2388);
            }
            for (int j = 24; j <= 2376; j += 12)
            {
                GL.Vertex2(12, j);
                GL.Vertex2(2388, j);
            }
            GL.End();
            GL.Begin(BeginMode.LineLoop);
            GL.Color3(Color.SteelBlue);
            GL.Vertex2(12, 12);
            GL.Vertex2(2388, 12);
            GL.Vertex2(2388, 2388);
            GL.Vertex2(12, 2388);
            GL.End();

            // The canvas is drawn last so its content lies over the grid.
            if (this.Canvas != null) this.Canvas.Draw();
        }
        #endregion Override
    }
}
