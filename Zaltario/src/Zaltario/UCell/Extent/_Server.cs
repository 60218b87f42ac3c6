/*
 * Server-side dispatcher for the UCell Extent operations. Execute picks the operation by its
 * symbol text and reads its arguments and then the invocation data from the source. It stores that
 * data on the schema and calls the matching method of the Server object. Neither operation writes
 * to the sink. An exception from the upcall is rethrown as UpcallException wrapping the original,
 * and an unlisted operation returns false.
 */
namespace Zaltario.UCell.Extent {
 class _Server : ELNEZA.TES.Server {
  Schema _schema;
  Server _server;
  internal _Server(Schema _zd, Server _zs, string service_name)
   : base(_zd._zd, ELNEZA.TES.MulticastAssignment.AssignMcast(service_name), service_name, "UCell", "Extent", 0, true) {
   _schema = _zd;
   _server = _zs;
  }
  /// <summary>
  /// Same as the first constructor, but also hands the cell to the base class.
  /// </summary>
  internal _Server(Schema _zd, Server _zs, string service_name, Zaltario.UCell.Cell cell)
   : base(_zd._zd, ELNEZA.TES.MulticastAssignment.AssignMcast(service_name), cell, service_name, "UCell", "Extent", 0, true) {
   _schema = _zd;
   _server = _zs;
  }

  public override bool Execute(Zaltario.UBase.Symbol _op, ELNEZA.Marshalling.UBinaryReader _source, ELNEZA.Marshalling.UBinaryWriter _sink) {
   switch (_op.ToString()) {
   case "UCell::Extent::set_cell_extent": {
    Zaltario.UCell.Cell cell;
    TalreLio.Zaltario.UCell.Cell cell_marshaller = new TalreLio.Zaltario.UCell.Cell();
    Zaltario.UCell.PolygonalPrism prism;
    TalreLio.Zaltario.UCell.PolygonalPrism prism_marshaller = new TalreLio.Zaltario.UCell.PolygonalPrism();
    // The cell is read before the prism; the stream must hold them in this order, or every later
    // field is misread.
    cell_marshaller.Unmarshall(_source, out cell);
    prism_marshaller.Unmarshall(_source, out prism);
    TalreLio.Zaltario.UBase.InvocationData _invd_marshaller = new TalreLio.Zaltario.UBase.InvocationData();
    Zaltario.UBase.InvocationData _invd;
    _invd_marshaller.Unmarshall(_source, out _invd);
    _invd.Operation = _op;
    // Set before the upcall so that the server method can read the invocation data, now naming
    // this operation, from the schema.
    _schema.InvocationData = _invd;
    try {
     _server.set_cell_extent(_schema, cell, prism);
    }
    catch (System.Exception e) {
     throw new Zaltario.UBase.UpcallException("Server upcall of set_cell_extent failed", e);
    }
    return true;
   }
   case "UCell::Extent::remove_cell_extent": {
    Zaltario.UCell.Cell cell;
    TalreLio.Zaltario.UCell.Cell cell_marshaller = new TalreLio.Zaltario.UCell.Cell();
    cell_marshaller.Unmarshall(_source, out cell);
    TalreLio.Zaltario.UBase.InvocationData _invd_marshaller = new TalreLio.Zaltario.UBase.InvocationData();
    Zaltario.UBase.InvocationData _invd;
    _invd_marshaller.Unmarshall(_source, out _invd);
    _invd.Operation = _op;
    _schema.InvocationData = _invd;
    try {
     _server.remove_cell_extent(_schema, cell);
    }
    catch (System.Exception e) {
     throw new Zaltario.UBase.UpcallException("Server upcall of remove_cell_extent failed", e);
    }
    return true;
   }
   }
   return false;
  }
 }
}
