// Stand-in for GLSharp's Scene, with only the members the editor calls.
using System;
using System.Windows.Forms;

namespace GLSharp
{
    /// <summary>
    /// What a rendering control shows. A subclass draws in RenderScene; the control hands it its
    /// context, its size changes and its mouse events.
    /// </summary>
    public abstract class Scene
    {
        #region Fields
        private ImmediateFrameController mFrameController;
        private GLSControl mRenderingControl;
        #endregion Fields

        #region Constructor
        protected Scene(ImmediateFrameController frameController)
        {
            this.mFrameController = frameController;
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// The control the scene is set to; null until it is set to one.
        /// </summary>
        public Control RenderingControl
        {
            get { return this.mRenderingControl; }
        }

        public Context Context
        {
            get { return this.mRenderingControl.Context; }
        }
        #endregion Properties

        #region Functions
        /// <summary>
        /// Asks the frame controller for a new frame. Nothing is drawn while the scene is not set
        /// to a control.
        /// </summary>
        public void UpdateFrame()
        {
            if (this.mRenderingControl != null) {
                this.mFrameController.RequestFrame(this);
            }
        }

        public virtual void OnClientSizeChanged()
        {
        }

        public virtual void OnMouseMove(MouseEventArgs e)
        {
        }

        public virtual void OnMouseDown(MouseEventArgs e)
        {
        }

        public virtual void OnMouseUp(MouseEventArgs e)
        {
        }

        protected virtual void OnSetToRenderingControl(EventArgs e)
        {
        }

        protected virtual void OnPreRemovedFromRenderingControl(EventArgs e)
        {
        }

        protected abstract void RenderScene();

        internal void SetToRenderingControl(GLSControl control)
        {
            this.mRenderingControl = control;
            this.OnSetToRenderingControl(EventArgs.Empty);
        }

        internal void RemoveFromRenderingControl()
        {
            this.OnPreRemovedFromRenderingControl(EventArgs.Empty);
            this.mRenderingControl = null;
        }

        internal void Render()
        {
            this.Context.MakeCurrent();
            this.RenderScene();
            this.Context.SwapBuffers();
        }
        #endregion Functions
    }
}
