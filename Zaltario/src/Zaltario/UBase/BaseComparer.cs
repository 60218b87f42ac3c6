using System;

namespace Zaltario.UBase
{
    //! \brief Template structure of base comparer functions.
    public struct BaseComparer<TKey> : System.Collections.Generic.IComparer<TKey>
                                 where TKey : System.IComparable<TKey>
    {
        /// <summary>
        /// Delegates to TKey's own ordering, so x must not be null when TKey is a reference type,
        /// because CompareTo is called on it.
        /// </summary>
        public int Compare(TKey x, TKey y)
        {
            return x.CompareTo(y);
        }
    }
}
