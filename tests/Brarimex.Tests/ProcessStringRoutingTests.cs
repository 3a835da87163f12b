using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Brarimex.Component.ProcessEx;
using Brarimex.Component.StringEx;
using Brarimex.Controller.Executer;
using Brarimex.Core.ExceptionEx;
using Brarimex.Design;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Component.ClipboardOutput;
using Brarimex.Design.Component.Copy;
using Brarimex.Design.Component.Demux;
using Brarimex.Design.Component.Input;
using Brarimex.Design.Component.LoopInput;
using Brarimex.Design.Component.LoopSubSystem;
using Brarimex.Design.Component.Mux;
using Brarimex.Design.Component.Output;
using Brarimex.Design.Component.RootSystem;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.Container;
using Brarimex.Design.Utility;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Func;
using Brarimex.Window.Core;
using Xunit;

namespace Brarimex.Tests
{
    /// <summary>Gives the values its task factory makes.</summary>
    internal class PsrSource : DsSimpleComponent_0_1
    {
        internal Func<string, TsDataStoreGuid, TsTask> Task;
        protected override void Initialize_0_1() { }
        protected override TsTask GetTask(TsDataStoreGuid output) { return Task(DefinitionPath, output); }
    }

    internal class PsrSink : DsSimpleComponent_1_0
    {
        internal Func<string, TsDataStoreGuid, TsTask> Task;
        protected override void Initialize_1_0() { }
        protected override TsTask GetTask(TsDataStoreGuid input) { return Task(DefinitionPath, input); }
    }

    /// <summary>The dialog is replaced by setting the flags, so DoubleClick adds the ports.</summary>
    internal class PsrSubString : DsSubString
    {
        internal static Dictionary<string, string> Flags;
        protected override FormResult ShowDialog() { SetParameter(Flags); return FormResult.OK; }
    }

    internal class PsrDemux3 : DsDemux
    {
        protected override FormResult ShowDialog() { Initialize(new[] { new XElement("OutputDataLength", 3) }); return FormResult.OK; }
    }

    /// <summary>
    /// Jobs of 006 (process, zip), 007 (substring) and Design's own components (routing, subsystems,
    /// clipboard), each built as a job and run through GetTask and CtSingleThreadExecuter.
    /// </summary>
    public class ProcessStringRoutingTests
    {
        private class TestAppContext : DsAppContext
        {
            private readonly DsCollection mCollection = new DsCollection();

            public override DsCollection DsCollection { get { return mCollection; } }
            public override TsDataManager TsDataManager { get { return null; } }
            public override Dictionary<string, string> ComponentParameter { get; } = new Dictionary<string, string>();
            public override object GetObject(string name) { return null; }
        }

        private readonly TestAppContext context = new TestAppContext();
        private readonly List<string> log = new List<string>();
        private DsRootSystem root;
        private int sequence;
        private int sourceSequence = -1000;

        public ProcessStringRoutingTests()
        {
            root = NewRoot();
        }

        private DsRootSystem NewRoot()
        {
            var job = DsComponentCreationUtils.CreateRootSystemComponent(context.DsCollection);
            job.Initialize();
            return job;
        }

        private T Add<T>(DsComponentImpl parent) where T : DsComponentImpl
        {
            var com = (T)DsComponentCreationUtils.CreateComponent(context.DsCollection, typeof(T).FullName, 0, 0, typeof(T).Name, parent);
            com.Data.SequenceNumber = new DsSequenceNumberData(sequence++);
            return com;
        }

        private PsrSource Values<T>(DsComponentImpl parent, params T[] values)
        {
            // Sources need no input, so they come before every other component.
            var source = Add<PsrSource>(parent);
            source.Data.SequenceNumber = new DsSequenceNumberData(sourceSequence++);
            source.Task = (path, output) => new TsFuncTask_0_1____N<T>(path, output, () => values.ToList());
            return source;
        }

        /// <summary>A sink beside <paramref name="from"/>, wired to its output; the list receives what reaches it.</summary>
        private List<T> Capture<T>(DsComponentImpl from, int port = 0)
        {
            var got = new List<T>();
            var sink = Add<PsrSink>(from.Data.ParentComponent.Component);
            sink.Task = (path, input) => new TsFuncTask_1_0__N__<T>(path, input, list => got.AddRange(list));
            Wire(from, port, sink, 0);
            return got;
        }

        private static void Wire(DsComponentImpl from, int outputPort, DsComponentImpl to, int inputPort)
        {
            DsComponentConnectionUtils.ConnectForData(from.OutputPortCollection.GetPort(outputPort), to.InputPortCollection.GetPort(inputPort));
        }

