using System;
using System.Drawing;
using System.Windows.Forms;
using Brarimex.Design.Canvas;
using Brarimex.Design.Component.Base;
using Brarimex.EditorDev.Command;
using Brarimex.Window.ChildForm;
using Brarimex.Window.Core;
using GLSharp;
using WeifenLuo.WinFormsUI.Docking;

namespace Brarimex.Editor.UserForm.DrawForm
{
    /// <summary>
    /// The canvas window, docked as the main window's document: the sheet drawn by GL, scroll bars
    /// over the 2400 px sheet, a status line and the context menus. Mouse positions it reports are
    /// on the sheet, that is with the scroll position added.
    /// </summary>
    public partial class DrawForm_V : ChildForm_V, DrawForm_VI
    {
        /// <summary>
        /// The side of the sheet DsScene draws.
        /// </summary>
        private const int SheetSize = 2400;

        private readonly DsScene scene = new DsScene();

        private Point mousePoint;
        private MouseButtons mouseButton;

        /// <summary>
        /// Where on the sheet the last context menu was opened.
        /// </summary>
        private Point menuPoint;

        private EventHandler form_Load;
        private Action mouseDown;
        private Action mouseUp;
        private Action mouseMove;
        private Action mouseWheel;
        private Action mouseDoubleClick;
        private Action paint;
        private Action resize;
        private Action mouseLeave;
        private KeyEventHandler form_KeyDown;
        private Action<int, int> renameMenuItem_Click;
        private Action deleteMenuItem_Click;
        private Action pasteMenuItem_Click;
        private Action<ComponentCreationCommand> componentDrop;

        public DrawForm_V()
        {
            this.InitializeComponent();
            this.State = this.DefaultState;
            this.glControl.Scene = this.scene;
            this.glControl.BeforePaint = () => {
                this.SetupViewport();
                RunAction(this.paint);
            };

            this.glControl.MouseDown += (sender, e) => this.OnCanvasMouse(e, this.mouseDown);
            this.glControl.MouseUp += (sender, e) => this.OnCanvasMouse(e, this.mouseUp);
            this.glControl.MouseMove += (sender, e) => this.OnCanvasMouse(e, this.mouseMove);
            this.glControl.MouseDoubleClick += (sender, e) => this.OnCanvasMouse(e, this.mouseDoubleClick);
            this.glControl.MouseWheel += this.GlControl_MouseWheel;
            this.glControl.MouseLeave += (sender, e) => RunAction(this.mouseLeave);
            this.glControl.ClientSizeChanged += this.GlControl_ClientSizeChanged;
            this.glControl.AllowDrop = true;
            this.glControl.DragEnter += this.GlControl_DragEnter;
            this.glControl.DragDrop += this.GlControl_DragDrop;
            // A canvas coming into view is drawn again once the window shows it: under X11 the
            // first frame can be drawn before GL sees the window's size.
            this.glControl.VisibleChanged += (sender, e) => {
                if (this.glControl.Visible && this.glControl.IsHandleCreated) {
                    this.BeginInvoke(new Action(this.RedrawCanvas));
                }
            };
            this.hScrollBar.ValueChanged += (sender, e) => this.glControl.Invalidate();
            this.vScrollBar.ValueChanged += (sender, e) => this.glControl.Invalidate();
            this.KeyDown += (sender, e) => {
                if (this.form_KeyDown != null) {
                    this.form_KeyDown(sender, e);
                }
            };
            this.componentRenameMenuItem.Click += (sender, e) => {
                if (this.renameMenuItem_Click != null) {
                    this.renameMenuItem_Click(this.menuPoint.X, this.menuPoint.Y);
                }
            };
            this.componentDeleteMenuItem.Click += (sender, e) => RunAction(this.deleteMenuItem_Click);
            this.dataConnectionDeleteMenuItem.Click += (sender, e) => RunAction(this.deleteMenuItem_Click);
            this.seqConnectionDeleteMenuItem.Click += (sender, e) => RunAction(this.deleteMenuItem_Click);
            this.canvasPasteMenuItem.Click += (sender, e) => RunAction(this.pasteMenuItem_Click);
        }

        public override DockState DefaultState
        {
            get { return DockState.Document; }
        }

