/*
 * Runtime DEMUX task that splits one input made of nested data lists across its outputs.
 * CreateOutputDataList reads the input store and requires its DataList to be a
 * TsDataListT<TsDataList> with exactly as many elements as there are outputs. It then hands over
 * its ValueList as the output lists. ExecuteInternal and the input check do nothing, so the
 * outputs are the input's element lists unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarimex.Design.Data;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;

namespace Brarimex.Design.Component.Demux
{
    public class TsDemux : TsTask_1_N
    {
        public TsDemux(string definitionPath, TsDataStoreGuid inputDataStoreGuid, IEnumerable<TsDataStoreGuid> outputDataStoreGuidList)
            : base(definitionPath, inputDataStoreGuid, outputDataStoreGuidList)
        {

        }

        protected override void CheckInputDataList(TsDataList inputDataList)
        {

        }

        protected override void CreateOutputDataList(out List<TsDataList> outputDataListList)
        {
            var inputDataStore = GetInputDataStore(Constants.InputPortIndex);
            var inputDataList = inputDataStore.DataList;
            // The as cast yields null for any other list type, including a typed list with a
            // different element type, and that case becomes TsInvalidDataTypeException.
            var inputDataListT = inputDataList as TsDataListT<TsDataList>;
            if(inputDataListT == null)
            {
                throw new TsInvalidDataTypeException(DefinitionPath, Brarimex.Design.Resources.Strings.ERROR_DEMUX_INPUT);
            }
            // Counts must match exactly: with three outputs, an input of two or four nested lists
            // throws TsInputDataInvalidLengthException; nothing is padded or truncated.
            if(OutputLength != inputDataListT.ValueList.Count)
            {
                throw new TsInputDataInvalidLengthException(DefinitionPath, Brarimex.Design.Resources.Strings.ERROR_DEMUX_INPUT_OUTPUT);
            }

            outputDataListList = inputDataListT.ValueList;
        }

        protected override void ExecuteInternal(TsDataList inputDataList, IEnumerable<TsDataList> outputDataListList)
        {
        }
    }
}
