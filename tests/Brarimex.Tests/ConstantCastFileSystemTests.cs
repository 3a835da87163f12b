using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Linq;
using Brarimex.Component.Cast;
using Brarimex.Component.Constant;
using Brarimex.Component.FileSystem;
using Brarimex.Controller.Executer;
using Brarimex.Core.Message;
using Brarimex.Design;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Component.RootSystem;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.Container;
using Brarimex.Design.EditForm;
using Brarimex.Design.Utility;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Window.Core;
using Xunit;

namespace Brarimex.Tests
{
    /// <summary>Keeps the values that reach its input.</summary>
    internal class CcfProbe : DsSimpleComponent_1_0
    {
        public object[] Values;

        protected override void Initialize_1_0() { }

        protected override TsTask GetTask(TsDataStoreGuid inputDataStoreGuid)
        {
            return new Task(this, inputDataStoreGuid);
        }

        private class Task : TsTask_1_0
        {
            private readonly CcfProbe probe;

            public Task(CcfProbe probe, TsDataStoreGuid guid) : base(probe.DefinitionPath, guid) { this.probe = probe; }

            protected override void CheckInputDataList(TsDataList inputDataList) { }

            protected override void ExecuteInternal(TsDataList inputDataList)
            {
                this.probe.Values = Enumerable.Range(0, inputDataList.Count).Select(inputDataList.GetObjectValue).ToArray();
            }
        }
    }

    /// <summary>
    /// Jobs of 002 (constants), 001 (casts) and 004 (file system): components created by class name
    /// from the parts' settings files, wired as the editor wires them, turned into tasks by GetTask
    /// and run by CtSingleThreadExecuter (008).
    /// </summary>
    public class ConstantCastFileSystemTests : IDisposable
    {
        private class CcfAppContext : DsAppContext
        {
            private readonly DsCollection collection = new DsCollection();

            public override DsCollection DsCollection { get { return this.collection; } }
            public override TsDataManager TsDataManager { get { return null; } }
            public override Dictionary<string, string> ComponentParameter { get; } = new Dictionary<string, string>();
            public override object GetObject(string name) { return null; }
        }

        private static readonly string[] SettingFiles = {
            "Brarimex.Component.Constant.xml", "Brarimex.Component.Cast.xml", "Brarimex.Component.FileSystem.xml"
        };

        private readonly DsCollection collection = new CcfAppContext().DsCollection;
        private readonly DsRootSystem root;
        private readonly List<string> log = new List<string>();
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ccf-" + Guid.NewGuid().ToString("N"));
        private int sequence;

        public ConstantCastFileSystemTests()
        {
            var pluginDir = Path.GetDirectoryName(new Uri(typeof(DsInteger).Assembly.CodeBase).LocalPath);
            foreach (var file in SettingFiles) {
                this.collection.LoadSettingFile(Path.Combine(pluginDir, file), pluginDir);
            }
            this.root = DsComponentCreationUtils.CreateRootSystemComponent(this.collection);
            this.root.Initialize();

            // dir/a.txt (5 bytes), dir/sub/c.txt, dir/sub/deep/
            Directory.CreateDirectory(Path.Combine(this.dir, "sub", "deep"));
            File.WriteAllText(Path.Combine(this.dir, "a.txt"), "12345");
            File.WriteAllText(Path.Combine(this.dir, "sub", "c.txt"), "");
        }

        public void Dispose()
        {
            Directory.Delete(this.dir, true);
        }

        #region job fixture

        private string In(params string[] names)
        {
            return Path.Combine(new[] { this.dir }.Concat(names).ToArray());
        }

        /// <summary>A setting as a project file holds it.</summary>
        private static XElement Value(string value, string name = "Value")
        {
            return new XElement(name, value);
        }

        /// <summary>A string array constant's list, as a project file holds it.</summary>
        private static XElement Values(params string[] values)
        {
            return new XElement("Values", values.Select(x => new XElement("Value", x)));
        }

