/*
 * Runtime task that runs a logical function over N inputs into one output. CheckInputDataList
 * requires every input to be Boolean, CreateOutputDataList has the injected creation function
 * build a Boolean list, and ExecuteInternal passes inputs and output to the injected logical
 * function. Errors from the function arrive as TsFunctionException codes; two known codes become
 * an invalid-length or unsupported-type error, and any other code is rethrown as a general
 * TsException.
 */
using System;
using System.Collections.Generic;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Function.Base;
using Brarimex.Task.Function.Create;
using Brarimex.Task.Utility;
using Brarimex.Component.Math.Properties;

namespace Brarimex.Component.Math
{
    /// <summary>
    /// Runtime task for a logical operation over N Boolean inputs with one Boolean output, turning
    /// function error codes into clear errors.
    /// </summary>
    public class TsLogicalOperator_A : TsTask_N_1
    {
        /// <summary>
        /// Set only by the constructor, and builds the output list for the element type it is
        /// given.
        /// </summary>
        internal TsCreateFunction CreateFunc { get; private set; }
        internal TsLogicalFunction_A Func { get; private set; }

        public TsLogicalOperator_A(string definitionPath, IEnumerable<TsDataStoreGuid> inputDataStoreGuidList, TsDataStoreGuid outputDataStoreGuid,
            TsCreateFunction createFunc, TsLogicalFunction_A func)
            : base(definitionPath, inputDataStoreGuidList, outputDataStoreGuid)
        {
            CreateFunc = createFunc;
            Func = func;
        }

        /// <summary>
        /// Every input must already hold Boolean data; there is no auto-cast here.
        /// </summary>
        protected override void CheckInputDataList(IEnumerable<TsDataList> inputDataListList)
        {
            foreach (var inputDataList in inputDataListList)
            {
                // Checks against Boolean, the same type CreateOutputDataList asks for, so input
                // and output types agree.
                TsDataTypeCheckUtils.Check(DefinitionPath, typeof(Boolean), inputDataList.Type);
            }
        }

        protected override void CreateOutputDataList(out TsDataList outputDataList)
        {
            outputDataList = CreateFunc.Execute(typeof(Boolean));
        }

        protected override void ExecuteInternal(IEnumerable<TsDataList> inputDataListList, TsDataList outputDataList)
        {
            try
            {
                Func.Execute(inputDataListList, outputDataList);
            }
            catch (TsFunctionException e)
            {
                // Only these two codes are mapped, and with no default case any other code falls
                // through to the general error below.
                switch (e.ErrorCode)
                {
                    case "Y_10030":
                        throw new TsInputDataInvalidLengthException(DefinitionPath, Resource.InvalidDataLength);
                    case "Y_10000":
                        throw new TsInvalidDataTypeException(DefinitionPath, Resource.UnsupportedDataType);
                }

                // Carries the function's error code together with the definition path.
                throw new TsException(DefinitionPath, e.ErrorCode, Resource.UndefinedException);
            }
        }
    }
}
