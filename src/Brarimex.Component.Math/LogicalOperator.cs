/*
 * Provides shared pieces for single-input boolean operators. TsLogicalOperator_B runs a logical
 * function from one input store to one output store. It turns the function's error codes into task
 * exceptions tied to this component's definition path. DsLogicalOperator_1_1 is the design-side
 * base that reads no saved data and shows its Description in a small form on double-click.
 */
using System;
using System.Collections.Generic;

using Brarimex.Design.Component.Simple;
using Brarimex.Task.Simple;
using Brarimex.Task.Data;
using Brarimex.Task.Function.Base;
using Brarimex.Task.ExceptionEx;
using Brarimex.Window.Core;
using Brarimex.Core.Message;
using Brarimex.Design.SimpleEditForm;
using Brarimex.Component.Math.Properties;

namespace Brarimex.Component.Math
{
    public class TsLogicalOperator_B : TsSimpleTask_1_1<Boolean, Boolean>
    {
        internal TsLogicalFunction_B Func { get; private set; }

        public TsLogicalOperator_B(string definitionPath, TsDataStoreGuid inputDataStoreGuid, TsDataStoreGuid outputDataStoreGuid, TsLogicalFunction_B func)
            : base(definitionPath, inputDataStoreGuid, outputDataStoreGuid)
        {
            Func = func;
        }

        protected override void ExecuteInternal(TsDataList inputDataList, TsDataList outputDataList)
        {
            try
            {
                Func.Execute(inputDataList, outputDataList);
            }
            catch (TsFunctionException e)
            {
                // Two known codes map to the length and data-type exceptions. Every case throws,
                // so control reaches the TsException below only for other codes.
                switch (e.ErrorCode)
                {
                    case "Y_10030":
                        throw new TsInputDataInvalidLengthException(DefinitionPath, Resource.InvalidDataLength);
                    case "Y_10000":
                        throw new TsInvalidDataTypeException(DefinitionPath, Resource.UnsupportedDataType);
                }

                // Unmatched codes are still reported, and the function's original code is kept
                // alongside the generic message.
                throw new TsException(DefinitionPath, e.ErrorCode, Resource.UndefinedException);
            }
        }
    }

    public abstract class DsLogicalOperator_1_1 : DsSimpleComponent_1_1
    {
        internal int InputDataLength { get; set; }

        internal abstract string Title { get; }
        internal abstract string Description { get; }

        public override void Initialize(IEnumerable<System.Xml.Linq.XElement> data)
        {

        }

        public override BaseMessage DoubleClick()
        {
            using var form = new DsSimpleEditForm_P(this);
            form.Show(FormSize.Small, TypeName, Description);
            return null;
        }

        protected override void Initialize_1_1()
        {
        }
    }
}
