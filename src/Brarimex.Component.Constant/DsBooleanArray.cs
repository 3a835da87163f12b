/*
 * Defines a design-time component that holds a list of booleans and produces a task that outputs
 * the whole list. The list is stored and edited as space-separated "1"/"0" tokens, so
 * [true,false,true] becomes "1 0 1". BooleanArrayUtils converts between that text and the list,
 * and the same format is used for XML, the type image and the edit dialog. StBooleanArray_P loads
 * the text into the view. It validates every token before Save parses the text back into the
 * component's list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brarimex.Component.Constant.Properties;
using Brarimex.Design;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.EditForm;
using Brarimex.Design.Message;
using Brarimex.Task;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Func;
using Brarimex.Utility;
using Brarimex.Utility.Cast;
using Brarimex.Window;
using Brarimex.Window.Core;

namespace Brarimex.Component.Constant
{
    public class DsBooleanArray : DsSimpleComponent_0_1
    {
        private struct Property
        {
            public const string Value = "Value";
        }

        internal List<bool> Value { get; set; }

        public override void Initialize(IEnumerable<XElement> data)
        {
            foreach (var e in data)
            {
                if (e.Name==Property.Value)
                {
                    // Parsing is lenient here: any token other than 1 becomes false, so "1 x 2"
                    // loads as [true,false,false].
                    Value=e.Value.ToBooleanList().ToList();
                }
            }
            InitializeTypeImage(BooleanArrayUtils.ToString(Value));
        }

        public override Core.Message.BaseMessage DoubleClick()
        {
            // The XML is captured before the dialog, so the update message holds both the old and
            // the new list.
            var oldXElement = GetXElement();
            var result = ShowDialog();
            if (!(result==FormResult.OK))
            {
                return null;
            }
            InitializeTypeImage(BooleanArrayUtils.ToString(Value));
            return new UpdateComponentMessage(oldXElement,GetXElement());
        }

        public override IEnumerable<XElement> DataToXElement()
        {
            return new List<XElement>{new XElement(Property.Value,BooleanArrayUtils.ToString(Value))};
        }

        protected override void Initialize_0_1()
        {
            // A new component starts with one element, [false].
            Value=new[]{false}.ToList();
            InitializeTypeImage(BooleanArrayUtils.ToString(Value));
        }

        protected virtual FormResult ShowDialog()
        {
            using (var p = new StBooleanArray_P(this))
            using (var v = new StBooleanArray_V())
            {
                p.View=v;
                return v.ShowModal();
            }
        }

        protected override TsTask GetTask(TsDataStoreGuid outputDataStoreGuid)
        {
            return new TsFuncTask_0_1____N<bool>(DefinitionPath,outputDataStoreGuid,() => Value);
        }
    }

    internal static class BooleanArrayUtils
    {
        internal static string ToString(IEnumerable<bool> valueList)
        {
            return string.Join(" ",valueList.Select(x => x ? "1" : "0"));
        }

        /// <summary>
        /// Splits on single spaces only, so an empty string yields one empty token and therefore
        /// [false].
        /// </summary>
        internal static IEnumerable<bool> ToBooleanList(this string value)
        {
            return value.Split(' ')
                    .Select(x => CastUtils.ToInt32(x,y => 0)==1);
        }
    }

    internal class StBooleanArray_P : DsEditForm_P<StBooleanArray_VI,DsBooleanArray>
    {
        public StBooleanArray_P(DsBooleanArray com) : base(com) {}

        public override void Load()
        {
            View.Value=BooleanArrayUtils.ToString(Component.Value);
            View.Initialize();
        }

        public override void Save()
        {
            Component.Value=View.Value.ToBooleanList().ToList();
        }

        /// <summary>
        /// Returns null when the text is valid; otherwise it marks the view field and returns the
        /// error text. Every token must parse as an integer equal to 0 or 1.
        /// </summary>
        public override string Check()
        {
            var value = View.Value;
            foreach (var e in value.Split(' '))
            {
                int r;
                // Consecutive spaces produce empty tokens, which fail TryParse, so "1  0" is
                // rejected.
                if (!int.TryParse(e,out r))
                {
                    View.SetValueError(Resource.BooleanArray_Error_001);
                    return Resource.BooleanArray_Error_001;
                }
                if (r!=0 && r!=1)
                {
                    View.SetValueError(Resource.BooleanArray_Error_001);
                    return Resource.BooleanArray_Error_001;
                }
            }
            return null;
        }
    }
}
