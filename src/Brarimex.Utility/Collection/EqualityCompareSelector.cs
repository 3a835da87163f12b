using System;
using System.Collections.Generic;

namespace Brarimex.Utility.Collection
{
    /// <summary>
    /// Compares items by a selected key, e.g. ports by their PortGuid in Except and Intersect.
    /// </summary>
    public class EqualityCompareSelector<TSource, TKey> : IEqualityComparer<TSource>
    {
        private readonly Func<TSource, TKey> mKeySelector;

        public EqualityCompareSelector(Func<TSource, TKey> keySelector)
        {
            this.mKeySelector = keySelector;
        }

        public bool Equals(TSource x, TSource y)
        {
            return EqualityComparer<TKey>.Default.Equals(this.mKeySelector(x), this.mKeySelector(y));
        }

        public int GetHashCode(TSource obj)
        {
            return EqualityComparer<TKey>.Default.GetHashCode(this.mKeySelector(obj));
        }
    }
}
