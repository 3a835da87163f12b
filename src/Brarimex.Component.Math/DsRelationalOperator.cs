/*
 * Defines a two-input, one-output component that compares its inputs with one of six relational
 * operators, held in ComparationType. The operator comes from saved XML through Initialize, from a
 * parameter dictionary through SetParameter, or from the edit dialog opened by DoubleClick.
 * DataToXElement writes it back as the symbol string that MdRelationalOperator converts in both
 * directions. Loading and the dialog also redraw the type image with that symbol. At run time
 * GetTask maps the operator to a shared comparison function from TsAppContext and wraps it in a
 * TsRelationalOperator task.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Brarimex.Core.Message;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.ExceptionEx;
using Brarimex.Design.Message;
using Brarimex.Task;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Function.Base;
using Brarimex.Window;
using Brarimex.Window.Core;

namespace Brarimex.Component.Math
{
    public class DsRelationalOperator : DsSimpleComponent_2_1
    {
        /// <summary>
        /// The dialog presenter reads and writes this property directly through internal access.
        /// </summary>
        internal MdRelationalOperator.ComparationType ComparationType
        {
            get;
            set;
        }

        public override void Initialize(IEnumerable<XElement> data)
        {
            // Reset first so that null or missing data leaves Equal. If several ComparationType
            // elements appear, the last one wins, and an unrecognized value also becomes Equal
            // through ToComparationType.
            ComparationType = MdRelationalOperator.ComparationType.Equal;

            if (data != null)
            {
                foreach (XElement e in data)
                {
                    if (e.Name == Property.ComparationType)
                    {
                        ComparationType = MdRelationalOperator.ToComparationType(e.Value);
                    }
                }
            }

            this.InitializeTypeImage(MdRelationalOperator.ToString(this.ComparationType));
        }

        public override BaseMessage DoubleClick()
        {
            // Snapshot taken before the dialog, because the presenter's Save writes
            // ComparationType straight onto this component. The message then carries the before
            // and after XML.
            XElement oldXml = this.GetXElement();

            FormResult result = ShowDialog();

            // Any result other than OK returns null, so no update message is produced.
            if (result != FormResult.OK)
            {
                return null;
            }

            this.InitializeTypeImage(MdRelationalOperator.ToString(this.ComparationType));
            return new UpdateComponentMessage(oldXml, this.GetXElement());
        }

        public override void SetParameter(IDictionary<string, string> paramList)
        {
            // Unlike Initialize, there is no null check here, so paramList must not be null. Keys
            // other than ComparationType are ignored.
            foreach (var pair in paramList)
            {
                if (pair.Key == Property.ComparationType)
                {
                    ComparationType = MdRelationalOperator.ToComparationType(pair.Value);
                }
            }
        }

        public override IEnumerable<XElement> DataToXElement()
        {
            // Writes the symbol form, for example LessThan becomes "＜", which Initialize reads
            // back as the same value.
            return new List<XElement>()
            {
                new XElement(Property.ComparationType, MdRelationalOperator.ToString(ComparationType)),
            };
        }

        protected override void Initialize_2_1()
        {
            ComparationType = MdRelationalOperator.ComparationType.Equal;
            this.InitializeTypeImage(MdRelationalOperator.ToString(this.ComparationType));
        }

        protected virtual FormResult ShowDialog()
        {
            using (var p = new StRelationalOperator_P(this))
            {
                using (var v = new StRelationalOperator_V())
                {
                    p.View = v;
                    return p.ShowModal();
                }
            }
        }

        protected override TsTask GetTask(TsDataStoreGuid inputDataStoreGuid0, TsDataStoreGuid inputDataStoreGuid1, TsDataStoreGuid outputDataStoreGuid)
        {
            TsFunction_2_1 function = null;

            // Each of the six operators picks its own function from TsAppContext. A value outside
            // them, such as an out-of-range cast integer, throws DsException with the component's
            // definition path.
            switch (this.ComparationType)
            {
                case MdRelationalOperator.ComparationType.Equal:
                    function = TsAppContext.TsEqualFunction;
                    break;

                case MdRelationalOperator.ComparationType.NotEqual:
                    function = TsAppContext.TsNotEqualFunction;
                    break;

                case MdRelationalOperator.ComparationType.LessThan:
                    function = TsAppContext.TsLessThanFunction;
                    break;

                case MdRelationalOperator.ComparationType.LessEqual:
                    function = TsAppContext.TsLessEqualFunction;
                    break;

                case MdRelationalOperator.ComparationType.GreaterThan:
                    function = TsAppContext.TsGreaterThanFunction;
                    break;

                case MdRelationalOperator.ComparationType.GreaterEqual:
                    function = TsAppContext.TsGreaterEqualFunction;
                    break;

                default:
                    throw new DsException(this.DefinitionPath, "Y_99999", "不正な比較型が指定されました。");
            }

            return new TsRelationalOperator(this.DefinitionPath, inputDataStoreGuid0, inputDataStoreGuid1, outputDataStoreGuid, function);
        }

        private struct Property
        {
            internal const string ComparationType = "ComparationType";
        }
    }
}
