/*
 * Tests running a job from the editor. Components are created in the job on show with Place,
 * without undo steps, and joined with Wire. Then Execute is clicked, and WaitForTheEnd pumps
 * window messages until Execute is offered again. Results are read from the clipboard, which Start
 * clears first so text from an earlier test cannot satisfy a check, and from the EventLogManager
 * taken from Context. Settings dialogs are answered by OnDialog timers that act on the dialog
 * while the menu click is still running its modal loop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Brarimex.Component.ProcessEx;
using Brarimex.Core;
using Brarimex.Design.Component.Base;
using Brarimex.Editor.UserForm.MainForm;
using Brarimex.EditorDev.Manager;
using Xunit;
using static Brarimex.Tests.StartedEditor;

namespace Brarimex.Tests
{
    /// <summary>
    /// Running the job on show (Project/tool bar Execute and Stop) and the Settings menu, through the
    /// main window's presenter, ExecutionManagerImpl and the execution state chart as the start joins
    /// them (needs a display: xvfb-run).
    /// </summary>
    public class ExecutionTests
    {
        private const string StringClass = "Brarimex.Component.Constant.DsString";
        private const string IntegerClass = "Brarimex.Component.Constant.DsInteger";
        private const string AddClass = "Brarimex.Component.Math.DsAdd";
        private const string IntegerToStringClass = "Brarimex.Component.Cast.DsIntegerToString";
        private const string ClipboardOutputClass = "Brarimex.Design.Component.ClipboardOutput.DsClipboardOutput";

        /// <summary>
        /// Members of this class are found before the using static import, so the tests here call
        /// this Start and Place rather than StartedEditor's.
        /// </summary>
        private static MainForm_V Start(MainForm_P presenter)
        {
            var view = StartedEditor.Start(presenter);
            Clipboard.Clear();
            return view;
        }

        /// <summary>
        /// Places a component in the job on show, after those placed before.
        /// </summary>
        private static DsComponentImpl Place(string className, params XElement[] data)
        {
            var componentManager = Context.ComponentManager;
            var com = componentManager.CreateComponent(className, 0, 0, componentManager.GetComponentName(className),
                Context.CanvasManager.ActiveSystemComponent);
            // Initialize runs only when data elements are given, so components without settings
            // keep their defaults. AddComponent adds the component without an undo step.
            if (data.Length != 0) {
                com.Initialize(data);
            }
            componentManager.AddComponent(com);
            return com;
        }

        /// <summary>
        /// Always wires output port 0 of from. Returning to lets calls chain: Wire(Wire(a, b), c)
        /// wires a to b and then b to c.
        /// </summary>
        private static DsComponentImpl Wire(DsComponentImpl from, DsComponentImpl to, int inputIndex = 0)
        {
            var dataConnectionManager = Context.DataConnectionManager;
            dataConnectionManager.AddDataConnection(
                dataConnectionManager.Connect(from.OutputPortCollection.GetPort(0), to.InputPortCollection.GetPort(inputIndex)));
            return to;
        }

        /// <summary>
        /// Handles the window's messages (the run's log lines and its end come through them) until
        /// Execute is offered again.
        /// </summary>
        private static void WaitForTheEnd(MainForm_V view)
        {
            var watch = Stopwatch.StartNew();
            // Gives up after 30 seconds rather than hanging. A run that has not ended is then
            // caught by the assertions that follow.
            while (!Item(view, "toolStripExecuteButton").Enabled && watch.Elapsed < TimeSpan.FromSeconds(30)) {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs the action on the dialog of the type when a click opens it.
        /// </summary>
        private static System.Windows.Forms.Timer OnDialog<T>(Action<T> action) where T : Form
        {
            // The timer stops before running the action, so the action runs once even if it blocks
            // in the dialog's modal loop. The timer is returned for the caller to dispose in a
            // using block.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) => {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (form != null) {
                    timer.Stop();
                    action(form);
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void ExecuteRunsTheJobOnShowInTheOrderOfItsWiresAndLeavesItsResultOnTheClipboard()
        {
            using (var presenter = new MainForm_P()) {
                var view = Start(presenter);
                var add = Place(AddClass);
                // The integers 2 and 3 go into the add's inputs 0 and 1, so the clipboard must
                // read "5". The add was placed first, but its Sequence of 2 puts it after both
                // integers, which shows the order follows the wires.
                Wire(Place(IntegerClass, new XElement("Value", "2")), add);
                Wire(Place(IntegerClass, new XElement("Value", "3")), add, 1);
                Wire(Wire(add, Place(IntegerToStringClass)), Place(ClipboardOutputClass));

                Item(view, "toolStripExecuteButton").PerformClick();

                // During the run, Execute is disabled and Stop is enabled. After the end Stop is
                // disabled again.
                Assert.False(Item(view, "projectExecuteMenuItem").Enabled);
                Assert.True(Item(view, "toolStripStopButton").Enabled);
                WaitForTheEnd(view);
                Assert.False(Item(view, "toolStripStopButton").Enabled);
                Assert.Equal("5", Clipboard.GetText());
                Assert.Equal(2, add.Sequence);
                var eventLog = ((EventLogManager)Context.GetObject("EventLogManager")).EventLogInfoList;
                Assert.Contains(eventLog, x => x.Source == add.DefinitionPath && x.EventId == EventId.Execute);
            }
        }

        [Fact]
        public void EachRunWritesIntoTheStoresItCreates()
        {
            using (var presenter = new MainForm_P()) {
                var view = Start(presenter);
                // With a Length of 6 the clipboard holds six lines. Running twice must give six
                // lines again, not twelve, so the second run cannot write into the first run's
                // stores.
                Wire(Place("Brarimex.Component.Math.DsRandom", new XElement("Length", "6")), Place(ClipboardOutputClass));
                for (var run = 0; run < 2; run++) {
                    Item(view, "toolStripExecuteButton").PerformClick();
                    WaitForTheEnd(view);
                    Assert.Equal(6, Clipboard.GetText().Split('\n').Length);
                }
            }
        }

        [Fact]
        public void StopEndsALongRunAtItsNextStep()
        {
            var dir = Path.Combine(Path.GetTempPath(), "execution-" + Guid.NewGuid().ToString("N"));
            // 500 directories under ten parents make the recursive file listing long enough that
            // Stop arrives while the run is still going.
            for (var i = 0; i < 500; i++) {
                Directory.CreateDirectory(Path.Combine(dir, (i % 10).ToString(), i.ToString()));
            }
            using (var presenter = new MainForm_P()) {
                var view = Start(presenter);
                var getFiles = Wire(Place(StringClass, new XElement("Value", dir)),
                    Place("Brarimex.Component.FileSystem.DsGetFiles", new XElement("IncludingSubDirectory", "True")));
                Wire(getFiles, Place(ClipboardOutputClass));

                Item(view, "toolStripExecuteButton").PerformClick();
                Item(view, "toolStripStopButton").PerformClick();

                Assert.False(Item(view, "toolStripStopButton").Enabled);
                WaitForTheEnd(view);
                var eventLog = ((EventLogManager)Context.GetObject("EventLogManager")).EventLogInfoList;
                // Exactly one error entry with this message is expected. The clipboard stays empty
                // because the run ends before the output step.
                Assert.Single(eventLog, x => x.LogLevel == LogLevel.Error && x.Message == "実行が中止されました。");
                Assert.Equal("", Clipboard.GetText());
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SettingsExecutionKeepsWhetherTheProjectMayBeExecuted()
        {
            using (var presenter = new MainForm_P()) {
                var view = Start(presenter);
                // shown records the checkbox state as each dialog opens. The first dialog shows
                // true and is unchecked, which disables Execute. The second shows false and is
                // checked, which enables Execute again. Prepare stays enabled both times.
                var shown = new bool[2];
                for (var i = 0; i < 2; i++) {
                    // n copies i, so each lambda keeps the value of its own iteration.
                    var n = i;
                    using (OnDialog<ExecutionSettingsForm_V>(form => {
                        var toggle = form.Controls.OfType<CheckBox>().Single();
                        shown[n] = toggle.Checked;
                        toggle.Checked = !toggle.Checked;
                        ((Button)form.AcceptButton).PerformClick();
                    })) {
                        Item(view, "settingsExecutionMenuItem").PerformClick();
                    }
                    Assert.Equal(n == 1, Item(view, "toolStripExecuteButton").Enabled);
                    Assert.Equal(n == 1, Item(view, "projectExecuteMenuItem").Enabled);
                    Assert.True(Item(view, "projectPrepareMenuItem").Enabled);
                }
                Assert.Equal(new[] { true, false }, shown);
            }
        }

        [Fact]
        public void TheZipProgramSetInSettingsIsTheOneAZipComponentRuns()
        {
            // The ZIP settings are saved to this file next to the test binaries. The finally block
            // deletes it so the setting does not reach later runs.
            var configFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Brarimex.Component.ProcessEx", "Config.xml");
            try {
                using (var presenter = new MainForm_P()) {
                    var view = Start(presenter);
                    var target = Place(StringClass, new XElement("Value", "/tmp"));
                    var zipFile = Place(StringClass, new XElement("Value", "/tmp/none.zip"));
                    var zip = Wire(target, Place("Brarimex.Component.ProcessEx.DsZip"));
                    Wire(zipFile, zip, 1);
                    Wire(Wire(zip, Place(IntegerToStringClass)), Place(ClipboardOutputClass));
                    // The ZIP settings item is found by its text among the siblings of the
                    // execution settings item.
                    var settingsItem = ((ToolStripMenuItem)Item(view, "settingsExecutionMenuItem").OwnerItem).DropDownItems
                        .Cast<ToolStripItem>().Single(x => x.Text == "ZIP圧縮の設定");

                    using (OnDialog<ProcessExForm_V>(form => {
                        // /bin/false exits with status 1. The zip component's integer result goes
                        // through IntegerToString to the clipboard, so "1" shows that the
                        // configured program was the one that ran.
                        form.ZipExeFilePath = "/bin/false";
                        ((Button)form.AcceptButton).PerformClick();
                    })) {
                        settingsItem.PerformClick();
                    }
                    Item(view, "toolStripExecuteButton").PerformClick();
                    WaitForTheEnd(view);

                    Assert.Equal("1", Clipboard.GetText());
                }
            } finally {
                File.Delete(configFilePath);
            }
        }
    }
}