        private CtSingleThreadExecuter Run()
        {
            var executer = new CtSingleThreadExecuter(root, new TsDataManager(), null, (path, level, id, message) => log.Add(message));
            executer.Execute();
            return executer;
        }

        [Fact]
        public void SettingFilesRegisterTheComponents()
        {
            var dir = Path.GetDirectoryName(new Uri(typeof(DsProcess).Assembly.CodeBase).LocalPath);
            foreach (var file in new[] { "Brarimex.Component.ProcessEx.xml", "Brarimex.Component.StringEx.xml", "Brarimex.Design.xml" }) {
                context.DsCollection.LoadSettingFile(Path.Combine(dir, file), dir);
            }

            var types = context.DsCollection.ComponentInfoList.Values.Select(x => x.ComponentType.FullName).ToList();
            Assert.Equal(11, types.Count);
            Assert.Contains(typeof(DsZip).FullName, types);
            Assert.Contains(typeof(DsSubString).FullName, types);
            Assert.Contains(typeof(DsLoopSubSystem).FullName, types);
        }

        [Fact]
        public void ProcessGivesExitCodeAndMissingProgramFails()
        {
            var process = Add<DsProcess>(root);
            Wire(Values(root, "/bin/sh"), 0, process, 0);
            Wire(Values(root, "-c \"exit 3\""), 0, process, 1);
            var exitCodes = Capture<int>(process);
            var missing = Add<DsProcess>(root);
            Wire(Values(root, "/no/such/program"), 0, missing, 0);
            Wire(Values(root, ""), 0, missing, 1);
            Capture<int>(missing);

            Run();

            Assert.Equal(new[] { 3 }, exitCodes);
            Assert.False(process.IsError);
            Assert.True(missing.IsError);
        }

        [Fact]
        public void ZipUsesProgramFromSettingsAndFailsWhileUnset()
        {
            var pluginDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var folder = Directory.CreateDirectory(Path.Combine(pluginDir, "data")).FullName;
            File.WriteAllText(Path.Combine(folder, "a.txt"), "hello");
            var zipFile = Path.Combine(pluginDir, "out.zip");
            var zip = Add<DsZip>(root);
            Wire(Values(root, folder), 0, zip, 0);
            Wire(Values(root, zipFile), 0, zip, 1);
            var exitCodes = Capture<int>(zip);

            ProcessExForm_P.Initialize(pluginDir);
            var unset = Assert.Throws<ConfigurationException>(() => Run());
            Assert.Equal("zip.exeのパスが設定されていません。", unset.Message);

            // The settings form saves the path; a later start reads it back and publishes it.
            using (var settings = (ProcessExForm_P)ProcessExForm_P.Create(null, context, pluginDir)) {
                settings.Load();
                settings.View.ZipExeFilePath = "/usr/bin/zip";
                settings.Save();
            }
            context.ComponentParameter.Clear();
            ProcessExForm_P.Initialize(pluginDir);
            Run();

            Assert.Equal(new[] { 0 }, exitCodes);
            Assert.Equal((byte)'P', File.ReadAllBytes(zipFile)[0]);
        }

        private List<string> RunSubString(string flags, string[] data, params int[][] positions)
        {
            root = NewRoot();
            PsrSubString.Flags = new Dictionary<string, string> { { "HasBeginIndex", flags.Contains("B").ToString() }, { "HasLength", flags.Contains("L").ToString() } };
            var sub = Add<PsrSubString>(root);
            sub.DoubleClick();
            Wire(Values(root, data), 0, sub, 0);
            for (int i = 0; i < positions.Length; i++) {
                Wire(Values(root, positions[i]), 0, sub, i + 1);
            }
            var got = Capture<string>(sub);
            Run();
            Assert.Equal(sub.IsError, got.Count == 0);
            return got;
        }

        [Fact]
        public void SubStringCutsByOptionalPortsWithTolerance()
        {
            Assert.Equal(new[] { "abc", "" }, RunSubString("", new[] { "abc", null }));
            Assert.Equal(new[] { "bcdef", "", "" }, RunSubString("B", new[] { "abcdef", "ab", "abc" }, new[] { 1, 5, 3 }));
            Assert.Equal(new[] { "ab", "" }, RunSubString("L", new[] { "abc", "a" }, new[] { 2 }));
            Assert.Equal(new[] { "cdef", "cd", "" }, RunSubString("BL", new[] { "abcdef", "abcdef", "ab" }, new[] { 2, 2, 3 }, new[] { 10, 2, 1 }));
        }

        [Fact]
        public void SubStringInputsOfMismatchedLengthsFail()
        {
            Assert.Empty(RunSubString("B", new[] { "a", "b" }, new[] { 0, 1, 2 }));
            Assert.Contains(log, x => x.Contains("入力データの数が不正です。"));
        }