        /// <summary>
        /// Places a component of the library class in the job, after those placed before, with the
        /// settings a loaded project file gives it.
        /// </summary>
        private DsComponentImpl Add(Type type, params XElement[] data)
        {
            var com = DsComponentCreationUtils.CreateComponent(this.collection, type.FullName, 0, 0, type.Name, this.root);
            com.Data.SequenceNumber = new DsSequenceNumberData(this.sequence++);
            if (data.Length != 0) {
                com.Initialize(data);
            }
            return com;
        }

        private void Wire(DsComponentImpl from, DsComponentImpl to, int inputIndex = 0)
        {
            this.collection.Add(DsComponentConnectionUtils.ConnectForData(
                from.OutputPortCollection.GetPort(0), to.InputPortCollection.GetPort(inputIndex)));
        }

        /// <summary>
        /// A component fed by a constant placed before it (strings: a string array constant), with
        /// its output wired into a probe when it has one.
        /// </summary>
        private DsComponentImpl Fed(Type type, params string[] inputs)
        {
            var source = this.Add(typeof(DsStringArray), Values(inputs));
            var com = this.Add(type);
            this.Wire(source, com);
            return com;
        }

        private CcfProbe Query(Type type, params string[] inputs)
        {
            return this.Probe(this.Fed(type, inputs));
        }

        private CcfProbe Probe(DsComponentImpl from)
        {
            var probe = (CcfProbe)DsComponentCreationUtils.CreateComponent(this.collection, typeof(CcfProbe).FullName, 0, 0, "probe", this.root);
            probe.Data.SequenceNumber = new DsSequenceNumberData(this.sequence++);
            this.Wire(from, probe);
            return probe;
        }

        private CtSingleThreadExecuter Executer()
        {
            return new CtSingleThreadExecuter(this.root, new TsDataManager(), null, (path, level, id, text) => this.log.Add(path + ": " + text));
        }

        private void RunAndExpectError(DsComponentImpl com, string message)
        {
            this.Executer().Execute();
            Assert.True(com.IsError);
            Assert.Contains(this.log, x => x.StartsWith(com.DefinitionPath + ": ") && x.Contains(message));
        }

        /// <summary>
        /// Double-clicks the component, types the text into its dialog's value box and presses OK;
        /// a dialog that refuses the text is cancelled. Returns the status message of a refusal.
        /// </summary>
        private static string EditInDialog(DsComponentImpl com, string text, out BaseMessage update)
        {
            string refusal = null;
            using (var timer = new Timer { Interval = 50 }) {
                timer.Tick += (sender, e) => {
                    var form = Application.OpenForms.OfType<DsEditForm_V>().FirstOrDefault(x => x.Visible);
                    if (form == null) {
                        return;
                    }
                    timer.Stop();
                    form.Controls.Find("valueText", true)[0].Text = text;
                    ((Button)form.Controls.Find("okButton", true)[0]).PerformClick();
                    if (form.Result != FormResult.OK) {
                        refusal = ((StatusStrip)form.Controls.Find("statusStrip", true)[0]).Items[0].Text;
                        ((Button)form.Controls.Find("cancelButton", true)[0]).PerformClick();
                    }
                };
                timer.Start();
                update = com.DoubleClick();
            }
            return refusal;
        }

        #endregion

        [Fact]
        public void SettingFilesListEveryComponentOfTheParts()
        {
            var infos = this.collection.ComponentInfoList.Values.ToList();
            Assert.Equal(7 + 4 + 10, infos.Count);
            Assert.All(infos, x => Assert.Equal(2, x.FullName.Split('/').Length));
        }

