using System;
using System.Collections.Generic;
using System.Linq;

namespace Brarimex.Task.Data
{
    /// <summary>
    /// A list of values of the element type T.
    /// </summary>
    public class TsDataListT<T> : TsDataList
    {
        private readonly List<T> mValueList = new List<T>();

        /// <summary>
        /// The values themselves, not a copy: changes made through it are seen by every holder of
        /// this list.
        /// </summary>
        public List<T> ValueList
        {
            get { return this.mValueList; }
        }

        public override Type Type
        {
            get { return typeof(T); }
        }

        public override int Count
        {
            get { return this.mValueList.Count; }
        }

        public T GetValue(int index)
        {
            return this.mValueList[index];
        }

        public void AddValue(T value)
        {
            this.mValueList.Add(value);
        }

        public override object GetObjectValue(int index)
        {
            return this.mValueList[index];
        }

        public override void AddObjectValue(object value)
        {
            this.mValueList.Add((T)value);
        }

        public override void ClearValueList()
        {
            this.mValueList.Clear();
        }

        public override void CopyFrom(TsDataList source)
        {
            // The values are taken first, so copying a list onto itself keeps its values.
            var valueList = Enumerable.Range(0, source.Count).Select(source.GetObjectValue).ToList();
            this.mValueList.Clear();
            valueList.ForEach(this.AddObjectValue);
        }

        /// <summary>
        /// Values already of the target type are kept; others go through System.Convert, so "12"
        /// becomes 12 and 1.6f becomes 2. A value that cannot be converted throws.
        /// </summary>
        public override TsDataList Convert(Type type)
        {
            var result = (TsDataList)Activator.CreateInstance(typeof(TsDataListT<>).MakeGenericType(type));
            foreach (var value in this.mValueList) {
                object objectValue = value;
                result.AddObjectValue(type.IsInstanceOfType(objectValue) ? objectValue : System.Convert.ChangeType(objectValue, type));
            }
            return result;
        }
    }
}