        [Fact]
        public void MuxDemuxAndCopyRouteLists()
        {
            var mux = Add<DsMux>(root);
            Wire(Values(root, 1, 2), 0, mux, 0);
            Wire(Values(root, 3), 0, mux, 1);
            var demux = Add<DsDemux>(root);
            Wire(mux, 0, demux, 0);
            var copy = Add<DsCopy>(root);
            Wire(demux, 0, copy, 0);
            var second = Capture<int>(demux, 1);
            var copy1 = Capture<int>(copy, 0);
            var copy2 = Capture<int>(copy, 1);

            Run();

            Assert.Equal(new[] { 1, 2 }, copy1);
            Assert.Equal(new[] { 1, 2 }, copy2);
            Assert.Equal(new[] { 3 }, second);
        }

        [Fact]
        public void DemuxWithMoreOutputsThanListsFails()
        {
            var mux = Add<DsMux>(root);
            Wire(Values(root, 1), 0, mux, 0);
            Wire(Values(root, 2), 0, mux, 1);
            var demux = Add<PsrDemux3>(root);
            demux.DoubleClick();
            Wire(mux, 0, demux, 0);
            var got = Capture<int>(demux, 0);
            Capture<int>(demux, 1);
            Capture<int>(demux, 2);

            Run();

            Assert.True(demux.IsError);
            Assert.Contains(log, x => x.Contains("DEMUXの入力リストの要素数と出力ポート数が一致しません。"));
            Assert.Empty(got);
        }

        /// <summary>
        /// A subsystem cutting its texts from a begin index it takes through an Input node; the
        /// texts come through a LoopInput when <paramref name="loop"/>. An inner sink records the
        /// texts of each pass of the body.
        /// </summary>
        private List<string> RunSubSystem(bool loop, out List<List<string>> passes, params string[][] loopData)
        {
            var system = Add<DsLoopSubSystem>(root);
            var texts = loop ? Add<DsLoopInput>(system) : Add<DsInput>(system);
            var index = Add<DsInput>(system);
            var extra = loopData.Select(x => Add<DsLoopInput>(system)).ToList();
            var copy = Add<DsCopy>(system);
            Wire(texts, 0, copy, 0);
            PsrSubString.Flags = new Dictionary<string, string> { { "HasBeginIndex", "true" } };
            var sub = Add<PsrSubString>(system);
            sub.DoubleClick();
            Wire(copy, 0, sub, 0);
            Wire(index, 0, sub, 1);
            var seen = new List<List<string>>();
            var inner = Add<PsrSink>(system);
            inner.Task = (path, input) => new TsFuncTask_1_0__N__<string>(path, input, list => seen.Add(list.ToList()));
            Wire(copy, 1, inner, 0);
            var output = Add<DsOutput>(system);
            Wire(sub, 0, output, 0);

            Wire(Values(root, "ab", "cd", "ef"), 0, system, 0);
            Wire(Values(root, 1), 0, system, 1);
            for (int i = 0; i < extra.Count; i++) {
                Wire(Values(root, loopData[i]), 0, system, i + 2);
                Capture<string>(extra[i]);
            }
            var got = Capture<string>(system);
            Run();
            passes = seen;
            Assert.Equal(system.IsError, got.Count == 0);
            return got;
        }

        [Fact]
        public void SubSystemOutputFeedsParent()
        {
            List<List<string>> passes;
            Assert.Equal(new[] { "b", "d", "f" }, RunSubSystem(false, out passes));
            Assert.Single(passes);
        }

        [Fact]
        public void LoopSubSystemRunsBodyOncePerElementAndRefusesUnequalLoopInputs()
        {
            List<List<string>> passes;
            Assert.Equal(new[] { "b", "d", "f" }, RunSubSystem(true, out passes));
            Assert.Equal(new[] { "ab", "cd", "ef" }, passes.Select(x => x.Single()));

            root = NewRoot();
            Assert.Empty(RunSubSystem(true, out passes, new[] { "x", "y" }));
            Assert.Empty(passes);
        }

        [Fact]
        public void ClipboardOutputPutsValuesTextOnClipboard()
        {
            var clipboard = Add<DsClipboardOutput>(root);
            Wire(Values(root, 1, 2), 0, clipboard, 0);
            var executer = Run();

            string text = null;
            var thread = new Thread(() => {
                executer.MainThreadActionList.ToList().ForEach(action => action());
                text = Clipboard.GetText();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            Assert.Equal("1" + Environment.NewLine + "2", text);
        }
    }
}
