// Stand-in for a DockPanelSuite theme package (none is served for DockPanelSuite 3.1.1, whose own default
// theme is internal): a plain theme that sets every factory DockPanel checks. Pane strips, captions,
// auto-hide tabs and dock indicators are drawn as flat boxes with system colours and text.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Brarimex.DockPanelTheme
{
    /// <summary>
    /// Gives a DockPanel a working theme by filling each factory slot the constructor sets with a
    /// new Factory, which builds flat pieces drawn with system colours and text, or hands back the
    /// library's own base pieces. Tab widths come from TabLength, which measures each tab's text
    /// and adds 16 pixels. Drag indicators are drawn by DrawIndicator on 24-pixel boxes. Unlike the
    /// theme packages published for DockPanelSuite, this theme carries no colour palette or images,
    /// and its captions have no buttons.
    /// </summary>
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            this.Extender.DockPaneStripFactory = new Factory();
            this.Extender.DockPaneCaptionFactory = new Factory();
            this.Extender.AutoHideStripFactory = new Factory();
            this.Extender.AutoHideWindowFactory = new Factory();
            this.Extender.DockPaneSplitterControlFactory = new Factory();
            this.Extender.WindowSplitterControlFactory = new Factory();
            this.Extender.DockWindowFactory = new Factory();
            this.Extender.DockIndicatorFactory = new Factory();
            this.Extender.DockOutlineFactory = new Factory();
            this.Extender.PaneIndicatorFactory = new Factory();
            this.Extender.PanelIndicatorFactory = new Factory();
        }

        /// <summary>
        /// The plain pieces where this theme draws its own, DockPanelSuite's public base pieces elsewhere.
        /// </summary>
        private sealed class Factory :
            DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory,
            DockPanelExtender.IDockWindowFactory, DockPanelExtender.IDockIndicatorFactory,
            DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new PlainDockPaneStrip(pane); }
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new PlainDockPaneCaption(pane); }
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new PlainAutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new DockPanel.AutoHideWindowControl(panel); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new SplitterBase(); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new PlainDockWindow(dockPanel, dockState); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler) { return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler); }
            public DockOutlineBase CreateDockOutline() { return new PlainDockOutline(); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new PlainPaneIndicator(); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new PlainPanelIndicator(style); }
        }

        /// <summary>
        /// DockWindow as it is; its constructor is open to subclasses only.
        /// </summary>
        private sealed class PlainDockWindow : DockWindow
        {
            public PlainDockWindow(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState)
            {
            }
        }

        private static int TextHeight(Control control)
        {
            return TextRenderer.MeasureText("X", control.Font).Height;
        }

        private static int TabLength(Control control, IDockContent content)
        {
            return TextRenderer.MeasureText(content.DockHandler.TabText ?? "", control.Font).Width + 16;
        }

        /// <summary>
        /// A row of tabs, one per content; the active one is drawn light. A tool window with one content
        /// shows no tabs, as its caption names it.
        /// </summary>
        private sealed class PlainDockPaneStrip : DockPaneStripBase
        {
            public PlainDockPaneStrip(DockPane pane) : base(pane)
            {
                this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override int MeasureHeight()
            {
                if (this.Appearance == DockPane.AppearanceStyle.ToolWindow && this.Tabs.Count <= 1) {
                    return 0;
                }
                return TextHeight(this) + 8;
            }

            private Rectangle TabRectangle(int index)
            {
                int x = 0;
                for (int i = 0; i < index; i++) {
                    x += TabLength(this, this.Tabs[i].Content);
                }
                return new Rectangle(x, 0, TabLength(this, this.Tabs[index].Content), this.Height - 1);
            }

            /// <summary>
            /// Tabs wider than the strip are cut off at its edge, whereas the pane strips of
            /// DockPanelSuite's published themes keep hidden tabs reachable through scrolling or a
            /// list of the open tabs.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content)
            {
                // Every tab has its place in the row, so showing one only takes a repaint.
                this.Invalidate();
            }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < this.Tabs.Count; i++) {
                    if (this.TabRectangle(i).Contains(point)) {
                        return i;
                    }
                }
                return -1;
            }

            /// <summary>
            /// The tab at the index, or the whole strip for an index past the tabs, in screen coordinates.
            /// </summary>
            public override GraphicsPath GetOutline(int index)
            {
                var path = new GraphicsPath();
                var rectangle = index >= 0 && index < this.Tabs.Count ? this.TabRectangle(index) : this.ClientRectangle;
                path.AddRectangle(this.RectangleToScreen(rectangle));
                return path;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                return this.TabRectangle(this.Tabs.IndexOf(tab));
            }

            protected override void OnRefreshChanges()
            {
                this.Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.Control);
                for (int i = 0; i < this.Tabs.Count; i++) {
                    var content = this.Tabs[i].Content;
                    var rectangle = this.TabRectangle(i);
                    bool active = content == this.DockPane.ActiveContent;
                    e.Graphics.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.ControlLight, rectangle);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, rectangle);
                    TextRenderer.DrawText(e.Graphics, content.DockHandler.TabText, this.Font, rectangle, SystemColors.ControlText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }
        }

        /// <summary>
        /// A bar with the pane's caption text, in the active caption colour while the pane is active.
        /// </summary>
        private sealed class PlainDockPaneCaption : DockPaneCaptionBase
        {
            public PlainDockPaneCaption(DockPane pane) : base(pane)
            {
                this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override int MeasureHeight()
            {
                return TextHeight(this) + 6;
            }

            protected override void OnRefreshChanges()
            {
                this.Invalidate();
            }

            /// <summary>
            /// No close, auto-hide or options button is drawn or hit-tested here. The captions of
            /// DockPanelSuite's own themes have these buttons, so this caption gives no way to
            /// close or auto-hide its pane.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                bool active = this.DockPane.IsActivated;
                e.Graphics.FillRectangle(active ? SystemBrushes.ActiveCaption : SystemBrushes.InactiveCaption, this.ClientRectangle);
                var textRectangle = new Rectangle(4, 0, this.Width - 8, this.Height);
                TextRenderer.DrawText(e.Graphics, this.DockPane.CaptionText, this.Font, textRectangle,
                    active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        /// <summary>
        /// The tabs of auto-hidden panes along the panel's edges; the left and right ones run downwards.
        /// </summary>
        private sealed class PlainAutoHideStrip : AutoHideStripBase
        {
            public PlainAutoHideStrip(DockPanel panel) : base(panel)
            {
                this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override int MeasureHeight()
            {
                return TextHeight(this) + 8;
            }

            private IEnumerable<KeyValuePair<Tab, Rectangle>> TabRectangles()
            {
                var sides = new[] {
                    new KeyValuePair<DockState, PaneCollection>(DockState.DockLeftAutoHide, this.PanesLeft),
                    new KeyValuePair<DockState, PaneCollection>(DockState.DockRightAutoHide, this.PanesRight),
                    new KeyValuePair<DockState, PaneCollection>(DockState.DockTopAutoHide, this.PanesTop),
                    new KeyValuePair<DockState, PaneCollection>(DockState.DockBottomAutoHide, this.PanesBottom),
                };
                foreach (var side in sides) {
                    var strip = this.GetTabStripRectangle(side.Key);
                    bool vertical = side.Key == DockState.DockLeftAutoHide || side.Key == DockState.DockRightAutoHide;
                    int position = vertical ? strip.Top : strip.Left;
                    foreach (Pane pane in side.Value) {
                        foreach (Tab tab in pane.AutoHideTabs) {
                            int length = TabLength(this, tab.Content);
                            yield return new KeyValuePair<Tab, Rectangle>(tab, vertical
                                ? new Rectangle(strip.Left, position, strip.Width - 1, length)
                                : new Rectangle(position, strip.Top, length, strip.Height - 1));
                            position += length;
                        }
                    }
                }
            }

            /// <summary>
            /// The strip spans the whole panel and shows only its edges through its Region. Mono does not clip
            /// a child window to its Region, so the strip is kept behind the dock windows, which leave those
            /// edges free.
            /// </summary>
            protected override void OnRefreshChanges()
            {
                if (this.Parent != null && this.Parent.Controls.GetChildIndex(this) != this.Parent.Controls.Count - 1) {
                    this.SendToBack();
                }
                this.Invalidate();
            }

            protected override IDockContent HitTest(Point point)
            {
                foreach (var tab in this.TabRectangles()) {
                    if (tab.Value.Contains(point)) {
                        return tab.Key.Content;
                    }
                }
                return null;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                foreach (var other in this.TabRectangles()) {
                    if (other.Key == tab) {
                        return other.Value;
                    }
                }
                return Rectangle.Empty;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.Control);
                foreach (var tab in this.TabRectangles()) {
                    e.Graphics.FillRectangle(SystemBrushes.ControlLight, tab.Value);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, tab.Value);
                    var text = tab.Key.Content.DockHandler.TabText;
                    if (tab.Value.Height > tab.Value.Width) {
                        // Text down the tab, drawn across a turned graphics.
                        var state = e.Graphics.Save();
                        e.Graphics.TranslateTransform(tab.Value.Right, tab.Value.Top);
                        e.Graphics.RotateTransform(90);
                        TextRenderer.DrawText(e.Graphics, text, this.Font, new Rectangle(0, 0, tab.Value.Height, tab.Value.Width), SystemColors.ControlText,
                            TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                        e.Graphics.Restore(state);
                    } else {
                        TextRenderer.DrawText(e.Graphics, text, this.Font, tab.Value, SystemColors.ControlText,
                            TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    }
                }
            }
        }

        /// <summary>
        /// Shows where a dragged window would land as a half-transparent box over that place.
        /// </summary>
        private sealed class PlainDockOutline : DockOutlineBase
        {
            private OutlineForm form;

            private sealed class OutlineForm : Form
            {
                public OutlineForm()
                {
                    this.FormBorderStyle = FormBorderStyle.None;
                    this.ShowInTaskbar = false;
                    this.TopMost = true;
                    this.StartPosition = FormStartPosition.Manual;
                    this.BackColor = SystemColors.Highlight;
                    this.Opacity = 0.5;
                }

                protected override bool ShowWithoutActivation
                {
                    get { return true; }
                }
            }

            private static Rectangle Part(Rectangle whole, DockStyle dock, int divisor)
            {
                switch (dock) {
                    case DockStyle.Left:
                        return new Rectangle(whole.Left, whole.Top, whole.Width / divisor, whole.Height);
                    case DockStyle.Right:
                        return new Rectangle(whole.Right - whole.Width / divisor, whole.Top, whole.Width / divisor, whole.Height);
                    case DockStyle.Top:
                        return new Rectangle(whole.Left, whole.Top, whole.Width, whole.Height / divisor);
                    case DockStyle.Bottom:
                        return new Rectangle(whole.Left, whole.Bottom - whole.Height / divisor, whole.Width, whole.Height / divisor);
                    default:
                        return whole;
                }
            }

            private Rectangle Target()
            {
                var pane = this.DockTo as DockPane;
                if (pane != null) {
                    return Part(pane.RectangleToScreen(pane.ClientRectangle), this.Dock, 2);
                }
                var panel = this.DockTo as DockPanel;
                if (panel != null) {
                    return Part(panel.RectangleToScreen(panel.ClientRectangle), this.Dock, 4);
                }
                return this.FloatWindowBounds;
            }

            protected override void OnShow()
            {
                if (this.form == null) {
                    this.form = new OutlineForm();
                }
                this.form.Bounds = this.Target();
                if (!this.form.Visible) {
                    this.form.Show();
                }
            }

            protected override void OnClose()
            {
                if (this.form != null) {
                    this.form.Dispose();
                    this.form = null;
                }
            }
        }

        private const int IndicatorSide = 24;

        /// <summary>
        /// One indicator box: a frame with the docking side marked, filled while the pointer is over it.
        /// </summary>
        private static void DrawIndicator(Graphics graphics, Rectangle box, DockStyle dock, bool hot)
        {
            graphics.FillRectangle(hot ? SystemBrushes.Highlight : SystemBrushes.Window, box);
            graphics.DrawRectangle(SystemPens.ControlDarkDark, box.X, box.Y, box.Width - 1, box.Height - 1);
            var inner = Rectangle.Inflate(box, -5, -5);
            int third = inner.Width / 3;
            switch (dock) {
                case DockStyle.Left: inner.Width = third; break;
                case DockStyle.Right: inner.X = inner.Right - third; inner.Width = third; break;
                case DockStyle.Top: inner.Height = third; break;
                case DockStyle.Bottom: inner.Y = inner.Bottom - third; inner.Height = third; break;
            }
            graphics.FillRectangle(hot ? SystemBrushes.HighlightText : SystemBrushes.ControlDark, inner);
        }

        /// <summary>
        /// The indicator at one edge of the panel.
        /// </summary>
        private sealed class PlainPanelIndicator : Control, DockPanel.IPanelIndicator
        {
            private readonly DockStyle dock;
            private DockStyle status = DockStyle.None;

            public PlainPanelIndicator(DockStyle dock)
            {
                this.dock = dock;
                this.Size = new Size(IndicatorSide, IndicatorSide);
            }

            public DockStyle Status
            {
                get { return this.status; }
                set { this.status = value; this.Invalidate(); }
            }

            public DockStyle HitTest(Point point)
            {
                return this.Visible && this.ClientRectangle.Contains(this.PointToClient(point)) ? this.dock : DockStyle.None;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                DrawIndicator(e.Graphics, this.ClientRectangle, this.dock, this.status == this.dock);
            }
        }

        /// <summary>
        /// The cross over a pane: left, right, top and bottom boxes around a fill box.
        /// </summary>
        private sealed class PlainPaneIndicator : Control, DockPanel.IPaneIndicator
        {
            private static readonly KeyValuePair<DockStyle, Rectangle>[] Boxes = {
                new KeyValuePair<DockStyle, Rectangle>(DockStyle.Top, new Rectangle(IndicatorSide, 0, IndicatorSide, IndicatorSide)),
                new KeyValuePair<DockStyle, Rectangle>(DockStyle.Left, new Rectangle(0, IndicatorSide, IndicatorSide, IndicatorSide)),
                new KeyValuePair<DockStyle, Rectangle>(DockStyle.Fill, new Rectangle(IndicatorSide, IndicatorSide, IndicatorSide, IndicatorSide)),
                new KeyValuePair<DockStyle, Rectangle>(DockStyle.Right, new Rectangle(2 * IndicatorSide, IndicatorSide, IndicatorSide, IndicatorSide)),
                new KeyValuePair<DockStyle, Rectangle>(DockStyle.Bottom, new Rectangle(IndicatorSide, 2 * IndicatorSide, IndicatorSide, IndicatorSide)),
            };

            private DockStyle status = DockStyle.None;

            public PlainPaneIndicator()
            {
                this.Size = new Size(3 * IndicatorSide, 3 * IndicatorSide);
                this.Region = new Region(this.DisplayingGraphicsPath);
            }

            public GraphicsPath DisplayingGraphicsPath
            {
                get
                {
                    var path = new GraphicsPath();
                    foreach (var box in Boxes) {
                        path.AddRectangle(box.Value);
                    }
                    return path;
                }
            }

            public DockStyle Status
            {
                get { return this.status; }
                set { this.status = value; this.Invalidate(); }
            }

            public DockStyle HitTest(Point point)
            {
                if (!this.Visible) {
                    return DockStyle.None;
                }
                var client = this.PointToClient(point);
                foreach (var box in Boxes) {
                    if (box.Value.Contains(client)) {
                        return box.Key;
                    }
                }
                return DockStyle.None;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                foreach (var box in Boxes) {
                    DrawIndicator(e.Graphics, box.Value, box.Key, this.status == box.Key);
                }
            }
        }
    }
}
