/*
 * Wraps a TES read transaction together with the Schema that created it. Disposing the wrapper
 * disposes the wrapped transaction.
 */
namespace Zaltario.UTESInternal.DB {
    using System;

    public class ReadTransaction: IDisposable {
        internal Schema _zd;
        internal ELNEZA.TES.ReadTransaction read_xact;

        internal ReadTransaction(ELNEZA.TES.ReadTransaction read_xact,
                                 Schema _zd) {
            this.read_xact = read_xact;
            this._zd = _zd;
        }

        public virtual void Dispose() {
            read_xact.Dispose();
        }
    }
}
