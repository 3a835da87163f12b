/*
 * Defines a design-time component that holds one boolean constant and turns it into a task that
 * outputs that value. Its value can be set in four ways: loaded from saved XML in Initialize,
 * applied from a parameter dictionary, edited through a modal dialog on double-click, or set to
 * false by Initialize_0_1. After each load or edit, the type image is refreshed from the value's
 * string form. StBoolean_P moves the value between the component and the dialog's view.
 */
using System.Collections.Generic;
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
    public class DsBoolean : DsSimpleComponent_0_1
    {
        private struct Property
        {
            public const string Value = "Value";
        }

        internal bool Value { get; set; }

        public override void Initialize(IEnumerable<XElement> data)
        {
            foreach (var e in data)
            {
                if (e.Name==Property.Value)
                {
                    // If several Value elements are present, the last one wins; the fallback
                    // lambda yields false.
                    Value=CastUtils.ToBoolean(e.Value,x => default(bool));
                }
            }
            InitializeTypeImage(CastUtils.ToString(Value));
        }

        public override Core.Message.BaseMessage DoubleClick()
        {
            // The XML is captured before the dialog can change Value, so the update message
            // carries both the old and the new state.
            var oldXElement = GetXElement();
            var result = ShowDialog();
            if (!(result==FormResult.OK))
            {
                // A cancelled or non-OK dialog returns null, and no update message is produced.
                return null;
            }
            InitializeTypeImage(CastUtils.ToString(Value));
            return new UpdateComponentMessage(oldXElement,GetXElement());
        }

        public override void SetParameter(IDictionary<string, string> paramList)
        {
            foreach (var e in paramList)
            {
                if (e.Key==Property.Value)
                {
                    Value=CastUtils.ToBoolean(paramList[Property.Value],x => default(bool));
                }
            }
        }

        public override IEnumerable<XElement> DataToXElement()
        {
            return new List<XElement>{new XElement(Property.Value,Value)};
        }

        /// <summary>
        /// Sets the default for a newly created component: false.
        /// </summary>
        protected override void Initialize_0_1()
        {
            Value=false;
            InitializeTypeImage(CastUtils.ToString(Value));
        }

        protected virtual FormResult ShowDialog()
        {
            using (var p = new StBoolean_P(this))
            using (var v = new StBoolean_V())
            {
                // The presenter must be attached to the view before the dialog opens, so the
                // presenter can load and save the value.
                p.View=v;
                v.ShowDialog();
                return v.Result;
            }
        }

        protected override TsTask GetTask(TsDataStoreGuid outputDataStoreGuid)
        {
            // The lambda reads Value when the task runs, so it outputs the value current at that
            // time.
            return new TsFuncTask_0_1____1<bool>(DefinitionPath,outputDataStoreGuid,() => Value);
        }
    }

    internal class StBoolean_P : DsEditForm_P<StBoolean_VI,DsBoolean>
    {
        public StBoolean_P(DsBoolean com) : base(com) {}

        public override void Load()
        {
            View.Value=Component.Value;
            View.Initialize();
        }

        public override void Save()
        {
            // Copies the edited value back; the dialog's Value is written here only.
            Component.Value=View.Value;
        }
    }
}
