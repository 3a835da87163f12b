/*
 * Defines a design component that parses a list of strings into a list of floats, one value per
 * input string in order. The designer sets the caption image through Initialize or Initialize_1_1
 * and shows a description form on DoubleClick. GetTask builds the runtime task that reads from the
 * input data store, runs the parsing lambda and writes to the output data store.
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

    public class DsStringToFloat : DsSimpleComponent_1_1
    {
        public override string TypeName
        {
            get {
                return "StringToFloat";
            }
        }

        public override int DefaultWidth {
            get {
                return 120;
            }
        }


        /// <summary>
        /// The XML data is ignored; the caption matches the one set by Initialize_1_1.
        /// </summary>
        public override void Initialize(IEnumerable<XElement> data) {
            base.InitializeTypeImage("文字列 -> 実数");
        }

        public override Brarimex.Core.Message.BaseMessage DoubleClick() {
            using DsSimpleEditForm_P form = new DsSimpleEditForm_P(this);
            form.Show(FormSize.Small, TypeName, "文字列を実数に変換します。");
            return null;
        }


        protected override void Initialize_1_1() 
        {
            base.InitializeTypeImage("文字列 -> 実数");
        }
 
        protected override TsTask GetTask(Brarimex.Task.Data.TsDataStoreGuid inputDataStoreGuid, Brarimex.Task.Data.TsDataStoreGuid outputDataStoreGuid) 
        {
			Func<List<string>, List<float>> function = list => {
				var resultList = new List<float>(list.Count);
				// Given to CastUtils.ToSingle as its failure handler; it throws
				// InvalidCastException naming the offending string, so if ToSingle calls it the
				// whole list conversion stops and no partial list is returned.
				Func<string, float> failureAction = x => {throw new InvalidCastException("文字列 -> 実数の変換に失敗しました。値 : " + x);};
				list.ForEach(x => resultList.Add(CastUtils.ToSingle(x, failureAction)));
				return resultList;
			};
			return new TsFuncTask_1_1__N_N<string, float>(DefinitionPath, inputDataStoreGuid, outputDataStoreGuid, function);
        }


	}
}
