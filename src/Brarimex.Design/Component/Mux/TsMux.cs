using System.Collections.Generic;
using System.Linq;
using Brarimex.Task.Base;
using Brarimex.Task.Data;

namespace Brarimex.Design.Component.Mux
{
    /// <summary>
    /// Runtime task of DsMux: its output is one list whose elements are the input lists, in port
    /// order. The inverse of TsDemux, which hands the inner lists of such a list to its outputs.
    /// </summary>
    public class TsMux : TsTask_N_1
    {
        public TsMux(string definitionPath, IEnumerable<TsDataStoreGuid> inputDataStoreGuidList, TsDataStoreGuid outputDataStoreGuid)
            : base(definitionPath, inputDataStoreGuidList, outputDataStoreGuid)
        {
        }

        /// <summary>
        /// Lists of any type and length are accepted.
        /// </summary>
        protected override void CheckInputDataList(IEnumerable<TsDataList> inputDataListList)
        {
        }

        /// <summary>
        /// The output holds the input lists themselves, so a demux after this mux sees their shape
        /// before any data has flowed.
        /// </summary>
        protected override void CreateOutputDataList(out TsDataList outputDataList)
        {
            var list = new TsDataListT<TsDataList>();
            for (int i = 0; i < InputLength; i++)
            {
                list.ValueList.Add(GetInputDataStore(i).DataList);
            }
            outputDataList = list;
        }

        /// <summary>
        /// Refers the output to the input lists as they are now.
        /// </summary>
        protected override void ExecuteInternal(IEnumerable<TsDataList> inputDataListList, TsDataList outputDataList)
        {
            var list = (TsDataListT<TsDataList>)outputDataList;
            list.ValueList.Clear();
            list.ValueList.AddRange(inputDataListList);
        }
    }
}
