using System;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;

namespace Brarimex.Task.Function.Copy
{
    /// <summary>
    /// Copies the values of one data list into another of the given element type.
    /// </summary>
    public class TsCopyFunction
    {
        /// <summary>
        /// Replaces the destination's values with the source's. Lists not both of the given type
        /// give TsFunctionException "Y_10000".
        /// </summary>
        public void Execute(Type type, TsDataList source, TsDataList destination)
        {
            if (source.Type != type || destination.Type != type) {
                throw new TsFunctionException(TsFunctionException.UnsupportedDataType,
                    string.Format("データ型が一致しません。({0}, {1})", source.Type.Name, destination.Type.Name));
            }
            destination.CopyFrom(source);
        }
    }
}
