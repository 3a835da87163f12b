/*
 * Tests the editor's File and Edit menus through a real MainForm_P and its view. Each test starts
 * its own presenter in a using block with StartedEditor's Start and places components with Place.
 * The shared managers are reached through the process-wide Context. Helpers build a two-component
 * design with one data wire and one sequence wire, flatten the whole design to sorted XML strings
 * for comparison across a save and reopen, and read a component's type-label width by reflection.
 * After undo pushes, the tests call UndoStack.Flush before the next action is checked.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarimex.Design.Component.Base;
using Brarimex.Design.GraphicsEx;
using Brarimex.Editor.UserForm.MainForm;
using Xunit;
using static Brarimex.Tests.StartedEditor;

// Windows Forms under Mono draws text through libgdiplus, which crashes when windows of two test
// classes are drawn on two threads at once; and the editor's contexts are process-wide. So the test
// classes run one after another.

namespace Brarimex.Tests
{
    /// <summary>
    /// The File and Edit menus through the main window's presenter and the managers, as the start
    /// joins them (needs a display: xvfb-run).
    /// </summary>
    public class EditorFileEditTests
    {
        /// <summary>
        /// Full type names, used both to create components by name and to find them again through
        /// GetType().FullName.
        /// </summary>
        private const string RandomClass = "Brarimex.Component.Math.DsRandom";
        private const string ClipboardOutputClass = "Brarimex.Design.Component.ClipboardOutput.DsClipboardOutput";
        private const string LoopSubSystemClass = "Brarimex.Design.Component.LoopSubSystem.DsLoopSubSystem";

        /// <summary>
        /// A random source wired to a clipboard output, by a data and a sequence connection.
        /// </summary>
        private static void PlaceTwoConnectedComponents()
        {
            var random = Place(RandomClass, 96, 96);
            var output = Place(ClipboardOutputClass, 300, 96);
            var dataConnectionManager = Context.DataConnectionManager;
            // Connect only builds the connection. AddDataConnectionAndPushUndoStack adds it to the
            // design and records an undo step.
            dataConnectionManager.AddDataConnectionAndPushUndoStack(
                dataConnectionManager.Connect(random.OutputPortCollection.GetPort(0), output.InputPortCollection.GetPort(0)));
            var seqConnectionManager = Context.SeqConnectionManager;
            // The sequence wire runs from the output's To port to the random source's From port.
            // This is the same direction that numbers the random source after the clipboard output
            // in the design-model tests.
            seqConnectionManager.AddSeqConnectionAndPushUndoStack(
                seqConnectionManager.Connect(output.Data.ToPortCollection.GetPort(0), random.Data.FromPortCollection.GetPort(0)));
            UndoStack.Flush();
        }

        /// <summary>
        /// The design as text: each component's XML (with its ports and their connections' GUIDs)
        /// and each connection's.
        /// </summary>
        private static string[] Design()
        {
            // Every component, including the root system, plus every data and sequence connection
            // is turned into its XML string. The strings are sorted so that equality does not
            // depend on collection order. Because component XML carries port and connection GUIDs,
            // equal arrays also mean the GUIDs were kept.
            return Context.ComponentManager.ComponentCollection.Select(x => x.GetXElement().ToString())
                .Concat(Context.DataConnectionManager.DataConnectionCollection.Select(x => x.GetXElement().ToString()))
                .Concat(Context.SeqConnectionManager.SeqConnectionCollection.Select(x => x.GetXElement().ToString()))
                .OrderBy(x => x).ToArray();
        }

        /// <summary>
        /// The width of the text drawn inside the component's box; 0 when it shows none.
        /// </summary>
        private static int TypeTextWidth(DsComponentImpl com)
        {
            // Reflection reads the non-public DisplayPart property and its mTypeLabel field.
            // Renaming either one makes this helper throw. A null label counts as no text and
            // gives 0.
            var displayPart = typeof(DsComponentImpl).GetProperty("DisplayPart", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(com);
            var label = (DsTextureTextObject)displayPart.GetType().GetField("mTypeLabel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(displayPart);
            return label == null ? 0 : label.ImageWidth;
        }

        [Fact]
        public void SavedProjectOpensInAFreshStartWithTheSameComponentsPortsAndConnections()
        {
            var filePath = Path.GetTempFileName();
            string[] saved;
            int loopTextWidth;
            using (var presenter = new MainForm_P()) {
                var view = Start(presenter);
                PlaceTwoConnectedComponents();
                // The loop subsystem's label width is recorded before saving. The reopened project
                // must rebuild the label at the same width, and that width must not be 0.
                loopTextWidth = TypeTextWidth(Place(LoopSubSystemClass, 96, 300));
                Assert.NotEqual(0, loopTextWidth);
                // Placing components enables Save. A successful save disables it again and puts
                // the file name, followed by " - ", at the start of the window title.
                Assert.True(Item(view, "fileSaveMenuItem").Enabled);

                Assert.True(presenter.SaveProject(filePath));

                Assert.False(Item(view, "fileSaveMenuItem").Enabled);
                Assert.StartsWith(Path.GetFileName(filePath) + " - ", view.Text);
                saved = Design();
                view.Close();
            }
            // A second presenter opens the file in a fresh start, so nothing can be carried over
            // from the first window except the saved file.
            using (var presenter = new MainForm_P()) {
                Start(presenter);

                presenter.OpenProject(filePath);

                Assert.Equal(saved, Design());
                var components = Context.ComponentManager.ComponentCollection;
                var random = components.Single(x => x.GetType().FullName == RandomClass);
                var output = components.Single(x => x.GetType().FullName == ClipboardOutputClass);
                // Assert.Same proves the reopened wires point at the live port objects of the
                // reopened components, not at copies.
                Assert.Same(random.OutputPortCollection.GetPort(0), output.InputPortCollection.GetPort(0).DataConnection.OutputPort);
                Assert.Same(random.Data.FromPortCollection.GetPort(0), output.Data.ToPortCollection.GetPort(0).SeqConnection.FromPort);
                // The opened project shows the system that holds the components as the active one.
                Assert.Same(random.Data.ParentComponent.Component, Context.CanvasManager.ActiveSystemComponent);
                Assert.Equal(loopTextWidth, TypeTextWidth(components.Single(x => x.GetType().FullName == LoopSubSystemClass)));
            }
            File.Delete(filePath);
        }

        [Fact]
        public void NewProjectDropsTheOldOneWithItsUndoAndRedo()
        {
            using (var presenter = new MainForm_P()) {
                var view = Start(presenter);
                PlaceTwoConnectedComponents();
                // One undo leaves both an undo entry and a redo entry. A new project must clear
                // both, as the last two assertions check.
                Item(view, "editUndoMenuItem").PerformClick();

                Item(view, "fileNewProjectMenuItem").PerformClick();

                // Single throws unless the root system is the only component left.
                var job = Context.ComponentManager.ComponentCollection.Single();
                Assert.True(job.IsRootSystem);
                Assert.Same(job, Context.CanvasManager.ActiveSystemComponent);
                Assert.Empty(Context.DataConnectionManager.DataConnectionCollection);
                Assert.False(Item(view, "editUndoMenuItem").Enabled);
                Assert.False(Item(view, "editRedoMenuItem").Enabled);
            }
        }

        [Fact]
        public void UndoAndRedoTakeBackAndRedoAComponentsCreation()
        {
            using (var presenter = new MainForm_P()) {
                var view = Start(presenter);
                var undo = Item(view, "editUndoMenuItem");
                var redo = Item(view, "editRedoMenuItem");
                // Placing a component pushes an undo step, so Undo becomes enabled, and Redo stays
                // disabled until something is undone.
                var guid = Place(RandomClass, 96, 96).ComponentGuid;
                Assert.True(undo.Enabled);
                Assert.False(redo.Enabled);

                undo.PerformClick();

                Assert.Null(Context.ComponentManager.ComponentCollection.FindByGuid(guid));
                Assert.False(undo.Enabled);
                Assert.True(redo.Enabled);

                redo.PerformClick();

                var com = Context.ComponentManager.ComponentCollection.FindByGuid(guid);
                // Redo must put the component back under the active system's data, not only back
                // in the collection.
                Assert.Same(Context.CanvasManager.ActiveSystemComponent.Data, com.Data.ParentComponent);
                Assert.True(undo.Enabled);
                Assert.False(redo.Enabled);
            }
        }

        /// <summary>
        /// Two inputs (or outputs) of a subsystem, the first one's port of the subsystem wired; deleting
        /// it drops that wire and numbers the other on; after undo the restored one and its port stand
        /// last, and deleting the other leaves its number and its wire.
        /// </summary>
        [Theory]
        [InlineData("Brarimex.Design.Component.Input.DsInput")]
        [InlineData("Brarimex.Design.Component.Output.DsOutput")]
        public void DeletingAnInputOrOutputDropsTheWireOfItsPortAndNumbersTheOthersOn(string className)
        {
            using (var presenter = new MainForm_P()) {
                var view = Start(presenter);
                var manager = Context.ComponentManager;
                var system = Place("Brarimex.Design.Component.LoopSubSystem.DsLoopSubSystem", 96, 96);
                // Creates an Input or Output component inside the subsystem, pushes its undo step
                // and flushes. Each call adds one port to the subsystem.
                Func<DsComponentImpl> inside = () => {
                    var com = manager.CreateComponent(className, 0, 0, manager.GetComponentName(className), system);
                    manager.AddComponentAndPushUndoStack(com);
                    UndoStack.Flush();
                    return com;
                };
                // PortNumber is read by reflection because the component type is only known by its
                // name.
                Func<DsComponentImpl, int> number = com => (int)com.GetType().GetProperty("PortNumber").GetValue(com);
                var first = inside();
                var second = inside();
                // Two Input components inside give the subsystem two input ports, so a count of 2
                // marks the DsInput case. It also picks a source or a sink to wire to the outside.
                var isInput = system.InputPortCollection.Count == 2;
                var other = Place(isInput ? RandomClass : ClipboardOutputClass, 300, 96);
                var connections = Context.DataConnectionManager;
                // The wire goes to the subsystem's port 0, which belongs to first.
                connections.AddDataConnectionAndPushUndoStack(isInput
                    ? connections.Connect(other.OutputPortCollection.GetPort(0), system.InputPortCollection.GetPort(0))
                    : connections.Connect(system.OutputPortCollection.GetPort(0), other.InputPortCollection.GetPort(0)));
                UndoStack.Flush();

                // Trace: first has number 1 and second has 2. Deleting first drops the wire on its
                // port and renumbers second to 1.
                manager.RemoveComponentAndPushUndoStack(first);
                UndoStack.Flush();

                Assert.Equal(1, number(second));
                Assert.Empty(connections.DataConnectionCollection);
                Assert.Null(isInput ? (object)other.OutputPortCollection.GetPort(0).DataConnection : other.InputPortCollection.GetPort(0).DataConnection);

                // After undo, the test expects second back at 2, the restored component at 1, and
                // the single wire back.
                Item(view, "editUndoMenuItem").PerformClick();
                var restored = manager.ComponentCollection.FindByGuid(first.ComponentGuid);
                Assert.Equal(new[] { 2, 1 }, new[] { number(second), number(restored) });
                Assert.Single(connections.DataConnectionCollection);

                // No flush follows this removal. The restored component keeps 1 and its wire
                // stays.
                manager.RemoveComponentAndPushUndoStack(second);

                Assert.Equal(1, number(restored));
                Assert.Single(connections.DataConnectionCollection);
            }
        }

        [Fact]
        public void PasteAddsCopiesWithNewGuidsWiredAsTheOriginals()
        {
            using (var presenter = new MainForm_P()) {
                var view = Start(presenter);
                PlaceTwoConnectedComponents();
                // The originals, without the root system, and their data wire are put into the
                // canvas's active collections. These are what Copy takes, so the sequence wire is
                // left out.
                var originals = Context.ComponentManager.ComponentCollection.Where(x => !x.IsRootSystem).ToList();
                originals.ForEach(x => Context.CanvasManager.ActiveComponentCollection.Add(x));
                Context.CanvasManager.ActiveDataConnectionCollection.Add(Context.DataConnectionManager.DataConnectionCollection.Single());

                Item(view, "editCopyMenuItem").PerformClick();
                Item(view, "editMenuItem").PerformClick();
                Item(view, "editPasteMenuItem").PerformClick();

                // Except leaves only the components added by Paste.
                var copies = Context.ComponentManager.ComponentCollection.Where(x => !x.IsRootSystem).Except(originals).ToList();
                Assert.Equal(2, copies.Count);
                Assert.Empty(copies.Select(x => x.ComponentGuid).Intersect(originals.Select(x => x.ComponentGuid)));
                var random = copies.Single(x => x.GetType().FullName == RandomClass);
                var output = copies.Single(x => x.GetType().FullName == ClipboardOutputClass);
                Assert.Same(random.OutputPortCollection.GetPort(0), output.InputPortCollection.GetPort(0).DataConnection.OutputPort);
                // The original wire and the copied wire must have two different GUIDs.
                Assert.Equal(2, Context.DataConnectionManager.DataConnectionCollection.Select(x => x.Guid).Distinct().Count());
            }
        }

        [Fact]
        public void ExitAsksBeforeClosingAnUnsavedProject()
        {
            using (var presenter = new MainForm_P()) {
                var view = Start(presenter);
                Place(RandomClass, 96, 96);
                var closed = false;
                view.FormClosed += (sender, e) => { closed = true; };
                var answer = DialogResult.Cancel;
                var asked = 0;
                // The confirmation box is modal, so a WinForms timer polls every 100 ms while the
                // box's message loop runs. It finds the box by its type name, counts the prompt
                // and answers it with whatever answer holds at that moment.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) => {
                    var question = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "MessageBoxForm");
                    if (question != null) {
                        asked++;
                        question.DialogResult = answer;
                    }
                };
                timer.Start();

                // A placed component makes the project unsaved. Answering Cancel must keep the
                // window open.
                Item(view, "fileExitMenuItem").PerformClick();
                Assert.Equal(1, asked);
                Assert.False(closed);

                // Answering No closes the window without saving. The timer is stopped only after
                // the second prompt.
                answer = DialogResult.No;
                Item(view, "fileExitMenuItem").PerformClick();
                timer.Stop();
                Assert.Equal(2, asked);
                Assert.True(closed);
            }
        }
    }
}
