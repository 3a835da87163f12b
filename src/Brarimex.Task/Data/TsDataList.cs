using System;

namespace Brarimex.Task.Data
{
    /// <summary>
    /// An untyped view of a list of values that travels on one data connection. A single value is a
    /// list with one element.
    /// </summary>
    public abstract class TsDataList
    {
        /// <summary>
        /// The element type of the list (int, float, string, bool or TsDataList).
        /// </summary>
        public abstract Type Type { get; }

        public abstract int Count { get; }

        /// <summary>
        /// Returns a new list holding this list's values converted to the given element type (the
        /// auto-cast). This list is left unchanged.
        /// </summary>
        public abstract TsDataList Convert(Type type);

        /// <summary>
        /// Replaces the values of this list with those of the source list. The source may be this
        /// list itself.
        /// </summary>
        public abstract void CopyFrom(TsDataList source);

        public abstract object GetObjectValue(int index);

        public abstract void AddObjectValue(object value);

        /// <summary>
        /// Removes every value, keeping the list object, so that whoever shares it sees it empty.
        /// </summary>
        public abstract void ClearValueList();
    }
}
