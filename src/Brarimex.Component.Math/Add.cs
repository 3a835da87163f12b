/*
 * Defines the addition component. DsAdd is the design-side block with two inputs and one output.
 * Its GetTask builds a TsAdd task from the two input store ids, the output store id and the create
 * and add functions held by TsAppContext. TsAdd adds no logic of its own and only forwards
 * everything to TsArithmeticOperator, where the calculation runs.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.Linq;

using Brarimex.Task.Data;
using Brarimex.Task.Function.Base;
using Brarimex.Task.Base;
using Brarimex.Task.Function.Create;
using Brarimex.Task;
using Brarimex.Core.Message;
using Brarimex.Utility.Arithmetic;
using Brarimex.Core.App;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.App;
using Brarimex.Design.SimpleEditForm;

namespace Brarimex.Component.Math
{
    public class DsAdd : DsSimpleComponent_2_1
    {
        /// <summary>
        /// Help text shown by DoubleClick. Arrays add element by element, and an array with a
        /// single value adds that value to each element.
        /// </summary>
        const string Feature = "加算を行います。\r\n" +
                  "配列の値同士の場合は\r\n" +
                  "配列の各要素ごとの加算結果となります。\r\n" +
                  "配列の値と単体の値の場合は\r\n" +
                  "配列の各要素と単体の値の加算結果となります。";

        public override string TypeName { get { return "Add"; } }

        /// <summary>
        /// The saved data is ignored, and only the "＋" image is set, as Initialize_2_1 also does.
        /// </summary>
        public override void Initialize(IEnumerable<XElement> data)
        {
            InitializeTypeImage("＋");
        }

        public override BaseMessage DoubleClick()
        {
            using var form = new DsSimpleEditForm_P(this);
            form.Show(FormSize.Small, TypeName, Feature);
            // Null is returned, so closing the form produces no message, unlike
            // DsMathOperator.DoubleClick.
            return null;
        }

        protected override void Initialize_2_1()
        {
            InitializeTypeImage("＋");
        }

        protected override TsTask GetTask(TsDataStoreGuid inputDataStoreGuid0, TsDataStoreGuid inputDataStoreGuid1, TsDataStoreGuid outputDataStoreGuid)
        {
            var createFunc = TsAppContext.TsCreateFunction;
            var addFunc = TsAppContext.TsAddFunction;
            return new TsAdd(DefinitionPath, inputDataStoreGuid0, inputDataStoreGuid1, outputDataStoreGuid, createFunc, addFunc);
        }
    }

    public class TsAdd : TsArithmeticOperator
    {
        public TsAdd(string definitionPath, TsDataStoreGuid inputDataStoreGuid0, TsDataStoreGuid inputDataStoreGuid1, TsDataStoreGuid outputDataStoreGuid,
            TsCreateFunction createFunc, TsFunction_2_1 addFunc)
            : base(definitionPath, inputDataStoreGuid0, inputDataStoreGuid1, outputDataStoreGuid, createFunc, addFunc)
        {
        }
    }
}
