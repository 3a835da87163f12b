/*
 * Defines a design component that turns a list of floats into a list of strings, one output per
 * input and in the same order. The designer calls Initialize or Initialize_1_1 to set the caption
 * image, DoubleClick to show a small description form, and GetTask to build the runtime task
 * linking the given input and output data stores through the conversion lambda.
 */
namespace Brarimex.Component.Cast
{
using Brarimex.Component;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.SimpleEditForm;
using Brarimex.Task.Base;
using Brarimex.Task.Func;
using Brarimex.Utility.Cast;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

    public class DsFloatToString : DsSimpleComponent_1_1
    {
        public override string TypeName
        {
            get {
                return "FloatToString";
            }
        }

        public override int DefaultWidth {
            get {
                return 120;
            }
        }

        /// <summary>
        /// The XML data is not read; only the same caption as Initialize_1_1 is set.
        /// </summary>
        public override void Initialize(IEnumerable<XElement> data) {
            base.InitializeTypeImage("実数 -> 文字列");
        }

        public override Brarimex.Core.Message.BaseMessage DoubleClick() {
            using DsSimpleEditForm_P form = new DsSimpleEditForm_P(this);
            form.Show(FormSize.Small, TypeName, "実数を文字列に変換します。");
            return null;
        }


        protected override void Initialize_1_1() 
        {
            base.InitializeTypeImage("実数 -> 文字列");
        }
 
        protected override TsTask GetTask(Brarimex.Task.Data.TsDataStoreGuid inputDataStoreGuid, Brarimex.Task.Data.TsDataStoreGuid outputDataStoreGuid) 
        {
			// The capacity is preset from list.Count, so an empty list gives an empty result and a
			// null list throws there.
			Func<List<float>, List<string>> function = list => {
				var resultList = new List<string>(list.Count);
				list.ForEach(x => resultList.Add(CastUtils.ToString(x)));
				return resultList;
			};
			return new TsFuncTask_1_1__N_N<float, string>(DefinitionPath, inputDataStoreGuid, outputDataStoreGuid, function);
        }


	}
}
