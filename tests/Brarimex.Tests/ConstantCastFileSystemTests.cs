/*
 * Runs jobs of constant, cast and file-system components built through TestJob: each test adds
 * components by type with settings shaped as project-file XML, wires them, attaches a Probe to
 * capture the output values, then runs an executer or expects an error through RunAndExpectError.
 * Each test instance makes its own temporary folder with a known layout and deletes it in Dispose.
 * Dialog tests type into a component's dialog and check its refusal text, update message and saved
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Brarimex.Component.Cast;
using Brarimex.Component.Constant;
using Brarimex.Component.FileSystem;
using Brarimex.Core.Message;
using Brarimex.Design.Component.Base;
using Xunit;

namespace Brarimex.Tests
{
    /// <summary>
    /// Jobs of 002 (constants), 001 (casts) and 004 (file system): components created by class
    /// name, wired as the editor wires them, turned into tasks by GetTask and run by
    /// CtSingleThreadExecuter (008).
    /// </summary>
    public class ConstantCastFileSystemTests : IDisposable
    {
        private readonly TestJob job = new TestJob();
        private readonly List<string> log;
        /// <summary>
        /// A GUID-named folder under the temp path, so each instance gets its own.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ccf-" + Guid.NewGuid().ToString("N"));

        public ConstantCastFileSystemTests()
        {
            // Shares the job's log, where error lines are checked.
            this.log = this.job.Log;
            // dir/a.txt (5 bytes), dir/sub/c.txt, dir/sub/deep/
            Directory.CreateDirectory(Path.Combine(this.dir, "sub", "deep"));
            File.WriteAllText(Path.Combine(this.dir, "a.txt"), "12345");
            // An empty file one level down, for the recursive listing.
            File.WriteAllText(Path.Combine(this.dir, "sub", "c.txt"), "");
        }

        public void Dispose()
        {
            // Recursive, removing the subfolders and anything a test created.
            Directory.Delete(this.dir, true);
        }

        #region job fixture

        private string In(params string[] names)
        {
            // e.g. In("sub", "c.txt") gives dir/sub/c.txt with the platform's separator.
            return Path.Combine(new[] { this.dir }.Concat(names).ToArray());
        }

        /// <summary>A setting as a project file holds it.</summary>
        private static XElement Value(string value, string name = "Value")
        {
            // Value("1.5") gives <Value>1.5</Value>; name renames the element, as for
            // IncludingSubDirectory.
            return new XElement(name, value);
        }

        /// <summary>A string array constant's list, as a project file holds it.</summary>
        private static XElement Values(params string[] values)
        {
            // Values("a", "b") gives <Values><Value>a</Value><Value>b</Value></Values>.
            return new XElement("Values", values.Select(x => new XElement("Value", x)));
        }

        /// <summary>
        /// A component fed by a string array constant of the inputs.
        /// </summary>
        private DsComponentImpl Fed(Type type, params string[] inputs)
        {
            // Each input becomes one element of the source's list.
            var source = this.job.Add(typeof(DsStringArray), Values(inputs));
            var com = this.job.Add(type);
            this.job.Wire(source, com);
            return com;
        }

        private Probe Query(Type type, params string[] inputs)
        {
            return this.job.Probe(this.Fed(type, inputs));
        }

        /// <summary>
        /// Types the text into the component's dialog's value box and presses OK.
        /// </summary>
        private static string EditInDialog(DsComponentImpl com, string text, out BaseMessage update)
        {
            // Returns the dialog's refusal text, null when accepted; update carries the message an
            // accepted edit sends.
            return TestJob.EditInDialog(com, form => TestJob.Find<Control>(form, "valueText").Text = text, out update);
        }

        #endregion

        /// <summary>
        /// Each case: constant type, its setting (null means a list of "a" and "b"), an optional
        /// cast, and the values expected, e.g. DsString "12" through DsStringToInteger gives the
        /// int 12.
        /// </summary>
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
            // The list form for a string array, the single-value form for the rest.
            DsComponentImpl last = this.job.Add(constantType, value == null ? Values("a", "b") : Value(value));
            if (castType != null) {
                var cast = this.job.Add(castType);
                this.job.Wire(last, cast);
                last = cast;
            }
            var probe = this.job.Probe(last);

            // The probe sees the last component's output once the run ends.
            this.job.Executer().Execute();

            Assert.Equal(expected, probe.Values);
        }

        [Fact]
        public void AFloatLoadsAsItWasSavedWhereTheDecimalSeparatorIsAComma()
        {
            // Saved and restored in finally, since the culture is thread-wide and later tests on
            // this thread would see de-DE.
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try {
                // A dot-separated "1.5" must still load as 1.5 when the culture writes 1,5.
                var probe = this.job.Probe(this.job.Add(typeof(DsFloat), Value("1.5")));
                this.job.Executer().Execute();
                Assert.Equal(new object[] { 1.5f }, probe.Values);
            } finally {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Theory]
        [InlineData(typeof(DsStringToInteger), "文字列 -> 整数の変換に失敗しました。値 : x")]
        [InlineData(typeof(DsStringToFloat), "文字列 -> 実数の変換に失敗しました。値 : x")]
        public void CastOfABadStringFailsWithItsMessage(Type castType, string message)
        {
            // "7" converts but "x" fails; the message ends with the bad value.
            var cast = this.Fed(castType, "7", "x");
            var probe = this.job.Probe(cast);

            this.job.RunAndExpectError(cast, message);
            // The probe gets no values once the cast fails.
            Assert.Null(probe.Values);
        }

        [Theory]
        [InlineData(typeof(DsInteger), "abc", "Integer_Error_001", "12")]
        [InlineData(typeof(DsFloat), "1.5.1", "Single_Error_001", "2.5")]
        [InlineData(typeof(DsBooleanArray), "1 2", "BooleanArray_Error_001", "1 0")]
        public void ConstantDialogsRefuseWhatTheirCheckRefuses(Type type, string bad, string errorKey, string good)
        {
            var com = this.job.Add(type);
            BaseMessage update;
            // Settings snapshot to compare after the refused edit.
            var saved = com.DataToXElement().Single().ToString();
            var refusal = EditInDialog(com, bad, out update);

            var resource = new ResourceManager("Brarimex.Component.Constant.Properties.Resource", type.Assembly);
            // The refusal is the resource string under errorKey in the component's own assembly.
            Assert.Equal(resource.GetString(errorKey), refusal);
            // Guards against a missing resource and a missing refusal both being null and passing
            // as equal.
            Assert.False(string.IsNullOrEmpty(refusal));
            Assert.Null(update);
            // A refused edit leaves the settings as they were.
            Assert.Equal(saved, com.DataToXElement().Single().ToString());

            // The good value is accepted and sends an update.
            Assert.Null(EditInDialog(com, good, out update));

            Assert.NotNull(update);
            var probe = this.job.Probe(com);
            this.job.Executer().Execute();
            // Values joined by spaces, booleans as 1 or 0, so e.g. true, false reads "1 0" like
            // the typed text.
            Assert.Equal(good, string.Join(" ", probe.Values.Select(x => x is bool ? ((bool)x ? "1" : "0") : Convert.ToString(x))));
        }

        [Fact]
        public void AStringArrayTypedInItsDialogGivesOneValueALine()
        {
            var com = this.job.Add(typeof(DsStringArray));
            BaseMessage update;

            // Mono's multi-line box ends the lines typed into it with a bare line feed.
            Assert.Null(EditInDialog(com, "pear\napple\npear", out update));

            var probe = this.job.Probe(com);
            this.job.Executer().Execute();
            // Duplicates and order are kept, one value per line.
            Assert.Equal(new object[] { "pear", "apple", "pear" }, probe.Values);
        }

        [Fact]
        public void PathQueriesAnswerForEachPath()
        {
            var file = this.In("a.txt");
            // Per path: the file true, the missing file false, the folder false.
            var fileExists = this.Query(typeof(DsFileExists), file, this.In("none.txt"), this.dir);
            var directoryExists = this.Query(typeof(DsDirectoryExists), file, this.dir);
            var fileName = this.Query(typeof(DsGetFileName), file);
            var withoutExtension = this.Query(typeof(DsGetFileNameWithoutExtension), file);
            var directoryName = this.Query(typeof(DsGetDirectoryName), file);
            // a.txt holds 5 bytes.
            var fileSize = this.Query(typeof(DsGetFileSize), file);

            this.job.Executer().Execute();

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
            // Two folders pair with "b.txt" and "c"; one folder against two names has different
            // lengths and fails.
            var path1 = this.job.Add(typeof(DsStringArray), Values(Enumerable.Repeat(this.dir, folders).ToArray()));
            var path2 = this.job.Add(typeof(DsStringArray), Values("b.txt", "c"));
            var combine = this.job.Add(typeof(DsPathCombine));
            this.job.Wire(path1, combine, 0);
            this.job.Wire(path2, combine, 1);
            var probe = this.job.Probe(combine);

            if (names == null) {
                this.job.RunAndExpectError(combine, "パス1のデータ長とパス2のデータ長が異なります。");
                return;
            }
            this.job.Executer().Execute();
            Assert.Equal(names.Select(x => (object)this.In(x)), probe.Values);
        }

        [Theory]
        [InlineData(typeof(DsGetFiles), "false", new[] { "a.txt" })]
        [InlineData(typeof(DsGetFiles), "true", new[] { "a.txt", "sub/c.txt" })]
        [InlineData(typeof(DsGetDirectories), "false", new[] { "sub" })]
        [InlineData(typeof(DsGetDirectories), "true", new[] { "sub", "sub/deep" })]
        public void ListingFollowsTheSubfolderSetting(Type type, string includingSubDirectory, string[] expected)
        {
            var folder = this.job.Add(typeof(DsString), Value(this.dir));
            // Whether listing goes into subfolders.
            var list = this.job.Add(type, Value(includingSubDirectory, "IncludingSubDirectory"));
            this.job.Wire(folder, list);
            var probe = this.job.Probe(list);

            this.job.Executer().Execute();

            // Expected names are split on '/' and rejoined by In, so the platform separator is
            // used.
            Assert.Equal(expected.Select(x => (object)this.In(x.Split('/'))), probe.Values);
        }

        [Theory]
        [InlineData(typeof(DsGetFiles))]
        [InlineData(typeof(DsGetDirectories))]
        public void ListingAMissingFolderFails(Type type)
        {
            var list = this.Fed(type, this.In("none"));
            // The probe is added though only the error is checked.
            this.job.Probe(list);

            this.job.RunAndExpectError(list, "フォルダが存在しません。フォルダパス : " + this.In("none"));
        }

        [Fact]
        public void DirectoryCreateMakesTheMissingFolders()
        {
            // new/x needs two levels made; sub already exists and must not fail.
            this.Fed(typeof(DsDirectoryCreate), this.In("new", "x"), this.In("sub"));

            this.job.Executer().Execute();

            // No logged line holds the error word checked here.
            Assert.DoesNotContain(this.log, x => x.Contains("エラー"));
            Assert.True(Directory.Exists(this.In("new", "x")));
        }

        [Fact]
        public void ExecuterRefusesANewerComponentAndStopsOnCancel()
        {
            var constant = this.job.Add(typeof(DsInteger), Value("1"));
            var probe = this.job.Probe(constant);
            var version = constant.Data.Version;
            // A version newer than the executer accepts.
            constant.Data.Version = "999.0";

            this.job.RunAndExpectError(constant, "バージョンに互換性がありません。");
            Assert.Null(probe.Values);

            // Restored so the later runs pass the version check.
            constant.Data.Version = version;
            // Cleared so Single counts only this run's line.
            this.log.Clear();
            var executer = this.job.Executer();
            // Set before Execute: the root is marked in error and no values reach the probe.
            executer.Cancel = true;
            executer.Execute();
            Assert.True(this.job.Root.IsError);
            Assert.Null(probe.Values);
            Assert.Single(this.log, x => x.Contains("実行が中止されました。"));

            // A fresh executer runs the job fully, giving 1.
            executer = this.job.Executer();
            executer.Execute();
            Assert.Equal(new object[] { 1 }, probe.Values);
        }
    }
}
