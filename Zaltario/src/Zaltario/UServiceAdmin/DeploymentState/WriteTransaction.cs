/*
 * Extends the read wrapper with a storage-level write transaction; Dispose, Commit and Rollback
 * all act on that write transaction, and the base read transaction slot is left null.
 */
using Zaltario.UBase;
using ELNEZA.TES;
using TalreLio.Zaltario.UServiceAdmin.DeploymentState;
using TalreLio.Zaltario.UServiceAdmin;
using Zaltario.UServiceAdmin.FileServer;
namespace Zaltario.UServiceAdmin.DeploymentState {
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
