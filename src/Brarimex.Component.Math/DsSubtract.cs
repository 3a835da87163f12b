/*
 * Design-time subtraction component with two inputs and one output. It draws a "－" type image, and
 * on double-click it shows a small edit form with the component's type name and its Japanese
 * description. When the graph runs, GetTask builds a TsSubtract task. That task gets this
 * component's definition path, the three data store GUIDs, and the create and subtract functions
 * taken from TsAppContext.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.GraphUI.GraphUserControl;
using Brarimex.Design.SimpleEditForm;
using Brarimex.Task;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Function.Base;
using Brarimex.Task.Function.Create;

namespace Brarimex.Component.Math
{
    public class DsSubtract : DsSimpleComponent_2_1
    {
        public override string TypeName
        {
            get { return "Subtract"; }
        }

        /// <summary>
        /// The XML data elements are not read here. Only the type image is set, the same as in
        /// Initialize_2_1.
        /// </summary>
        public override void Initialize(System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> data)
        {
            this.InitializeTypeImage("－");
        }

        public override Brarimex.Core.Message.BaseMessage DoubleClick()
        {
            using DsSimpleEditForm_P editForm = new DsSimpleEditForm_P(this);
            editForm.Show(FormSize.Small, this.TypeName, Feature);
            // Returning null means the double-click produces no message for the caller.
            return null;
        }

        private const string Feature = "減算を行います。\r\n配列の値同士の場合は\r\n配列の各要素ごとの減算結果となります。\r\n配列の値と単体の値の場合は\r\n配列の各要素と単体の値の減算結果となります。";

        protected override void Initialize_2_1()
        {
            this.InitializeTypeImage("－");
        }

        protected override TsTask GetTask(TsDataStoreGuid inputDataStore0, TsDataStoreGuid inputDataStore1, TsDataStoreGuid outputDataStore)
        {
            // Both functions come from the shared TsAppContext, so every subtract task uses the
            // same create and subtract instances.
            TsCreateFunction createFunc = TsAppContext.TsCreateFunction;
            TsFunction_2_1 subtractFunc = TsAppContext.TsSubtractFunction;
            return new TsSubtract(this.DefinitionPath, inputDataStore0, inputDataStore1, outputDataStore, createFunc, subtractFunc);
        }
    }
}
