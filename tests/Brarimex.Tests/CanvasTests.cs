/*
 * Drives the started editor's canvas with synthetic mouse and key events and checks the design,
 * selection and undo stack that result. Start walks the main window's control tree to the draw
 * form; Mouse invokes Control's protected On* handlers by reflection on the GL control, and Drag
 * and Click compose those calls. Each test makes a MainForm_P, places components by full class
 * name at sheet coordinates, acts on the canvas, then asserts on the shared context's managers and
 * on the undo stack's operation count.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarimex.Editor.UserForm.DrawForm;
using Brarimex.Editor.UserForm.MainForm;
using Xunit;
using static Brarimex.Tests.StartedEditor;

namespace Brarimex.Tests
{
    /// <summary>
    /// The canvas as the start joins it: mouse and key events on the docked draw form go through its
    /// presenter into the canvas's state chart, and change the design (needs a display: xvfb-run).
    /// Sheet and canvas coordinates agree, as nothing is scrolled.
    /// </summary>
    public class CanvasTests
    {
        /// <summary>
        /// Full type names that Place creates components from.
        /// </summary>
        private const string RandomClass = "Brarimex.Component.Math.DsRandom";
        private const string ClipboardOutputClass = "Brarimex.Design.Component.ClipboardOutput.DsClipboardOutput";
        private const string CsvWriterClass = "Brarimex.Component.Csv.DsCsvWriter";

        /// <summary>
        /// Starts the editor and returns the canvas its main window docks.
        /// </summary>
        private static DrawForm_V Start(MainForm_P presenter)
        {
            // Qualified because this class's own Start hides the statically imported one.
            return Find(StartedEditor.Start(presenter));
        }

        private static DrawForm_V Find(Control control)
        {
            // Depth-first: the control itself if it is a DrawForm_V, else the first match among
            // its children in order; null when the tree holds none.
            return control as DrawForm_V ?? control.Controls.Cast<Control>().Select(Find).FirstOrDefault(x => x != null);
        }

        /// <summary>
        /// Raises a mouse event (OnMouseDown, OnMouseMove, OnMouseUp) on the canvas's GL control.
        /// </summary>
        private static void Mouse(DrawForm_V canvas, string name, MouseButtons button, int x, int y)
        {
            // Calling the protected handler raises the event as the platform would, with no real
            // input; clicks is 1 and wheel delta 0.
            typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(canvas.GlControl, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        private static void Drag(DrawForm_V canvas, int x0, int y0, int x1, int y1)
        {
            Mouse(canvas, "OnMouseDown", MouseButtons.Left, x0, y0);
            // A midpoint move lies between press and end, e.g. Drag(172, 120, 330, 120) passes
            // (251, 120), so the state chart sees more than one move.
            Mouse(canvas, "OnMouseMove", MouseButtons.Left, (x0 + x1) / 2, (y0 + y1) / 2);
            Mouse(canvas, "OnMouseMove", MouseButtons.Left, x1, y1);
            Mouse(canvas, "OnMouseUp", MouseButtons.Left, x1, y1);
        }

        private static void Click(DrawForm_V canvas, int x, int y)
        {
            // No move between press and release, so it reads as a click and not a drag.
            Mouse(canvas, "OnMouseDown", MouseButtons.Left, x, y);
            Mouse(canvas, "OnMouseUp", MouseButtons.Left, x, y);
        }

        [Fact]
        public void DraggingFromAnOutputPortToAComponentWiresThemAsOneUndoStepAndOnlyOnce()
        {
            using (var presenter = new MainForm_P()) {
                var canvas = Start(presenter);
                var random = Place(RandomClass, 96, 96);
                var output = Place(ClipboardOutputClass, 300, 96);
                // Counted before the drag, so one undo step shows as exactly one more.
                int sets = UndoStack.OperationList.Count();

                // From the output port (its right edge at 168, 120) into the output component.
                Drag(canvas, 172, 120, 330, 120);

                // The wire is read from the receiving side; its OutputPort must be random's port
                // 0.
                var connection = output.InputPortCollection.GetPort(0).DataConnection;
                Assert.Same(random.OutputPortCollection.GetPort(0), connection.OutputPort);
                Assert.Equal(sets + 1, UndoStack.OperationList.Count());

                // A wired output port starts no second wire: the press takes the wire over it.
                Drag(canvas, 172, 120, 330, 200);
                // Single on both collections shows the second drag added no wire and left the
                // existing one selected.
                Assert.Same(connection, Context.DataConnectionManager.DataConnectionCollection.Single());
                Assert.Same(connection, Context.CanvasManager.ActiveDataConnectionCollection.Single());
            }
        }

        [Fact]
        public void APressTakesTheComponentBeforeTheWireAndTheWireBeforeTheSheet()
        {
            using (var presenter = new MainForm_P()) {
                var canvas = Start(presenter);
                var random = Place(RandomClass, 96, 96);
                var output = Place(ClipboardOutputClass, 300, 96);
                var dataConnectionManager = Context.DataConnectionManager;
                // Wired through the manager directly, with its own undo step, rather than by
                // mouse.
                dataConnectionManager.AddDataConnectionAndPushUndoStack(
                    dataConnectionManager.Connect(random.OutputPortCollection.GetPort(0), output.InputPortCollection.GetPort(0)));
                // Lies over the wire, which runs along y 120 from x 174 to 300.
                var cover = Place(RandomClass, 192, 96);
                // Both collections are held and read after each click.
                var activeComponents = Context.CanvasManager.ActiveComponentCollection;
                var activeDataConnections = Context.CanvasManager.ActiveDataConnectionCollection;

                // (230, 120) lies both on cover and on the wire; the component wins.
                Click(canvas, 230, 120);
                Assert.Same(cover, activeComponents.Single());
                Assert.Empty(activeDataConnections);

                // Cover spans x 192 to 264 (72 wide, as random's port edge at 168 = 96 + 72
                // shows), so (282, 120) hits only the wire.
                Click(canvas, 282, 120);
                Assert.Empty(activeComponents);
                Assert.Single(activeDataConnections);

                // A press on empty sheet clears the selection.
                Click(canvas, 500, 500);
                Assert.Empty(activeDataConnections);
            }
        }

        [Fact]
        public void TheRubberBandSelectsWhatItHoldsAndDeleteRemovesItAsOneUndoStep()
        {
            using (var presenter = new MainForm_P()) {
                var canvas = Start(presenter);
                var random = Place(RandomClass, 96, 96);
                var output = Place(ClipboardOutputClass, 300, 96);
                var outside = Place(RandomClass, 96, 300);
                var dataConnectionManager = Context.DataConnectionManager;
                dataConnectionManager.AddDataConnectionAndPushUndoStack(
                    dataConnectionManager.Connect(random.OutputPortCollection.GetPort(0), output.InputPortCollection.GetPort(0)));
                UndoStack.Flush();
                // Taken after Flush, so only the delete is measured.
                int sets = UndoStack.OperationList.Count();

                // The band from (60, 60) to (420, 200) holds random (96..168, 96..144) and output
                // (300..372) but not the component at y 300.
                Drag(canvas, 60, 60, 420, 200);
                Assert.Equal(new[] { random, output }, Context.CanvasManager.ActiveComponentCollection);
                // The wire between the two held components is selected with them.
                Assert.Single(Context.CanvasManager.ActiveDataConnectionCollection);

                // The key goes to the draw form itself, not to the GL control.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(canvas, new object[] { new KeyEventArgs(Keys.Delete) });

                // The collection also holds the root system entry, filtered out here.
                Assert.Equal(new[] { outside }, Context.ComponentManager.ComponentCollection.Where(x => !x.IsRootSystem));
                Assert.Empty(dataConnectionManager.DataConnectionCollection);
                // Components and wire go together as one step.
                Assert.Equal(sets + 1, UndoStack.OperationList.Count());
            }
        }

        /// <summary>
        /// A CSV writer's dialog that drops its wired last column drops the wire with the port, as
        /// one undo step that Undo and Redo take back and do again.
        /// </summary>
        [Fact]
        public void ADialogThatRemovesAWiredPortRemovesItsWireAsOneUndoStep()
        {
            using (var presenter = new MainForm_P()) {
                // The view is kept for its menu items; Find gives its canvas.
                var view = StartedEditor.Start(presenter);
                var canvas = Find(view);
                var random = Place(RandomClass, 96, 96);
                var writer = Place(CsvWriterClass, 300, 96);
                // Double-clicks inside the writer at (310, 110) to open its dialog, sets
                // columnLengthUpDown and expects no refusal text.
                Action<int> columns = count => Assert.Null(TestJob.EditInDialog(
                    () => Mouse(canvas, "OnMouseDoubleClick", MouseButtons.Left, 310, 110),
                    form => TestJob.Find<NumericUpDown>(form, "columnLengthUpDown").Value = count));
                // With 2 columns the writer has input ports 0 to 2; the wire goes to port 2, the
                // last column's.
                columns(2);
                var dataConnectionManager = Context.DataConnectionManager;
                dataConnectionManager.AddDataConnectionAndPushUndoStack(
                    dataConnectionManager.Connect(random.OutputPortCollection.GetPort(0), writer.InputPortCollection.GetPort(2)));
                UndoStack.Flush();

                // One column leaves 2 ports, so port 2 and its wire go.
                columns(1);

                Assert.Equal(2, writer.InputPortCollection.Count);
                Assert.Empty(dataConnectionManager.DataConnectionCollection);
                Assert.Null(random.OutputPortCollection.GetPort(0).DataConnection);

                // Undo through the menu brings back the third port with the same wire.
                Item(view, "editUndoMenuItem").PerformClick();
                Assert.Same(random.OutputPortCollection.GetPort(0), writer.InputPortCollection.GetPort(2).DataConnection.OutputPort);
                Assert.Single(dataConnectionManager.DataConnectionCollection);

                // Redo drops the port and wire again.
                Item(view, "editRedoMenuItem").PerformClick();
                Assert.Equal(2, writer.InputPortCollection.Count);
                Assert.Empty(dataConnectionManager.DataConnectionCollection);
                Assert.Null(random.OutputPortCollection.GetPort(0).DataConnection);
            }
        }

        [Fact]
        public void MovingASelectedComponentIsOneUndoStep()
        {
            using (var presenter = new MainForm_P()) {
                var canvas = Start(presenter);
                var random = Place(RandomClass, 96, 96);
                // Selects it first, so the drag below moves it.
                Click(canvas, 110, 110);
                int sets = UndoStack.OperationList.Count();

                // A 60-pixel drag to the right: 96 + 60 = 156.
                Drag(canvas, 110, 110, 170, 110);

                Assert.Equal(156, random.X);
                Assert.Equal(sets + 1, UndoStack.OperationList.Count());
                // The last operation is popped and undone; the check looks the component up by
                // Guid in the collection rather than through the held reference.
                UndoStack.Pop().Undo();
                Assert.Equal(96, Context.ComponentManager.ComponentCollection.FindByGuid(random.ComponentGuid).X);
            }
        }

        [Fact]
        public void DraggingTheCornerOfALoneSelectedComponentResizesItOnTheGridWithinTheSheet()
        {
            using (var presenter = new MainForm_P()) {
                var canvas = Start(presenter);
                // Placed near the sheet's right side, so widening hits its edge.
                var random = Place(RandomClass, 2256, 96);
                Click(canvas, 2280, 110);

                // From the bottom-right grid cell (2316..2328, 132..144).
                Mouse(canvas, "OnMouseDown", MouseButtons.Left, 2320, 140);
                // Rounding to the 12-pixel grid: y 181 gives a bottom of 180, height 180 - 96 =
                // 84; width keeps 72.
                Mouse(canvas, "OnMouseMove", MouseButtons.Left, 2320, 181);
                Assert.Equal(72, random.Width);
                Assert.Equal(84, random.Height);

                // x 2500 is past the sheet edge the test expects at 2388, so the width stops at
                // 132; y 130 rounds to 132, height 36.
                Mouse(canvas, "OnMouseMove", MouseButtons.Left, 2500, 130);
                Assert.Equal(2388 - 2256, random.Width);
                Assert.Equal(36, random.Height);
            }
        }

        [Fact]
        public void TheRenameDialogTakesOnlyANewNonEmptyNameThatNoSiblingHolds()
        {
            using (var presenter = new MainForm_P()) {
                Start(presenter);
                var random = Place(RandomClass, 96, 96);
                var sibling = Place(RandomClass, 300, 96);
                // The presenter works on random and drives the dialog it is given as View.
                using (var rename = new DefinitionNamePresenter(random))
                using (var dialog = new DefinitionNameDialog()) {
                    rename.View = dialog;
                    dialog.Show();
                    var ok = (Control)dialog.AcceptButton;

                    // OK stays off for the current name, an empty one and a sibling's.
                    dialog.DefinitionName = random.Data.DefinitionName;
                    Assert.False(ok.Enabled);
                    dialog.DefinitionName = "";
                    Assert.False(ok.Enabled);
                    dialog.DefinitionName = sibling.Data.DefinitionName;
                    Assert.False(ok.Enabled);
                    dialog.DefinitionName = "Renamed";
                    Assert.True(ok.Enabled);

                    ((IButtonControl)ok).PerformClick();
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                    Assert.Equal("Renamed", rename.DefinitionName);
                }
            }
        }
    }
}
