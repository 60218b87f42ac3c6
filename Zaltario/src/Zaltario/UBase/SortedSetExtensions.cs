using System.Collections.Generic;

namespace Zaltario.UBase
{
    /*F:0:
     *<p>
     * Extension methods for sorted sets.
     *</p>
     F:!*/
    public static  class SortedSetExtensions
    {
        /*F:1:
         *<p>
         * Computes a hash code for the set by combining
         * the hash codes of its elements with exclusive or.
         *</p>
         F:!*/
        public static int GetHashCode<T>(this SortedSet<T> ts)
        {
            int hash = 0;

            foreach (T elem in ts)
            {
                // XOR is order independent, but equal elements cancel, so different sets can share
                // a hash.
                hash ^= elem.GetHashCode();
            }
            return hash;
        }
        /*F:!*/

    }
}
