/*
 * Defines a design component that parses a list of strings into a list of ints, keeping input
 * order and count. Initialize and Initialize_1_1 set the same caption image, DoubleClick displays
 * a small form with the description, and GetTask returns a task that feeds the input data store's
 * list through the parsing lambda into the output data store.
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

    public class DsStringToInteger : DsSimpleComponent_1_1
    {
        public override string TypeName
        {
            get {
                return "StringToInteger";
            }
        }

        public override int DefaultWidth {
            get {
                return 120;
            }
        }

        public override void Initialize(IEnumerable<XElement> data) {
            base.InitializeTypeImage("文字列 -> 整数");
        }

        /// <summary>
        /// The form lives only until the method exits, when the using declaration disposes it, and
        /// null is always returned.
        /// </summary>
        public override Brarimex.Core.Message.BaseMessage DoubleClick() {
            using DsSimpleEditForm_P form = new DsSimpleEditForm_P(this);
            form.Show(FormSize.Small, TypeName, "文字列を整数に変換します。");
            return null;
        }


        protected override void Initialize_1_1() 
        {
            base.InitializeTypeImage("文字列 -> 整数");
        }
 
        protected override TsTask GetTask(Brarimex.Task.Data.TsDataStoreGuid inputDataStoreGuid, Brarimex.Task.Data.TsDataStoreGuid outputDataStoreGuid) 
        {
			Func<List<string>, List<int>> function = list => {
				var resultList = new List<int>(list.Count);
				// The handler has an int return type only to match the signature CastUtils.ToInt32
				// expects; it never returns, because it throws InvalidCastException with the
				// offending value, which stops the remaining elements from being converted.
				Func<string, int> failureAction = x => {throw new InvalidCastException("文字列 -> 整数の変換に失敗しました。値 : " + x);};
				list.ForEach(x => resultList.Add(CastUtils.ToInt32(x, failureAction)));
				return resultList;
			};
			return new TsFuncTask_1_1__N_N<string, int>(DefinitionPath, inputDataStoreGuid, outputDataStoreGuid, function);
        }


	}
}