        public static IEnumerable<object[]> ConstantCases()
        {
            yield return new object[] { typeof(DsInteger), "42", typeof(DsIntegerToString), new object[] { "42" } };
            yield return new object[] { typeof(DsFloat), "1.5", typeof(DsFloatToString), new object[] { "1.5" } };
            yield return new object[] { typeof(DsString), "12", typeof(DsStringToInteger), new object[] { 12 } };
            yield return new object[] { typeof(DsNativeString), "2.5", typeof(DsStringToFloat), new object[] { 2.5f } };
            yield return new object[] { typeof(DsStringArray), null, null, new object[] { "a", "b" } };
            yield return new object[] { typeof(DsBoolean), "True", null, new object[] { true } };
            yield return new object[] { typeof(DsBooleanArray), "1 0 1", null, new object[] { true, false, true } };
        }

        [Theory]
        [MemberData(nameof(ConstantCases))]
        public void ConstantsGiveTheirValuesAndCastsConvertThem(Type constantType, string value, Type castType, object[] expected)
        {
            DsComponentImpl last = this.Add(constantType, value == null ? Values("a", "b") : Value(value));
            if (castType != null) {
                var cast = this.Add(castType);
                this.Wire(last, cast);
                last = cast;
            }
            var probe = this.Probe(last);

            this.Executer().Execute();

            Assert.Equal(expected, probe.Values);
        }

        [Theory]
        [InlineData(typeof(DsStringToInteger), "文字列 -> 整数の変換に失敗しました。値 : x")]
        [InlineData(typeof(DsStringToFloat), "文字列 -> 実数の変換に失敗しました。値 : x")]
        public void CastOfABadStringFailsWithItsMessage(Type castType, string message)
        {
            var cast = this.Fed(castType, "7", "x");
            var probe = this.Probe(cast);

            this.RunAndExpectError(cast, message);
            Assert.Null(probe.Values);
        }

        [Theory]
        [InlineData(typeof(DsInteger), "abc", "Integer_Error_001", "12")]
        [InlineData(typeof(DsFloat), "1.5.1", "Single_Error_001", "2.5")]
        [InlineData(typeof(DsBooleanArray), "1 2", "BooleanArray_Error_001", "1 0")]
        public void ConstantDialogsRefuseWhatTheirCheckRefuses(Type type, string bad, string errorKey, string good)
        {
            var com = this.Add(type);
            BaseMessage update;
            var saved = com.DataToXElement().Single().ToString();
            var refusal = EditInDialog(com, bad, out update);

            var resource = new ResourceManager("Brarimex.Component.Constant.Properties.Resource", type.Assembly);
            Assert.Equal(resource.GetString(errorKey), refusal);
            Assert.False(string.IsNullOrEmpty(refusal));
            Assert.Null(update);
            Assert.Equal(saved, com.DataToXElement().Single().ToString());

            Assert.Null(EditInDialog(com, good, out update));

            Assert.NotNull(update);
            var probe = this.Probe(com);
            this.Executer().Execute();
            Assert.Equal(good, string.Join(" ", probe.Values.Select(x => x is bool ? ((bool)x ? "1" : "0") : Convert.ToString(x))));
        }

        [Fact]
        public void AStringArrayTypedInItsDialogGivesOneValueALine()
        {
            var com = this.Add(typeof(DsStringArray));
            BaseMessage update;

            // Mono's multi-line box ends the lines typed into it with a bare line feed.
            Assert.Null(EditInDialog(com, "pear\napple\npear", out update));

            var probe = this.Probe(com);
            this.Executer().Execute();
            Assert.Equal(new object[] { "pear", "apple", "pear" }, probe.Values);
        }

