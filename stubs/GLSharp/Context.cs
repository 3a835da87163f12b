// Stand-in for GLSharp's rendering context: an OpenTK 2.0 graphics context made on a control's
// window, with only the members the editor calls.
using System;
using System.Reflection;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace GLSharp
{
    /// <summary>
    /// The OpenGL context of one rendering control. Under Mono on X11 the display, root window and
    /// screen are the ones Mono's Windows Forms driver already opened, so GL draws on the control's
    /// own X window.
    /// </summary>
    public class Context : IDisposable
    {
        #region Fields
        private IWindowInfo mWindowInfo;
        private GraphicsContext mGraphicsContext;
        #endregion Fields

        #region Constructor
        internal Context(Control control)
        {
            this.mWindowInfo = CreateWindowInfo(control);
            this.mGraphicsContext = new GraphicsContext(GraphicsMode.Default, this.mWindowInfo);
            this.mGraphicsContext.MakeCurrent(this.mWindowInfo);
            this.mGraphicsContext.LoadAll();
        }
        #endregion Constructor

        #region Functions
        /// <summary>
        /// Makes this context the current one of the calling thread, so the following GL calls
        /// draw on its control.
        /// </summary>
        public void MakeCurrent()
        {
            this.mGraphicsContext.MakeCurrent(this.mWindowInfo);
        }

        internal void SwapBuffers()
        {
            this.mGraphicsContext.SwapBuffers();
        }

        internal void Update()
        {
            this.mGraphicsContext.Update(this.mWindowInfo);
        }

        public void Dispose()
        {
            if (this.mGraphicsContext != null) {
                this.mGraphicsContext.Dispose();
                this.mGraphicsContext = null;
            }
            if (this.mWindowInfo != null) {
                this.mWindowInfo.Dispose();
                this.mWindowInfo = null;
            }
        }

        private static IWindowInfo CreateWindowInfo(Control control)
        {
            if (Configuration.RunningOnWindows) {
                return Utilities.CreateWindowsWindowInfo(control.Handle);
            }
            // Mono's X11 driver keeps its connection in static fields; the window is the control's handle.
            Type xplatui = Type.GetType("System.Windows.Forms.XplatUIX11, System.Windows.Forms");
            const BindingFlags flags = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
            IntPtr display = (IntPtr)xplatui.GetField("DisplayHandle", flags).GetValue(null);
            IntPtr rootWindow = (IntPtr)xplatui.GetField("RootWindow", flags).GetValue(null);
            int screen = (int)xplatui.GetField("ScreenNo", flags).GetValue(null);
            return Utilities.CreateX11WindowInfo(display, screen, control.Handle, rootWindow, IntPtr.Zero);
        }
        #endregion Functions
    }
}
