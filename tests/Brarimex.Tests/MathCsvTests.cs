/*
 * Drives the math and CSV components through a TestJob fixture, the way a job built in the editor
 * would run. Each test adds components, sets them through their dialogs or through XElement
 * settings, feeds source lists into their inputs and wires probes to their outputs. It then runs
 * the job and asserts either the values each probe collected or the error text the component
 * reported. The Inputs, Csv and Wire helpers wrap the dialog edits and the wiring, and the CSV
 * tests pass text through temporary files. One test turns on a process-wide auto-cast flag and
 * restores it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Brarimex.Component.Csv;
using Brarimex.Component.Math;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Utility;
using Brarimex.Task;
using Xunit;

namespace Brarimex.Tests
{
    /// <summary>
    /// The math and CSV components, each run as a user runs it: placed in a job, set in its dialog
    /// or as a project file sets it, wired, turned into tasks by GetTask and executed by
    /// CtSingleThreadExecuter.
    /// </summary>
    public class MathCsvTests
    {
        #region job fixture

        /// <summary>Sets the number of inputs in the component's dialog.</summary>
        private static T Inputs<T>(T com, int count) where T : DsComponentImpl
        {
            // The dialog control is found by its designer name, and EditInDialog hands back the
            // same component, so a call can wrap job.Add directly, as in Inputs(job.Add<DsAnd>(),
            // 3).
            return TestJob.EditInDialog(com, form => TestJob.Find<NumericUpDown>(form, "inputDataLengthUpDown").Value = count);
        }

        /// <summary>Fills the CSV reader's or writer's dialog.</summary>
        private static T Csv<T>(T com, bool hasHeader, int columnLength, string delimiter = ",", int codePage = 65001) where T : DsComponentImpl
        {
            // The combo boxes are set through SelectedValue, so they are matched by value (an
            // Encoding object and the delimiter string), not by the text they display; the default
            // code page 65001 is UTF-8.
            return TestJob.EditInDialog(com, form => {
                TestJob.Find<ComboBox>(form, "encodingComboBox").SelectedValue = Encoding.GetEncoding(codePage);
                TestJob.Find<CheckBox>(form, "hasHeaderCheckButton").Checked = hasHeader;
                TestJob.Find<ComboBox>(form, "delimiterComboBox").SelectedValue = delimiter;
                TestJob.Find<NumericUpDown>(form, "columnLengthUpDown").Value = columnLength;
            });
        }

        /// <summary>Feeds the component and wires its output into a probe.</summary>
        private static Probe Wire(TestJob job, DsComponentImpl com, params DsComponentImpl[] sources)
        {
            // Sources are fed in argument order, so the first source goes to input 0, and the
            // probe is wired only after the inputs are in place.
            job.Feed(com, sources);
            return job.Probe(com);
        }

        #endregion

        #region math

        /// <summary>
        /// Each case holds the component type, both inputs and the expected output, boxed as
        /// object[] to match probe.Values. A second input of one value is applied to every element:
        /// 5-2=3 and 7-2=5, and 9/3=3 and 6/3=2.
        /// </summary>
        public static IEnumerable<object[]> ArithmeticCases()
        {
            yield return new object[] { typeof(DsAdd), new[] { 1, 2, 3 }, new[] { 10, 20, 30 }, new object[] { 11, 22, 33 } };
            yield return new object[] { typeof(DsSubtract), new[] { 5, 7 }, new[] { 2 }, new object[] { 3, 5 } };
            yield return new object[] { typeof(DsDivide), new[] { 9, 6 }, new[] { 3 }, new object[] { 3, 2 } };
        }

        /// <summary>
        /// For equal lengths the lists pair up by index: DsAdd gives 1+10, 2+20 and 3+30, which is
        /// 11, 22 and 33.
        /// </summary>
        [Theory]
        [MemberData(nameof(ArithmeticCases))]
        public void ArithmeticWorksElementWiseAndBroadcastsASingleValue(Type type, int[] in0, int[] in1, object[] expected)
        {
            var job = new TestJob();
            var probe = Wire(job, job.Add(type), job.Source(in0), job.Source(in1));
            job.Run();
            Assert.Equal(expected, probe.Values);
        }

        [Fact]
        public void ArithmeticCastsIntToFloatWhileAutoCastIsOn()
        {
            // AutoCastEnabled is static and shared by every test in the process, so the finally
            // block sets it back to false even if an assertion fails.
            try {
                TsAppContext.AutoCastEnabled = true;
                var job = new TestJob();
                var probe = Wire(job, job.Add<DsSubtract>(), job.Source(5, 7), job.Source(0.5f));
                job.Run();
                // With the int inputs cast to float, 5-0.5 gives 4.5f and 7-0.5 gives 6.5f.
                Assert.Equal(new object[] { 4.5f, 6.5f }, probe.Values);
            }
            finally {
                TsAppContext.AutoCastEnabled = false;
            }
        }

        [Fact]
        public void ArithmeticOnListsOfDifferentLengthsFails()
        {
            var job = new TestJob();
            var add = job.Add<DsAdd>();
            Wire(job, add, job.Source(1, 2), job.Source(1, 2, 3));
            // Neither list has a single value to apply across the other, so lengths 2 and 3 cannot
            // pair up and the add component must report this error.
            job.RunAndExpectError(add, "入力データの数が不正です");
        }

        /// <summary>
        /// Each operator compares 1, 2 and 3 against the single value 2; for example, ＜＝ gives
        /// true, true, false. The symbols are the full-width forms that the component stores.
        /// </summary>
        [Theory]
        [InlineData("＝＝", new[] { false, true, false })]
        [InlineData("！＝", new[] { true, false, true })]
        [InlineData("＜", new[] { true, false, false })]
        [InlineData("＜＝", new[] { true, true, false })]
        [InlineData("＞", new[] { false, false, true })]
        [InlineData("＞＝", new[] { false, true, true })]
        public void CompareUsesItsOperator(string symbol, bool[] expected)
        {
            var job = new TestJob();
            // The operator is given as an XElement, the way a loaded project would set it, rather
            // than through the dialog.
            var compare = job.Add<DsRelationalOperator>(new XElement("ComparationType", symbol));
            var probe = Wire(job, compare, job.Source(1, 2, 3), job.Source(2));
            job.Run();
            Assert.Equal(expected.Cast<object>(), probe.Values);
            // The component's only saved setting must return the same symbol it was given.
            Assert.Equal(symbol, compare.DataToXElement().Single().Value);
        }

        [Fact]
        public void AndCombinesTheNumberOfInputsSetInItsDialog()
        {
            var job = new TestJob();
            // The third input's single true applies to every position, so the results are
            // T&T&T=true, T&F&T=false and F&T&T=false.
            var and = Inputs(job.Add<DsAnd>(), 3);
            var probe = Wire(job, and, job.Source(true, true, false), job.Source(true, false, true), job.Source(true));
            job.Run();
            Assert.Equal(new object[] { true, false, false }, probe.Values);
        }

        /// <summary>
        /// The inputs are {1,2,3}, {2,3,4} and {4,5}. Concat keeps all eight values in order, and
        /// Union keeps the first of each, 1 to 5. Except leaves the values of the first list found
        /// in no later one, which is only 1. Intersect is empty, because no value is in all three.
        /// </summary>
        public static IEnumerable<object[]> AggregateCases()
        {
            yield return new object[] { typeof(DsConcat), new object[] { 1, 2, 3, 2, 3, 4, 4, 5 } };
            yield return new object[] { typeof(DsUnion), new object[] { 1, 2, 3, 4, 5 } };
            yield return new object[] { typeof(DsExcept), new object[] { 1 } };
            yield return new object[] { typeof(DsIntersect), new object[0] };
        }

        [Theory]
        [MemberData(nameof(AggregateCases))]
        public void SetOperationsFoldTheInputsSetInTheirDialog(Type type, object[] expected)
        {
            var job = new TestJob();
            var com = Inputs(job.Add(type), 3);
            var probe = Wire(job, com, job.Source(1, 2, 3), job.Source(2, 3, 4), job.Source(4, 5));
            job.Run();
            Assert.Equal(expected, probe.Values);
        }

        [Fact]
        public void DistinctKeepsTheFirstOfEachValue()
        {
            var job = new TestJob();
            // The later 2s and the second 1 are dropped, and the order of first appearance is
            // kept.
            var probe = Wire(job, job.Add<DsDistinct>(), job.Source(1, 6, 2, 3, 2, 4, 5, 1, 2));
            job.Run();
            Assert.Equal(new object[] { 1, 6, 2, 3, 4, 5 }, probe.Values);
        }

        [Fact]
        public void SetOperationOnMixedTypesFails()
        {
            var job = new TestJob();
            var concat = job.Add<DsConcat>();
            // Lists of int and string cannot be combined, so concat must fail with this message.
            Wire(job, concat, job.Source(1), job.Source("1"));
            job.RunAndExpectError(concat, "対応していないデータ型です");
        }

        [Fact]
        public void RandomDrawsWithoutBoundsOrWithinItsBounds()
        {
            var job = new TestJob();
            // Without a RandomType element the component draws 20 non-negative ints. The MinMax
            // component draws 50 values from -2 to 1.
            var free = Wire(job, job.Add<DsRandom>(new XElement("Length", "20")));
            var bounded = Wire(job, job.Add<DsRandom>(new XElement("RandomType", "MinMax"), new XElement("Length", "50"),
                new XElement("MinValue", "-2"), new XElement("MaxValue", "1")));
            job.Run();
            Assert.Equal(20, free.Values.Length);
            Assert.All(free.Values, x => Assert.True((int)x >= 0));
            // The expected set is -2, -1 and 0, with 1 never drawn, so the upper bound is
            // exclusive; the assertion also expects all three values to appear among the 50 draws.
            Assert.Equal(new object[] { -2, -1, 0 }, bounded.Values.Distinct().OrderBy(x => x));
        }

        /// <summary>Chooses bounds from two inputs in the random component's dialog.</summary>
        private static DsRandom ExternalMinMax(DsRandom random)
        {
            return TestJob.EditInDialog(random, form => {
                // The dialog sets the same settings that the XElement form sets in the previous
                // test: the random type and the length, here 3.
                TestJob.Find<ComboBox>(form, "randomTypeComboBox").SelectedValue = MdRandom.RandomType.ExternalMinMax;
                TestJob.Find<TextBox>(form, "lengthText").Text = "3";
            });
        }

        [Fact]
        public void RandomTakesItsBoundsFromTwoInputsOfOneValueEach()
        {
            var job = new TestJob();
            // With a bound of 7 and an exclusive bound of 8, the only value that can be drawn is
            // 7, so all three draws are 7.
            var probe = Wire(job, ExternalMinMax(job.Add<DsRandom>()), job.Source(7), job.Source(8));
            job.Run();
            Assert.Equal(new object[] { 7, 7, 7 }, probe.Values);

            // A fresh job keeps the first job's components out of this run, and input 0 with two
            // values must be refused.
            job = new TestJob();
            var failing = ExternalMinMax(job.Add<DsRandom>());
            Wire(job, failing, job.Source(7, 8), job.Source(9));
            job.RunAndExpectError(failing, "入力0のデータ数は1");
        }

        #endregion

        #region csv

        /// <summary>Wires a probe to each output of the component.</summary>
        private static List<Probe> ProbeAll(TestJob job, DsComponentImpl com)
        {
            // One probe is wired to each output port in index order, so the CSV tests find port i
            // at probes[i].
            return Enumerable.Range(0, com.OutputPortCollection.Count).Select(i => job.Probe(com, i)).ToList();
        }

        private static string TempFile(string text, Encoding encoding)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, text, encoding);
            return path;
        }

        [Theory]
        [InlineData(true, ",", 932)]
        [InlineData(false, "\t", 65001)]
        public void CsvReadsWithOrWithoutHeaderCommaOrTabInTheEncodingOfItsDialog(bool hasHeader, string delimiter, int codePage)
        {
            var encoding = Encoding.GetEncoding(codePage);
            // The spaces around りんご and 1 are expected to be trimmed. The quoted field keeps its
            // comma as part of the value.
            var text = (hasHeader ? "名前,値\n" : "") + " りんご , 1\n\"み,かん\",2\n";
            // The delimiter replacement also rewrites the comma inside the quoted field, so the
            // second Replace puts that comma back; with a comma delimiter both replacements leave
            // the text unchanged.
            var path = TempFile(text.Replace(",", delimiter).Replace("み" + delimiter + "かん", "み,かん"), encoding);
            var job = new TestJob();
            var reader = Csv(job.Add<DsCsvReader>(), hasHeader, 2, delimiter, codePage);
            job.Feed(reader, job.Source(path));
            var probes = ProbeAll(job, reader);
            job.Run();
            // Each data port carries one column from top to bottom. When there is a header, the
            // header row comes out on an extra port in front of the data ports.
            var expected = new List<object[]> { new object[] { "りんご", "み,かん" }, new object[] { "1", "2" } };
            if (hasHeader) {
                expected.Insert(0, new object[] { "名前", "値" });
            }
            Assert.Equal(expected, probes.Select(x => x.Values));
        }

        [Fact]
        public void CsvReadFailsWhenTheFirstRowHasFewerFieldsThanColumns()
        {
            var job = new TestJob();
            var reader = Csv(job.Add<DsCsvReader>(), false, 2);
            // The first row has one field against two columns, so the read fails even though the
            // second row is complete.
            job.Feed(reader, job.Source(TempFile("a\nb,c\n", Encoding.UTF8)));
            // The probes are wired only so that the outputs are connected; their values are not
            // checked.
            ProbeAll(job, reader);
            job.RunAndExpectError(reader, "範囲外の列を読み込もうとしました。");
        }

        [Fact]
        public void CsvReaderShrinksTheDataPortsBehindItsHeaderPort()
        {
            var reader = Csv(new TestJob().Add<DsCsvReader>(), true, 3);
            // With a header and 3 columns the reader has four output ports: the header port first,
            // then one per column.
            var ports = Enumerable.Range(0, 4).Select(reader.OutputPortCollection.GetPort).ToList();
            Csv(reader, true, 2);
            // After the change to 2 columns, the remaining ports must equal the first three ports
            // from before, so only the last data port is removed and the others are kept.
            Assert.Equal(ports.Take(3), Enumerable.Range(0, reader.OutputPortCollection.Count).Select(reader.OutputPortCollection.GetPort));
        }

        [Fact]
        public void TabDelimiterSurvivesSavingAndLoading()
        {
            var job = new TestJob();
            foreach (var com in new DsComponentImpl[] { job.Add<DsCsvReader>(), job.Add<DsCsvWriter>() }) {
                Csv(com, false, 1, "\t");
                // Writing the settings out as text and parsing them back mirrors saving and then
                // loading a project, for both the reader and the writer.
                var saved = XElement.Parse(new XElement("Data", com.DataToXElement()).ToString());
                com.Initialize(saved.Elements());
                Assert.Equal("\t", com.DataToXElement().Single(x => x.Name == "Delimiter").Value);
            }
        }

        /// <summary>
        /// The writer quotes every field, ends each row with CRLF and writes an embedded quote as a
        /// backslash-escaped quote. Each row takes one element from every column.
        /// </summary>
        [Theory]
        [InlineData(true, "\"名前\",\"値\"\r\n\"a\",\"1\"\r\n\"b,\\\"c\\\"\",\"2\"\r\n")]
        [InlineData(false, "\"a\",\"1\"\r\n\"b,\\\"c\\\"\",\"2\"\r\n")]
        public void CsvWritesStringColumnsWithOrWithoutHeaderThatCsvReadReadsBack(bool hasHeader, string expected)
        {
            var path = Path.GetTempFileName();
            var job = new TestJob();
            var writer = Csv(job.Add<DsCsvWriter>(), hasHeader, 2);
            // Input 0 is the file path. The header list, when present, goes in front of the column
            // lists.
            var sources = new List<DsComponentImpl> { job.Source(path), job.Source("a", "b,\"c\""), job.Source("1", "2") };
            if (hasHeader) {
                sources.Insert(1, job.Source("名前", "値"));
            }
            job.Feed(writer, sources.ToArray());
            var reader = Csv(job.Add<DsCsvReader>(), hasHeader, 2);
            var readPath = job.Source(path);
            job.Feed(reader, readPath);
            // A sequence wire from the writer's end runs the reader after it.
            job.DsCollection.Add(DsComponentConnectionUtils.ConnectForSeq(writer.Data.ToPortCollection.GetPort(0), readPath.Data.FromPortCollection.GetPort(0)));
            // The reader reads the file the writer wrote, so its probes show what a round trip
            // gives back.
            var probes = ProbeAll(job, reader);
            job.Run();
            // The file is read as UTF-8, the encoding the Csv helper sets by default.
            Assert.Equal(expected, File.ReadAllText(path, Encoding.UTF8));
            // The first data column is at port 1 when the header port comes first. The reader must
            // undo the escaping and give back b,"c".
            Assert.Equal(new object[] { "a", "b,\"c\"" }, probes[hasHeader ? 1 : 0].Values);
        }

        [Fact]
        public void CsvWriteOfNonStringDataFails()
        {
            var job = new TestJob();
            var writer = job.Add<DsCsvWriter>();
            // The writer, left at its default settings, is given int data instead of strings.
            job.Feed(writer, job.Source(Path.GetTempFileName()), job.Source(1, 2));
            job.RunAndExpectError(writer, "書き込めるデータは文字列型のみです");
        }

        #endregion
    }
}
