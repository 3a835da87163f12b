using System;
using Brarimex.Task.Data;

namespace Brarimex.Task.Function.Create
{
    /// <summary>
    /// Creates empty data lists of a given element type.
    /// </summary>
    public class TsCreateFunction
    {
        public TsDataList Execute(Type type)
        {
            return (TsDataList)Activator.CreateInstance(typeof(TsDataListT<>).MakeGenericType(type));
        }

        /// <summary>
        /// An empty list of the same element type as the given one.
        /// </summary>
        public TsDataList Execute(TsDataList dataList)
        {
            return this.Execute(dataList.Type);
        }
    }
}
