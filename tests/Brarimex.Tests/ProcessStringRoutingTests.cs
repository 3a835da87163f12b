/*
 * Runs jobs built from process, zip, substring, routing, subsystem and clipboard components
 * through one TestJob held in a field. Add places a component inside a given system, either the
 * root or a subsystem, and Wire connects one output port to one input port. Tests and helpers that
 * need a second run replace the job with a fresh one. Some tests call Linux programs and libc
 * directly, and the clipboard test reads its result on a separate STA thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Brarimex.Component.ProcessEx;
using Brarimex.Component.StringEx;
using Brarimex.Core.ExceptionEx;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Component.ClipboardOutput;
using Brarimex.Design.Component.Copy;
using Brarimex.Design.Component.Demux;
using Brarimex.Design.Component.Input;
using Brarimex.Design.Component.LoopInput;
using Brarimex.Design.Component.LoopSubSystem;
using Brarimex.Design.Component.Mux;
using Brarimex.Design.Component.Output;
using Xunit;

namespace Brarimex.Tests
{
    /// <summary>
    /// Jobs of 006 (process, zip), 007 (substring) and Design's own components (routing, subsystems,
    /// clipboard), each built as a job and run through GetTask and CtSingleThreadExecuter.
    /// </summary>
    public class ProcessStringRoutingTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test starts with an
        /// empty job unless it replaces the field itself.
        /// </summary>
        private TestJob job = new TestJob();

        /// <summary>A component of the class placed in the system, after those placed before.</summary>
        private T Add<T>(DsComponentImpl system) where T : DsComponentImpl
        {
            return (T)job.Add(typeof(T), system);
        }

        private void Wire(DsComponentImpl from, int outputPort, DsComponentImpl to, int inputPort)
        {
            // job.Wire takes the input port before the output port, the reverse of this helper's
            // argument order.
            job.Wire(from, to, inputPort, outputPort);
        }

        /// <summary>Sets the optional ports of the substring component in its dialog.</summary>
        private static DsSubString SubString(DsSubString sub, string flags)
        {
            // A B in the flags turns on the begin-index port and an L turns on the length port;
            // RunSubString wires the position lists to them in that order after the data port.
            return TestJob.EditInDialog(sub, form => {
                TestJob.Find<CheckBox>(form, "beginIndexCheckButton").Checked = flags.Contains("B");
                TestJob.Find<CheckBox>(form, "lengthCheckButton").Checked = flags.Contains("L");
            });
        }

        [Fact]
        public void ProcessGivesExitCodeAndMissingProgramFails()
        {
            var process = Add<DsProcess>(job.Root);
            // Input 0 is the program and input 1 its arguments; the shell exits with code 3, and
            // that code goes out on the output.
            Wire(job.Source("/bin/sh"), 0, process, 0);
            Wire(job.Source("-c \"exit 3\""), 0, process, 1);
            var exitCodes = job.Probe(process);
            var missing = Add<DsProcess>(job.Root);
            // A program that does not exist marks only its own component as failed. The run does
            // not throw, and the other process still gives its exit code.
            Wire(job.Source("/no/such/program"), 0, missing, 0);
            Wire(job.Source(""), 0, missing, 1);
            job.Probe(missing);

            job.Run();

            Assert.Equal(new object[] { 3 }, exitCodes.Values);
            Assert.False(process.IsError);
            Assert.True(missing.IsError);
        }

        [Fact]
        public void ZipUsesProgramFromSettingsAndFailsWhileUnset()
        {
            // A unique temporary folder serves both as the plugin folder that holds the settings
            // and as the place for the data to zip.
            var pluginDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var folder = Directory.CreateDirectory(Path.Combine(pluginDir, "data")).FullName;
            File.WriteAllText(Path.Combine(folder, "a.txt"), "hello");
            var zipFile = Path.Combine(pluginDir, "out.zip");
            var zip = Add<DsZip>(job.Root);
            Wire(job.Source(folder), 0, zip, 0);
            Wire(job.Source(zipFile), 0, zip, 1);
            var exitCodes = job.Probe(zip);
            // A folder given with a backslash at its end (here, on Linux, part of its name).
            var trailing = Path.Combine(pluginDir, "empty\\");
            // The folder is created through libc's mkdir with the path exactly as given, and the
            // call returns 0 on success.
            Assert.Equal(0, mkdir(trailing, 493));
            var trailingZip = Add<DsZip>(job.Root);
            Wire(job.Source(trailing), 0, trailingZip, 0);
            Wire(job.Source(Path.Combine(pluginDir, "empty.zip")), 0, trailingZip, 1);
            var trailingExitCodes = job.Probe(trailingZip);

            ProcessExForm_P.Initialize(pluginDir);
            // While no zip program path is saved, the run itself throws this
            // ConfigurationException rather than marking a component as failed.
            var unset = Assert.Throws<ConfigurationException>(() => job.Run());
            Assert.Equal("zip.exeのパスが設定されていません。", unset.Message);

            // The settings form saves the path; a later start reads it back and publishes it.
            using (var settings = (ProcessExForm_P)ProcessExForm_P.Create(null, job, pluginDir)) {
                settings.Load();
                settings.View.ZipExeFilePath = "/usr/bin/zip";
                settings.Save();
            }
            // The parameters published by the earlier Initialize are cleared, so the path the run
            // sees is the one this second Initialize reads back from the saved settings.
            job.ComponentParameter.Clear();
            ProcessExForm_P.Initialize(pluginDir);
            job.Run();

            Assert.Equal(new object[] { 0 }, exitCodes.Values);
            // A zip archive begins with the letter P, so this checks that a real archive was
            // written.
            Assert.Equal((byte)'P', File.ReadAllBytes(zipFile)[0]);
            Assert.Equal(new object[] { 0 }, trailingExitCodes.Values);
        }

        [DllImport("libc")]
        private static extern int mkdir(string path, int mode);

        private object[] RunSubString(string flags, string[] data, params int[][] positions)
        {
            // Each call builds a fresh job, so the RunSubString calls in one test do not run each
            // other's components.
            job = new TestJob();
            var sub = SubString(Add<DsSubString>(job.Root), flags);
            Wire(job.Source(data), 0, sub, 0);
            for (int i = 0; i < positions.Length; i++) {
                Wire(job.Source(positions[i]), 0, sub, i + 1);
            }
            var got = job.Probe(sub);
            job.Run();
            // A failed component must produce no output values, and a successful one must produce
            // some.
            Assert.Equal(sub.IsError, got.Values == null);
            return got.Values;
        }

        [Fact]
        public void SubStringCutsByOptionalPortsWithTolerance()
        {
            // With no optional ports a string passes through whole, and null becomes an empty
            // string.
            Assert.Equal(new object[] { "abc", "" }, RunSubString("", new[] { "abc", null }));
            // Begin indices 1, 5 and 3 give bcdef, then an empty string because 5 lies past the
            // end of ab, then an empty string because 3 equals the length of abc; an index out of
            // range yields an empty string rather than an error.
            Assert.Equal(new object[] { "bcdef", "", "" }, RunSubString("B", new[] { "abcdef", "ab", "abc" }, new[] { 1, 5, 3 }));
            // The single length 2 applies to both texts: abc gives ab, and a, which is shorter
            // than 2, gives an empty string.
            Assert.Equal(new object[] { "ab", "" }, RunSubString("L", new[] { "abc", "a" }, new[] { 2 }));
            // Begin 2 with length 10 is clipped to the end, giving cdef. Begin 2 with length 2
            // gives cd, and begin 3 on ab gives an empty string.
            Assert.Equal(new object[] { "cdef", "cd", "" }, RunSubString("BL", new[] { "abcdef", "abcdef", "ab" }, new[] { 2, 2, 3 }, new[] { 10, 2, 1 }));
        }

        [Fact]
        public void SubStringInputsOfMismatchedLengthsFail()
        {
            // Two texts against three indices, neither of them a single value, must fail, and the
            // log must carry the count error.
            Assert.Null(RunSubString("B", new[] { "a", "b" }, new[] { 0, 1, 2 }));
            Assert.Contains(job.Log, x => x.Contains("入力データの数が不正です。"));
        }

        [Fact]
        public void MuxDemuxAndCopyRouteLists()
        {
            // Mux gathers the lists (1,2) and (3) into one value that Demux splits again by
            // position. Copy sends its input to both of its outputs.
            var mux = Add<DsMux>(job.Root);
            Wire(job.Source(1, 2), 0, mux, 0);
            Wire(job.Source(3), 0, mux, 1);
            var demux = Add<DsDemux>(job.Root);
            Wire(mux, 0, demux, 0);
            var copy = Add<DsCopy>(job.Root);
            Wire(demux, 0, copy, 0);
            var second = job.Probe(demux, 1);
            var copy1 = job.Probe(copy, 0);
            var copy2 = job.Probe(copy, 1);

            job.Run();

            Assert.Equal(new object[] { 1, 2 }, copy1.Values);
            Assert.Equal(new object[] { 1, 2 }, copy2.Values);
            Assert.Equal(new object[] { 3 }, second.Values);
        }

        [Fact]
        public void DemuxWithMoreOutputsThanListsFails()
        {
            var mux = Add<DsMux>(job.Root);
            Wire(job.Source(1), 0, mux, 0);
            Wire(job.Source(2), 0, mux, 1);
            // The demux is set to three outputs, but the mux carries only two lists, so the counts
            // do not match.
            var demux = TestJob.EditInDialog(Add<DsDemux>(job.Root), form => TestJob.Find<NumericUpDown>(form, "numberUpDown").Value = 3);
            Wire(mux, 0, demux, 0);
            var got = job.Probe(demux, 0);
            job.Probe(demux, 1);
            job.Probe(demux, 2);

            job.Run();

            Assert.True(demux.IsError);
            Assert.Contains(job.Log, x => x.Contains("DEMUXの入力リストの要素数と出力ポート数が一致しません。"));
            Assert.Null(got.Values);
        }

        /// <summary>
        /// A subsystem cutting its texts from a begin index it takes through an Input node; the
        /// texts come through a LoopInput when <paramref name="loop"/>. An inner sink records the
        /// texts of each pass of the body.
        /// </summary>
        private object[] RunSubSystem(bool loop, out List<object[]> passes, params string[][] loopData)
        {
            // The system's input ports follow the order in which its Input and LoopInput nodes are
            // added: the texts at 0, the begin index at 1 and the extra loop inputs from 2 on.
            var system = Add<DsLoopSubSystem>(job.Root);
            var texts = loop ? Add<DsLoopInput>(system) : Add<DsInput>(system);
            var index = Add<DsInput>(system);
            // Each extra LoopInput is probed only so that its output is connected inside the body.
            var extra = loopData.Select(x => Add<DsLoopInput>(system)).ToList();
            var copy = Add<DsCopy>(system);
            Wire(texts, 0, copy, 0);
            var sub = SubString(Add<DsSubString>(system), "B");
            Wire(copy, 0, sub, 0);
            Wire(index, 0, sub, 1);
            // The probe on copy's second output sees the texts of every pass of the body.
            var inner = job.Probe(copy, 1);
            var output = Add<DsOutput>(system);
            Wire(sub, 0, output, 0);

            // The begin index of 1 applies to every text, so ab, cd and ef give b, d and f.
            Wire(job.Source("ab", "cd", "ef"), 0, system, 0);
            Wire(job.Source(1), 0, system, 1);
            for (int i = 0; i < extra.Count; i++) {
                Wire(job.Source(loopData[i]), 0, system, i + 2);
                job.Probe(extra[i]);
            }
            var got = job.Probe(system);
            job.Run();
            passes = inner.Passes;
            Assert.Equal(system.IsError, got.Values == null);
            return got.Values;
        }

        [Fact]
        public void SubSystemOutputFeedsParent()
        {
            List<object[]> passes;
            Assert.Equal(new object[] { "b", "d", "f" }, RunSubSystem(false, out passes));
            // Without a LoopInput the body runs once, on the whole list.
            Assert.Single(passes);
        }

        [Fact]
        public void LoopSubSystemRunsBodyOncePerElementAndRefusesUnequalLoopInputs()
        {
            List<object[]> passes;
            Assert.Equal(new object[] { "b", "d", "f" }, RunSubSystem(true, out passes));
            // Through a LoopInput each pass gets one element, and the passes' outputs are gathered
            // back into a single list.
            Assert.Equal(new object[] { "ab", "cd", "ef" }, passes.Select(x => x.Single()));

            job = new TestJob();
            // A second loop input of two elements against three texts must fail before the body
            // runs even once.
            Assert.Null(RunSubSystem(true, out passes, new[] { "x", "y" }));
            Assert.Empty(passes);
        }

        [Fact]
        public void RenumberingAnOutputInItsDialogMovesItsPortOfTheSystemThere()
        {
            var system = Add<DsLoopSubSystem>(job.Root);
            var first = Add<DsOutput>(system);
            var second = Add<DsOutput>(system);
            // The outputs are numbered 1 and 2 in the order they were added, and each number owns
            // one port of the system.
            var ports = system.OutputPortCollection.ToList();

            TestJob.EditInDialog(first, form => TestJob.Find<NumericUpDown>(form, "numberUpDown").Value = 2);

            Assert.Equal(new[] { 2, 1 }, new[] { first.PortNumber, second.PortNumber });
            // Renumbering swaps the numbers and reorders the same port objects instead of creating
            // new ones.
            Assert.Equal(new[] { ports[1], ports[0] }, system.OutputPortCollection);
        }

        [Fact]
        public void ClipboardOutputPutsValuesTextOnClipboard()
        {
            var clipboard = Add<DsClipboardOutput>(job.Root);
            Wire(job.Source(1, 2), 0, clipboard, 0);
            // The run puts the clipboard write in MainThreadActionList rather than doing it at
            // once. Those actions run here on an STA thread, which the Clipboard class requires.
            var executer = job.Run();

            string text = null;
            var thread = new Thread(() => {
                executer.MainThreadActionList.ToList().ForEach(action => action());
                text = Clipboard.GetText();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            // The values are written as text and joined with the platform's line break.
            Assert.Equal("1" + Environment.NewLine + "2", text);
        }
    }
}
