// Stand-in for the platform's core services (not this project's): row helpers of the stand-in's services.
using System;
using System.Linq;
using Zaltario.UBase;

namespace Zaltario.Platform
{
    internal static class Rows
    {
        /// Replaces the row the cursor is on, or inserts the row when the cursor has none.
        internal static void Put<X, T>(X x, ICursor<T> at, T row, Action<X, ICursor<T>, T> update, Action<X, T> insert)
        {
            if (at.Any()) update(x, at, row);
            else insert(x, row);
        }

        /// Deletes every row of the cursor.
        internal static void DeleteAll<X, T>(X x, ICursor<T> rows, Action<X, ICursor<T>> delete)
        {
            foreach (T _ in rows) delete(x, rows);
        }
    }
}
