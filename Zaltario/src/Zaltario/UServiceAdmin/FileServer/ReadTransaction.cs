/*
 * Wraps a storage-level read transaction for the FileServer schema together with its owning
 * Schema; Dispose releases the wrapped transaction.
 */
using System;
using Zaltario.UBase;
using ELNEZA.TES;
using TalreLio.Zaltario.UServiceAdmin;
namespace Zaltario.UServiceAdmin.FileServer {
  public class ReadTransaction : IDisposable {
    internal Schema _zd;
    internal ELNEZA.TES.ReadTransaction read_xact;
    internal ReadTransaction(ELNEZA.TES.ReadTransaction read_xact, Schema _zd) {
    	this.read_xact = read_xact;
    	this._zd = _zd;
    }
    public virtual void Dispose () {
      read_xact.Dispose();
    }
  }
}