        public override string PersistString
        {
            get { return "Brarimex.Editor.UserForm.DrawForm.DrawForm"; }
        }

        #region DrawForm_VI Members

        public GLSControl GlControl
        {
            get { return this.glControl; }
        }

        public DsScene Scene
        {
            get { return this.scene; }
        }

        public DsCanvas Canvas
        {
            set { this.scene.Canvas = value; }
        }

        public string StatusText
        {
            set { this.statusLabel.Text = value; }
        }

        public bool IsModified { get; set; }

        public int CanvasWidth
        {
            get { return this.glControl.ClientSize.Width; }
        }

        public int CanvasHeight
        {
            get { return this.glControl.ClientSize.Height; }
        }

        public CursorType CanvasCursor
        {
            set {
                switch (value) {
                    case CursorType.Move:
                        this.glControl.Cursor = Cursors.SizeAll;
                        break;
                    case CursorType.Paste:
                        this.glControl.Cursor = Cursors.Hand;
                        break;
                    case CursorType.Size:
                        this.glControl.Cursor = Cursors.SizeNWSE;
                        break;
                    default:
                        this.glControl.Cursor = Cursors.Default;
                        break;
                }
            }
        }

        public bool IsReadOnly { get; set; }

        public Action Form_Load
        {
            set {
                this.Load -= this.form_Load;
                this.form_Load = (sender, e) => { value(); };
                this.Load += this.form_Load;
            }
        }

        Action DrawForm_VI.MouseDown
        {
            set { this.mouseDown = value; }
        }

        Action DrawForm_VI.MouseUp
        {
            set { this.mouseUp = value; }
        }

        Action DrawForm_VI.MouseMove
        {
            set { this.mouseMove = value; }
        }

        Action DrawForm_VI.MouseWheel
        {
            set { this.mouseWheel = value; }
        }

        Action DrawForm_VI.MouseDoubleClick
        {
            set { this.mouseDoubleClick = value; }
        }

        /// <summary>
        /// Runs before each frame is drawn, so the canvas can be brought up to date.
        /// </summary>
        Action DrawForm_VI.Paint
        {
            set { this.paint = value; }
        }

        Action DrawForm_VI.Resize
        {
            set { this.resize = value; }
        }

        Action DrawForm_VI.MouseLeave
        {
            set { this.mouseLeave = value; }
        }

        public KeyEventHandler Form_KeyDown
        {
            set { this.form_KeyDown = value; }
        }

        public Action<string> TitleChanged { get; set; }

        /// <summary>
        /// Where the last mouse event happened, on the sheet.
        /// </summary>
        public Point MousePoint
        {
            get { return this.mousePoint; }
        }

        /// <summary>
        /// The button of the last mouse event.
        /// </summary>
        public MouseButtons MouseButton
        {
            get { return this.mouseButton; }
        }

        /// <summary>
        /// Runs with the point on the sheet where the component menu was opened.
        /// </summary>
        public Action<int, int> RenameMenuItem_Click
        {
            set { this.renameMenuItem_Click = value; }
        }

        public Action DeleteMenuItem_Click
        {
            set { this.deleteMenuItem_Click = value; }
        }

        public Action PasteMenuItem_Click
        {
            set { this.pasteMenuItem_Click = value; }
        }

        /// <summary>
        /// Runs with the command of a component dragged from the library and dropped on the canvas;
        /// MousePoint is where it was dropped, on the sheet.
        /// </summary>
        public Action<ComponentCreationCommand> ComponentDrop
        {
            set { this.componentDrop = value; }
        }

        public void RedrawCanvas()
        {
            this.glControl.Refresh();
        }

        public void RedrawCanvas_Async()
        {
            this.BeginInvoke(new Action(this.RedrawCanvas));
        }

        public void ShowComponentMenu(int x, int y)
        {
            this.ShowMenu(this.componentMenu, x, y);
        }

        public void ShowDataConnectionMenu(int x, int y)
        {
            this.ShowMenu(this.dataConnectionMenu, x, y);
        }

        public void ShowSeqConnectionMenu(int x, int y)
        {
            this.ShowMenu(this.seqConnectionMenu, x, y);
        }

        public void ShowMenu(int x, int y)
        {
            this.ShowMenu(this.canvasMenu, x, y);
        }

