/*
 * Adds a TES write transaction to ReadTransaction and routes Commit, Rollback and Dispose to it.
 */
namespace Zaltario.UTESInternal.DB {
    public class WriteTransaction: ReadTransaction {
        internal ELNEZA.TES.WriteTransaction write_xact;

        internal WriteTransaction(ELNEZA.TES.WriteTransaction write_xact,
                                  Schema _zd)
                             : base(null, _zd) {
            this.write_xact = write_xact;
        }

        public override void Dispose() {
            write_xact.Dispose();
        }

        public void Commit() {
            write_xact.Commit();
        }

        public void Rollback() {
            write_xact.Rollback();
        }
    }
}
