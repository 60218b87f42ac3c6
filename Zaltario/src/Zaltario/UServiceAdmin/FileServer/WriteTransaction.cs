/*
 * Adds Commit and Rollback over a storage-level write transaction for the FileServer schema;
 * Dispose releases that write transaction, not a read one.
 */
using Zaltario.UBase;
using ELNEZA.TES;
using TalreLio.Zaltario.UServiceAdmin;
namespace Zaltario.UServiceAdmin.FileServer {
  public class WriteTransaction : ReadTransaction {
    internal ELNEZA.TES.WriteTransaction write_xact;
    internal WriteTransaction(ELNEZA.TES.WriteTransaction write_xact, Schema _zd) : base(null, _zd) {
    	this.write_xact = write_xact;
    }
    public override void Dispose () {
      write_xact.Dispose();
    }
    public void Commit () {
      write_xact.Commit();
    }
    public void Rollback () {
      write_xact.Rollback();
    }
  }
}
