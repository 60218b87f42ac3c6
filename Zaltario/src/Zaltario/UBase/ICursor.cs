using System.Collections.Generic;

namespace Zaltario.UBase
{
    /// A TES cursor: the rows between its bounds, and the row id of the current row.
    public interface ICursor<T> : IEnumerable<T>
    {
        ulong RowId { get; }
    }
}
