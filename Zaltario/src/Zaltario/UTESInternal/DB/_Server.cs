/*
 * Serves the UTESInternal DB remote procedures. Execute receives an operation Symbol and its
 * argument stream, unmarshalls the arguments and then the invocation data, calls the matching
 * method on the user-supplied Server with the Schema, and marshals the bool reply. Arguments are
 * read before the invocation data, the same order in which the Schema client stubs write them.
 */
namespace Zaltario.UTESInternal.DB {
    using System.Collections.Generic;
    
    using ELNEZA.TES;
    using ELNEZA.Marshalling;

    using Zaltario.UBase;

    internal class _Server: ELNEZA.TES.Server {
        private Schema _schema;
        private Zaltario.UTESInternal.DB.Server _server;

        /// <summary>
        /// Obtains the multicast endpoint for the service name and passes it, with the module and
        /// interface names, to the base TES server.
        /// </summary>
        internal _Server(Schema _zd
                        ,Zaltario.UTESInternal.DB.Server _zs
                        ,string service_name
                        ): base(_zd._zd
                               ,(System.Net.IPEndPoint)
                                   MulticastAssignment.AssignMcast(service_name)
                               ,service_name
                               ,"UTESInternal"
                               ,"DB"
                               ,0
                               ,true) {
            _schema = _zd;
            _server = _zs;
        }

        /// <summary>
        /// Same as the constructor above, but also hands the cell to the base server. Schema uses
        /// this form when connecting within a cell.
        /// </summary>
        internal _Server(Schema _zd
                        ,Zaltario.UTESInternal.DB.Server _zs
                        ,string service_name
                        ,Zaltario.UCell.Cell cell
                        ): base(_zd._zd
                               ,(System.Net.IPEndPoint)
                                   MulticastAssignment.AssignMcast(service_name)
                               ,cell
                               ,service_name
                               ,"UTESInternal"
                               ,"DB"
                               ,0
                               ,true) {
            _schema = _zd;
            _server = _zs;
        }

        public override bool Execute(Symbol _op
                                    ,UBinaryReader _source
                                    ,UBinaryWriter _sink
                                    ) {
            // Dispatch compares the operation's text form with the fully qualified names that the
            // client stubs send.
            string _opn = _op.ToString();
            if (_opn == "UTESInternal::DB::assert_inheritance") {
                SortedSet<Inherits> pairs_;
                new TalreLio.System.Collections.Generic.SortedSet<Inherits, TalreLio.Zaltario.UTESInternal.Inherits>().Unmarshall
                    (_source, out pairs_);
                bool reply_;
                InvocationData _invdata;
                new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out _invdata);
                // The invocation data is stamped with the operation and stored on the Schema
                // before the upcall, so the handler can read it through Schema.InvocationData.
                _invdata.Operation = _op;
                _schema.InvocationData = _invdata;
                // Any exception from the handler is wrapped in an UpcallException, and in that
                // case no reply is marshalled.
                try {
                    reply_ = _server.assert_inheritance(_schema
                                                       ,pairs_
                                                       );
                }
                catch (System.Exception e) {
                    throw new UpcallException("Server upcall of assert_inheritance failed", e);
                }
                new TalreLio.System.Boolean().Marshall(_sink
                                                                 ,ref reply_
                                                                 );
                return true;
            }
            else if (_opn == "UTESInternal::DB::remove_type") {
                // remove_type takes a single Symbol, read before the invocation data in the order
                // the client writes it.
                Symbol to_remove_;
                new TalreLio.Zaltario.UBase.Symbol().Unmarshall
                    (_source, out to_remove_);
                bool reply_;
                InvocationData _invdata;
                new TalreLio.Zaltario.UBase.InvocationData().Unmarshall(_source, out _invdata);
                _invdata.Operation = _op;
                _schema.InvocationData = _invdata;
                try {
                    reply_ = _server.remove_type(_schema
                                                ,to_remove_
                                                );
                }
                catch (System.Exception e) {
                    throw new UpcallException("Server upcall of remove_type failed", e);
                }
                new TalreLio.System.Boolean().Marshall(_sink
                                                                 ,ref reply_
                                                                 );
                return true;
            }

            // Returning false signals that the operation was not handled here.
            return false;
        }
    }
}
