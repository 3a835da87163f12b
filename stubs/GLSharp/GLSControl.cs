// Stand-in for GLSharp's GLSControl, with only the members the editor calls.
using System;
using System.Windows.Forms;

namespace GLSharp
{
    /// <summary>
    /// Windows Forms control that owns an OpenGL context on its window and shows one scene: it
    /// renders the scene when painted and passes size changes and mouse events on to it.
    /// </summary>
    public class GLSControl : Control
    {
        #region Fields
        private Context mContext;
        private Scene mScene;
        #endregion Fields

        #region Constructor
        public GLSControl()
        {
            // GL paints the whole client area; Windows Forms must not paint over it.
            this.SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
        }
        #endregion Constructor

        #region Properties
        internal Context Context
        {
            get { return this.mContext; }
        }

        /// <summary>
        /// The scene shown. Setting it removes the previous one; the new one is set to this control
        /// once the window, and so the context, exists.
        /// </summary>
        public Scene Scene
        {
            get { return this.mScene; }
            set
            {
                if (this.mScene != null && this.mContext != null) {
                    this.mScene.RemoveFromRenderingControl();
                }
                this.mScene = value;
                if (this.mScene != null && this.mContext != null) {
                    this.mScene.SetToRenderingControl(this);
                    this.Invalidate();
                }
            }
        }
        #endregion Properties

        #region Override
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            this.mContext = new Context(this);
            if (this.mScene != null) {
                this.mScene.SetToRenderingControl(this);
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (this.mScene != null) {
                this.mScene.RemoveFromRenderingControl();
            }
            this.mContext.Dispose();
            this.mContext = null;
            base.OnHandleDestroyed(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.mScene != null) {
                this.mScene.UpdateFrame();
            }
            base.OnPaint(e);
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
            if (this.mContext != null) {
                this.mContext.Update();
            }
            if (this.mScene != null) {
                this.mScene.OnClientSizeChanged();
            }
            this.Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.mScene != null) {
                this.mScene.OnMouseMove(e);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.mScene != null) {
                this.mScene.OnMouseDown(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (this.mScene != null) {
                this.mScene.OnMouseUp(e);
            }
        }
        #endregion Override
    }
}