        /// <summary>
        /// Shows the top left of the sheet.
        /// </summary>
        public void ResetView()
        {
            this.SetScrollPosition(0, 0);
        }

        /// <summary>
        /// Scrolls so that the point of the sheet is at the top left, as far as the sheet allows.
        /// </summary>
        public void SetScrollPosition(int x, int y)
        {
            this.hScrollBar.Value = Math.Max(0, Math.Min(x, this.hScrollBar.Maximum - this.hScrollBar.LargeChange + 1));
            this.vScrollBar.Value = Math.Max(0, Math.Min(y, this.vScrollBar.Maximum - this.vScrollBar.LargeChange + 1));
        }

        /// <summary>
        /// The canvas draws names from the design itself, so a redraw shows the new name.
        /// </summary>
        public void RenameComponent(DsComponentGuid guid, string label)
        {
            this.RedrawCanvas();
        }

        public void RenameConnectionLabel(DsComponentGuid sourceGuid, DsComponentGuid targetGuid, string label)
        {
            this.RedrawCanvas();
        }

        public void RemoveComponent(DsComponentGuid guid)
        {
            this.RedrawCanvas();
        }

        public void RenameConnection(string oldLabel, string newLabel)
        {
            this.RedrawCanvas();
        }

        #endregion

        /// <summary>
        /// The GL control, which runs BeforePaint before the scene draws each frame.
        /// </summary>
        private class CanvasControl : GLSControl
        {
            public Action BeforePaint;

            protected override void OnPaint(PaintEventArgs e)
            {
                RunAction(this.BeforePaint);
                base.OnPaint(e);
            }
        }

        private static void RunAction(Action action)
        {
            if (action != null) {
                action();
            }
        }

        private void OnCanvasMouse(MouseEventArgs e, Action action)
        {
            // The canvas takes the keys (Delete, Escape) once it is clicked.
            this.glControl.Focus();
            this.mousePoint = new Point(e.X + this.hScrollBar.Value, e.Y + this.vScrollBar.Value);
            this.mouseButton = e.Button;
            RunAction(action);
        }

        /// <summary>
        /// The canvas takes what the library drags: a component's creation command.
        /// </summary>
        private void GlControl_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(typeof(ComponentCreationCommand)) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void GlControl_DragDrop(object sender, DragEventArgs e)
        {
            Point point = this.glControl.PointToClient(new Point(e.X, e.Y));
            this.mousePoint = new Point(point.X + this.hScrollBar.Value, point.Y + this.vScrollBar.Value);
            if (this.componentDrop != null) {
                this.componentDrop((ComponentCreationCommand)e.Data.GetData(typeof(ComponentCreationCommand)));
            }
        }

        private void GlControl_MouseWheel(object sender, MouseEventArgs e)
        {
            this.SetScrollPosition(this.hScrollBar.Value, this.vScrollBar.Value - e.Delta);
            RunAction(this.mouseWheel);
        }

        /// <summary>
        /// The scroll bars span the sheet, one page being what the canvas shows.
        /// </summary>
        private void GlControl_ClientSizeChanged(object sender, EventArgs e)
        {
            this.hScrollBar.Maximum = SheetSize;
            this.vScrollBar.Maximum = SheetSize;
            this.hScrollBar.LargeChange = Math.Max(1, this.glControl.ClientSize.Width);
            this.vScrollBar.LargeChange = Math.Max(1, this.glControl.ClientSize.Height);
            this.SetScrollPosition(this.hScrollBar.Value, this.vScrollBar.Value);
            RunAction(this.resize);
        }

        /// <summary>
        /// Each frame is projected from the scroll position over the canvas's size at the time.
        /// </summary>
        private void SetupViewport()
        {
            if (this.scene.RenderingControl == null) {
                return;
            }
            this.scene.Context.MakeCurrent();
            this.scene.SetupViewport(this.hScrollBar.Value, this.vScrollBar.Value);
        }

        /// <summary>
        /// Opens the menu at a point of the sheet.
        /// </summary>
        private void ShowMenu(ContextMenuStrip menu, int x, int y)
        {
            this.menuPoint = new Point(x, y);
            menu.Show(this.glControl, new Point(x - this.hScrollBar.Value, y - this.vScrollBar.Value));
        }
    }
}