        [Fact]
        public void PathQueriesAnswerForEachPath()
        {
            var file = this.In("a.txt");
            var fileExists = this.Query(typeof(DsFileExists), file, this.In("none.txt"), this.dir);
            var directoryExists = this.Query(typeof(DsDirectoryExists), file, this.dir);
            var fileName = this.Query(typeof(DsGetFileName), file);
            var withoutExtension = this.Query(typeof(DsGetFileNameWithoutExtension), file);
            var directoryName = this.Query(typeof(DsGetDirectoryName), file);
            var fileSize = this.Query(typeof(DsGetFileSize), file);

            this.Executer().Execute();

            Assert.Equal(new object[] { true, false, false }, fileExists.Values);
            Assert.Equal(new object[] { false, true }, directoryExists.Values);
            Assert.Equal(new object[] { "a.txt" }, fileName.Values);
            Assert.Equal(new object[] { "a" }, withoutExtension.Values);
            Assert.Equal(new object[] { this.dir }, directoryName.Values);
            Assert.Equal(new object[] { 5 }, fileSize.Values);
        }

        [Theory]
        [InlineData(2, new[] { "b.txt", "c" })]
        [InlineData(1, null)]
        public void PathCombineJoinsPairsAndRefusesListsOfDifferentLengths(int folders, string[] names)
        {
            var path1 = this.Add(typeof(DsStringArray), Values(Enumerable.Repeat(this.dir, folders).ToArray()));
            var path2 = this.Add(typeof(DsStringArray), Values("b.txt", "c"));
            var combine = this.Add(typeof(DsPathCombine));
            this.Wire(path1, combine, 0);
            this.Wire(path2, combine, 1);
            var probe = this.Probe(combine);

            if (names == null) {
                this.RunAndExpectError(combine, "パス1のデータ長とパス2のデータ長が異なります。");
                return;
            }
            this.Executer().Execute();
            Assert.Equal(names.Select(x => (object)this.In(x)), probe.Values);
        }

        [Theory]
        [InlineData(typeof(DsGetFiles), "false", new[] { "a.txt" })]
        [InlineData(typeof(DsGetFiles), "true", new[] { "a.txt", "sub/c.txt" })]
        [InlineData(typeof(DsGetDirectories), "false", new[] { "sub" })]
        [InlineData(typeof(DsGetDirectories), "true", new[] { "sub", "sub/deep" })]
        public void ListingFollowsTheSubfolderSetting(Type type, string includingSubDirectory, string[] expected)
        {
            var folder = this.Add(typeof(DsString), Value(this.dir));
            var list = this.Add(type, Value(includingSubDirectory, "IncludingSubDirectory"));
            this.Wire(folder, list);
            var probe = this.Probe(list);

            this.Executer().Execute();

            Assert.Equal(expected.Select(x => (object)this.In(x.Split('/'))), probe.Values);
        }

        [Theory]
        [InlineData(typeof(DsGetFiles))]
        [InlineData(typeof(DsGetDirectories))]
        public void ListingAMissingFolderFails(Type type)
        {
            var list = this.Fed(type, this.In("none"));
            this.Probe(list);

            this.RunAndExpectError(list, "フォルダが存在しません。フォルダパス : " + this.In("none"));
        }

        [Fact]
        public void DirectoryCreateMakesTheMissingFolders()
        {
            this.Fed(typeof(DsDirectoryCreate), this.In("new", "x"), this.In("sub"));

            this.Executer().Execute();

            Assert.DoesNotContain(this.log, x => x.Contains("エラー"));
            Assert.True(Directory.Exists(this.In("new", "x")));
        }

        [Fact]
        public void ExecuterRefusesANewerComponentAndStopsOnCancel()
        {
            var constant = this.Add(typeof(DsInteger), Value("1"));
            var probe = this.Probe(constant);
            var version = constant.Data.Version;
            constant.Data.Version = "999.0";

            this.RunAndExpectError(constant, "バージョンに互換性がありません。");
            Assert.Null(probe.Values);

            constant.Data.Version = version;
            this.log.Clear();
            var executer = this.Executer();
            executer.Cancel = true;
            executer.Execute();
            Assert.True(this.root.IsError);
            Assert.Null(probe.Values);
            Assert.Single(this.log, x => x.Contains("実行が中止されました。"));

            executer = this.Executer();
            executer.Execute();
            Assert.Equal(new object[] { 1 }, probe.Values);
        }
    }
}
