/*
 * Turns each incoming SiteConfig request into one call on a Server implementation and writes the
 * reply. The base class hands Execute an operation symbol plus a reader and a writer. Execute
 * picks a case by the full operation string, reads that case's arguments followed by an
 * InvocationData, stores the InvocationData on the Schema held in _schema, calls the one matching
 * Server method, and writes back whatever that method produced. Within this class, the
 * InvocationData on the Schema is the only value that each request changes. Replies take four
 * shapes: 22 operations send a message list then a boolean, 5 send a boolean alone, 1 sends
 * nothing, and 1 sends a sorted set of strings.
 */
namespace Zaltario.UServiceAdmin.SiteConfig {
using System;
using System.Net;
using System.Collections.Generic;
using Zaltario.UBase;
using Zaltario.UCell;
using Version = Zaltario.UServiceAdmin.Version;


    /// <summary>
    /// Server-side skeleton for the UServiceAdmin::SiteConfig interface. Each request names one
    /// operation. Execute reads that operation's arguments from the request stream in a fixed
    /// order, calls the matching method on the Server instance, then writes the out arguments and
    /// the return value to the reply stream.
    /// </summary>
    internal class _Server : ELNEZA.TES.Server {

        /// <summary>
        /// Both constructors assign this field, and nothing else in the class reassigns it, so
        /// every request handled by one _Server instance works against the same Schema. Anything
        /// the server logic stores on it during one call is still there when the next call arrives.
        /// </summary>
        Schema _schema;
        /// <summary>
        /// This is the object whose methods Execute calls, one method per handled request. It is
        /// set once at construction and is read again by every case.
        /// </summary>
        Server _server;

         /// <summary>
         /// The multicast endpoint is derived from service_name. The cast fails with
         /// InvalidCastException if AssignMcast returns something other than an IPEndPoint.
         /// "UServiceAdmin" and "SiteConfig" must match the prefix used by the case labels in
         /// Execute.
         /// </summary>
         internal _Server(
            Schema _zd,
            Server _zs,
            string service_name) : base(
                _zd._zd,
                 (IPEndPoint)(ELNEZA.TES.MulticastAssignment.AssignMcast(service_name)),
                service_name,
                "UServiceAdmin" ,
                "SiteConfig" ,
                0,
                true
            )  {
        
            // Schema supplies the base-class argument and is also handed to every upcall as its
            // first argument. It carries InvocationData between the dispatch code and the server
            // logic.
            _schema = _zd;
            // Every case in Execute forwards to this instance. It must not be null, or each upcall
            // fails with a wrapped NullReferenceException.
            _server = _zs;
         }

         
         /// <summary>
         /// Same as the other constructor, but the server is bound to the given cell. The endpoint
         /// is still chosen from service_name alone.
         /// </summary>
         internal _Server(
            Schema _zd,
            Server _zs,
            string service_name,
            Zaltario.UCell.Cell cell) : base(
                _zd._zd,
                (IPEndPoint)(ELNEZA.TES.MulticastAssignment.AssignMcast(service_name)),
                cell,
                service_name,
                "UServiceAdmin" ,
                "SiteConfig" ,
                0,
                true
            ) {
        
            // These two assignments must match the first constructor's. Execute reads both fields
            // and does not care which constructor ran.
            _schema = _zd;
            // Binding to a cell changes only the base-class setup. Dispatch and upcalls through
            // this field behave the same either way.
            _server = _zs;
        
         }

        /// <summary>
        /// Returns true once one of the 29 operations below has been read, called and answered.
        /// Exceptions thrown while reading arguments propagate unwrapped. Exceptions thrown by the
        /// server method come out as UpcallException. In neither case does Execute return false,
        /// because false is kept for an operation it does not recognize.
        /// </summary>
        public override bool Execute(
            UBase.Symbol _op,
            ELNEZA.Marshalling.UBinaryReader _source,
            ELNEZA.Marshalling.UBinaryWriter _sink
            ) {

            // Dispatch compares the full operation string case-sensitively. Every label must match
            // the "UServiceAdmin::SiteConfig::" prefix plus the method name exactly as the caller
            // sends it, or the request falls through to return false.
            switch( _op.ToString() ) {
                                    // Each case body sits in its own braces. A C# switch shares
                                    // one declaration space across all its sections, so without
                                    // these blocks the repeated locals such as invdata and
                                    // messages would clash between cases. Matching is on whole
                                    // strings: "UServiceAdmin::SiteConfig::create_node" selects
                                    // only this case, and a longer name that begins with it would
                                    // not.
                                    case "UServiceAdmin::SiteConfig::create_node": {
                        /* Unmarshall args */
                         TalreLio.System.String ___r_ = new TalreLio.System.String();
                         // name is read before host. The client must send them in that order.
                         string name;
                         // Each Unmarshall call consumes the next value from _source. The stream
                         // carries no field names, so the position of a value is the only thing
                         // that tells the server which argument it is.
                         ___r_.Unmarshall(_source, out name );

                         // A new marshaller object is built for every value, and no marshaller is
                         // reused between arguments or between requests.
                         TalreLio.System.String ___r_2= new TalreLio.System.String();
                         string host;
                         // name and host are both strings, so a client that wrote them in the
                         // opposite order would not cause a read error. The server would simply
                         // receive the host as name and the name as host.
                         ___r_2.Unmarshall(_source, out host );

                         // The InvocationData marshaller is a separate type from the argument
                         // marshallers, but it reads from the same stream right after the last
                         // declared argument.
                         TalreLio.Zaltario.UBase.InvocationData ___r_3 = new TalreLio.Zaltario.UBase.InvocationData();
                         // invdata is a local copy for this request. It reaches the server logic
                         // only through the assignment to _schema.InvocationData below.
                         Zaltario.UBase.InvocationData invdata;
                         // InvocationData is always the last value read in every case. The client
                         // must write it after the declared arguments, and adding a parameter
                         // means inserting its read before this one. Reading in any other order
                         // shifts every following value.
                         ___r_3.Unmarshall(_source ,out invdata  ); 

                        // The operation is taken from the dispatch symbol rather than from the
                        // wire. This way the server logic always sees the operation that was
                        // actually routed here, whatever the client packed.
                        invdata.Operation = _op;
                        // The server methods receive only the schema, not invdata. They reach the
                        // per-call data through this shared field, so it must be set before the
                        // upcall. It keeps this request's value until the next request overwrites
                        // it.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_0;
                        // The try covers only the upcall. An Unmarshall failure above therefore
                        // escapes as whatever the marshaller threw, while a failure inside
                        // create_node becomes an UpcallException, and callers can tell the two
                        // apart by type.
                        try {
                            // Because messages is an out parameter, C# requires create_node to
                            // assign it on every normal return, so it is definitely set before it
                            // is marshalled below. The casts on the arguments convert each value
                            // to its own declared type and change nothing.
                            _Uresult_0 = _server.create_node( 
                                (Schema)(_schema),
                                (string)(name),
                                (string)(host),
                                out messages  );
                        }
                        catch (Exception e) {
                            // Any exception from the server logic is rethrown wrapped, with the
                            // original as the inner exception. The wrapping happens before
                            // anything is written to the sink, so a failed call produces no
                            // partial reply.
                            throw new UpcallException("Server upcall of create_node failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_4 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // The out list is written before the boolean result. The client must read
                        // the messages first and the result second.
                        ___r_4.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_5 = new TalreLio.System.Boolean();
                        // This is the last write for create_node. The reply holds the message list
                        // first and this boolean second, and nothing follows them.
                        ___r_5.Marshall(_sink, ref _Uresult_0); 
                    }
                        // True tells the caller that the reply has been fully written.
                        return true;
                                    // remove_node has the same reply shape as create_node. Only
                                    // the second argument differs: a boolean in place of a host
                                    // string.
                                    case "UServiceAdmin::SiteConfig::remove_node": {
                        /* Unmarshall args */
                         TalreLio.System.String ___r_6 = new TalreLio.System.String();
                         // Here the node is given by a plain string. set_node_cells, by contrast,
                         // identifies a node with the Node type.
                         string name;
                         // The first value in a remove_node request is the node name.
                         ___r_6.Unmarshall(_source, out name );

                         // A Boolean marshaller reads the flag. The marshaller types in this file
                         // line up one to one with the C# types of the locals they fill.
                         TalreLio.System.Boolean ___r_7= new TalreLio.System.Boolean();
                         // If the client left out force, the InvocationData bytes that follow
                         // would be read as the boolean and everything after would be misread.
                         bool force;
                         // force travels as a boolean after the node name. Its meaning belongs to
                         // remove_node.
                         ___r_7.Unmarshall(_source, out force );

                         // The InvocationData for remove_node is read in the same closing position
                         // as in create_node.
                         TalreLio.Zaltario.UBase.InvocationData ___r_8 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local exists only inside this case's block and does not outlive
                         // the request.
                         Zaltario.UBase.InvocationData invdata;
                         // After this read the request for remove_node has been fully consumed.
                         ___r_8.Unmarshall(_source ,out invdata  ); 

                        // Any operation value carried inside the unmarshalled InvocationData is
                        // replaced by the routing symbol here.
                        invdata.Operation = _op;
                        // This assignment overwrites whatever the previous request left on the
                        // shared Schema.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_1;
                        // Only the call to remove_node sits inside this try.
                        try {
                            // remove_node gets the schema, the name and the flag, and must assign
                            // messages before it returns normally.
                            _Uresult_1 = _server.remove_node( 
                                (Schema)(_schema),
                                (string)(name),
                                (bool)(force),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The message names the operation, so a logged UpcallException shows
                            // which case failed without anyone having to inspect the inner
                            // exception first.
                            throw new UpcallException("Server upcall of remove_node failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_9 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // A List marshaller parameterised with string and the String marshaller
                        // writes the messages in list order.
                        ___r_9.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_10 = new TalreLio.System.Boolean();
                        // The boolean result comes second, the same layout as every other
                        // message-returning operation.
                        ___r_10.Marshall(_sink, ref _Uresult_1); 
                    }
                        // The reply for remove_node is complete once this point is reached.
                        return true;
                                    // set_node_cells takes a typed Node and a set of cells, and
                                    // answers with messages and a boolean.
                                    case "UServiceAdmin::SiteConfig::set_node_cells": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.Node ___r_11 = new TalreLio.Zaltario.UServiceAdmin.Node();
                         // The local is called name, but its type is Node, not string. How it
                         // appears on the wire is decided by the Node marshaller.
                         Node name;
                         // The Node marshaller reads the first value of the request.
                         ___r_11.Unmarshall(_source, out name );

                         // Collection marshallers take their type parameters in pairs: an element
                         // type, then the marshaller for that element. Here that means Cell
                         // elements read by the Cell marshaller.
                         TalreLio.System.Collections.Generic.SortedSet<Zaltario.UCell.Cell,TalreLio.Zaltario.UCell.Cell> ___r_12= new TalreLio.System.Collections.Generic.SortedSet<Zaltario.UCell.Cell,TalreLio.Zaltario.UCell.Cell>();
                         // Because a SortedSet is used, the cells reach set_node_cells in the
                         // set's sort order, and a cell can appear at most once.
                         SortedSet<Zaltario.UCell.Cell> cells;
                         // The set of cells replaces or sets the node's membership as decided by
                         // set_node_cells. The wire holds the Node first and the cell set second.
                         ___r_12.Unmarshall(_source, out cells );

                         // The InvocationData follows the cell set.
                         TalreLio.Zaltario.UBase.InvocationData ___r_13 = new TalreLio.Zaltario.UBase.InvocationData();
                         // Each case declares its own invdata, and the braces around the case keep
                         // them apart.
                         Zaltario.UBase.InvocationData invdata;
                         // Once this value is read, the set_node_cells request has been fully
                         // consumed.
                         ___r_13.Unmarshall(_source ,out invdata  ); 

                        // The routing symbol is stamped into the invocation data for
                        // set_node_cells.
                        invdata.Operation = _op;
                        // The invocation data is stored on the shared Schema before the upcall
                        // starts.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_2;
                        // Only the call to set_node_cells is wrapped by this try.
                        try {
                            // The cast to SortedSet<Cell> is an identity conversion, so the set
                            // built by the unmarshaller is the one the server method receives.
                            _Uresult_2 = _server.set_node_cells( 
                                (Schema)(_schema),
                                (Node)(name),
                                (SortedSet<Zaltario.UCell.Cell>)(cells),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The original exception is kept as the inner exception of this
                            // UpcallException.
                            throw new UpcallException("Server upcall of set_node_cells failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_14 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // Messages are written first. A failed upcall never reaches this point.
                        ___r_14.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_15 = new TalreLio.System.Boolean();
                        // The boolean result is the final value in the reply.
                        ___r_15.Marshall(_sink, ref _Uresult_2); 
                    }
                        // Control leaves Execute here, so no case can fall through into the next
                        // one.
                        return true;
                                    // set_cell_nodes reads a single cell and then a set of nodes.
                                    case "UServiceAdmin::SiteConfig::set_cell_nodes": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UCell.Cell ___r_16 = new TalreLio.Zaltario.UCell.Cell();
                         // The cell comes first in the request, so its marshaller reads before the
                         // set does.
                         Zaltario.UCell.Cell cell;
                         // This is the only argument that precedes the node set.
                         ___r_16.Unmarshall(_source, out cell );

                         // This follows the same paired pattern as the cell set, with Node
                         // elements read by the Node marshaller.
                         TalreLio.System.Collections.Generic.SortedSet<Node,TalreLio.Zaltario.UServiceAdmin.Node> ___r_17= new TalreLio.System.Collections.Generic.SortedSet<Node,TalreLio.Zaltario.UServiceAdmin.Node>();
                         // Because this is a SortedSet, duplicate nodes in the set collapse to
                         // one.
                         SortedSet<Node> nodes;
                         // This is the mirror of set_node_cells, keyed by cell. The cell comes
                         // first and the node set second.
                         ___r_17.Unmarshall(_source, out nodes );

                         // The InvocationData follows the node set.
                         TalreLio.Zaltario.UBase.InvocationData ___r_18 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local exists only for this request.
                         Zaltario.UBase.InvocationData invdata;
                         // This read finishes the set_cell_nodes request.
                         ___r_18.Unmarshall(_source ,out invdata  ); 

                        // The operation symbol for set_cell_nodes is written into the invocation
                        // data.
                        invdata.Operation = _op;
                        // The shared Schema now holds this request's invocation data.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_3;
                        // The set_cell_nodes call is the only thing guarded by this try.
                        try {
                            // set_cell_nodes receives the cell and the node set, and must assign
                            // messages.
                            _Uresult_3 = _server.set_cell_nodes( 
                                (Schema)(_schema),
                                (Zaltario.UCell.Cell)(cell),
                                (SortedSet<Node>)(nodes),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The name set_cell_nodes appears in the UpcallException message.
                            throw new UpcallException("Server upcall of set_cell_nodes failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_19 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // The message list is written first.
                        ___r_19.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_20 = new TalreLio.System.Boolean();
                        // The boolean result is written second.
                        ___r_20.Marshall(_sink, ref _Uresult_3); 
                    }
                        // The reply for set_cell_nodes is complete.
                        return true;
                                    // create_service takes a ServiceName and a Symbol, and answers
                                    // with messages and a boolean.
                                    case "UServiceAdmin::SiteConfig::create_service": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.ServiceName ___r_21 = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
                         // Services are identified here by the ServiceName type, not by a plain
                         // string.
                         ServiceName service;
                         // A ServiceName marshaller reads the first value of the request.
                         ___r_21.Unmarshall(_source, out service );

                         // A Symbol is read with its own marshaller, which is a separate one from
                         // the String marshaller.
                         TalreLio.Zaltario.UBase.Symbol ___r_22= new TalreLio.Zaltario.UBase.Symbol();
                         // type is passed to create_service without being checked.
                         Zaltario.UBase.Symbol type;
                         // type is a Symbol, read after the service name.
                         ___r_22.Unmarshall(_source, out type );

                         // The InvocationData follows type.
                         TalreLio.Zaltario.UBase.InvocationData ___r_23 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to the create_service case.
                         Zaltario.UBase.InvocationData invdata;
                         // The create_service request has been fully consumed after this read.
                         ___r_23.Unmarshall(_source ,out invdata  ); 

                        // The routing symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The Schema gets this request's invocation data before the upcall.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_4;
                        // The try covers only the call to create_service.
                        try {
                            // create_service receives the name and the type, and must fill
                            // messages.
                            _Uresult_4 = _server.create_service( 
                                (Schema)(_schema),
                                (ServiceName)(service),
                                (Zaltario.UBase.Symbol)(type),
                                out messages  );
                        }
                        catch (Exception e) {
                            // Any exception from the upcall comes out wrapped, and the operation
                            // is named in the message.
                            throw new UpcallException("Server upcall of create_service failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_24 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // The message list comes first in the reply.
                        ___r_24.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_25 = new TalreLio.System.Boolean();
                        // The boolean result comes second.
                        ___r_25.Marshall(_sink, ref _Uresult_4); 
                    }
                        // The reply for create_service is complete.
                        return true;
                                    // register_files reads more values than any other case: six
                                    // declared arguments and then the InvocationData. Its reply is
                                    // still a message list followed by a boolean.
                                    case "UServiceAdmin::SiteConfig::register_files": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.ServiceName ___r_26 = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
                         // The service name is the first of the six arguments.
                         ServiceName service;
                         // A ServiceName marshaller reads it.
                         ___r_26.Unmarshall(_source, out service );

                         // Version has its own marshaller. The file refers to it through the alias
                         // declared at the top.
                         TalreLio.Zaltario.UServiceAdmin.Version ___r_27= new TalreLio.Zaltario.UServiceAdmin.Version();
                         // Version here is Zaltario.UServiceAdmin.Version, because of the using
                         // alias.
                         Version version;
                         // The argument order on the wire is service, version, libs, features,
                         // filelists, lists, then invocation data. All six must be present even
                         // when a collection is empty.
                         ___r_27.Unmarshall(_source, out version );

                         // libs is a set of strings, read with the String marshaller as its
                         // element marshaller.
                         TalreLio.System.Collections.Generic.SortedSet<string,TalreLio.System.String> ___r_28= new TalreLio.System.Collections.Generic.SortedSet<string,TalreLio.System.String>();
                         // Because libs is a SortedSet, duplicate library names cannot reach
                         // register_files.
                         SortedSet<string> libs;
                         // libs is the third value read.
                         ___r_28.Unmarshall(_source, out libs );

                         // Dictionary marshallers take four type parameters: key type, key
                         // marshaller, value type, value marshaller. Here the key and the value
                         // are both strings.
                         TalreLio.System.Collections.Generic.SortedDictionary<string,TalreLio.System.String,string,TalreLio.System.String> ___r_29= new TalreLio.System.Collections.Generic.SortedDictionary<string,TalreLio.System.String,string,TalreLio.System.String>();
                         // Because a SortedDictionary is used, each key appears at most once, and
                         // the entries are handed over in key order.
                         SortedDictionary<string,string> features;
                         // features maps string to string. filelists below maps a string key to a
                         // set of strings, so its marshaller nests a sorted-set marshaller for the
                         // values.
                         ___r_29.Unmarshall(_source, out features );

                         // The value marshaller here is itself a paired SortedSet marshaller over
                         // strings, so each dictionary entry reads one key string and then a whole
                         // string set.
                         TalreLio.System.Collections.Generic.SortedDictionary<string,TalreLio.System.String,System.Collections.Generic.SortedSet<string>,TalreLio.System.Collections.Generic.SortedSet<string,TalreLio.System.String>> ___r_30= new TalreLio.System.Collections.Generic.SortedDictionary<string,TalreLio.System.String,System.Collections.Generic.SortedSet<string>,TalreLio.System.Collections.Generic.SortedSet<string,TalreLio.System.String>>();
                         // The sets inside the dictionary are each sorted and free of duplicates
                         // on their own.
                         SortedDictionary<string,SortedSet<string>> filelists;
                         // filelists is the fifth value read.
                         ___r_30.Unmarshall(_source, out filelists );

                         // The String marshaller also serves as the element marshaller for the
                         // last set of strings.
                         TalreLio.System.Collections.Generic.SortedSet<string,TalreLio.System.String> ___r_31= new TalreLio.System.Collections.Generic.SortedSet<string,TalreLio.System.String>();
                         // lists is the sixth and final declared argument.
                         SortedSet<string> lists;
                         // Once lists is read, only the InvocationData is left to read.
                         ___r_31.Unmarshall(_source, out lists );

                         // The InvocationData follows the six declared arguments.
                         TalreLio.Zaltario.UBase.InvocationData ___r_32 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to register_files.
                         Zaltario.UBase.InvocationData invdata;
                         // The register_files request has been fully consumed after this read.
                         ___r_32.Unmarshall(_source ,out invdata  ); 

                        // The routing symbol goes into the invocation data.
                        invdata.Operation = _op;
                        // This request's invocation data is stored on the shared Schema.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_5;
                        // Only the upcall is guarded, so a failure while reading any of the six
                        // arguments escapes unwrapped.
                        try {
                            // Every argument is passed in the same order it was read from the
                            // stream.
                            _Uresult_5 = _server.register_files( 
                                (Schema)(_schema),
                                (ServiceName)(service),
                                (Version)(version),
                                (SortedSet<string>)(libs),
                                (SortedDictionary<string,string>)(features),
                                (SortedDictionary<string,SortedSet<string>>)(filelists),
                                (SortedSet<string>)(lists),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names register_files.
                            throw new UpcallException("Server upcall of register_files failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_33 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // The message list is written first.
                        ___r_33.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_34 = new TalreLio.System.Boolean();
                        // The boolean result is written second.
                        ___r_34.Marshall(_sink, ref _Uresult_5); 
                    }
                        // The reply for register_files is complete.
                        return true;
                                    // remove_service takes only a service name, and answers with
                                    // messages and a boolean.
                                    case "UServiceAdmin::SiteConfig::remove_service": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.ServiceName ___r_35 = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
                         // This local holds the service to remove.
                         ServiceName service;
                         // This is the only declared argument for remove_service.
                         ___r_35.Unmarshall(_source, out service );

                         // The InvocationData follows the single service name.
                         TalreLio.Zaltario.UBase.InvocationData ___r_36 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to remove_service.
                         Zaltario.UBase.InvocationData invdata;
                         // The remove_service request has been fully consumed after this read.
                         ___r_36.Unmarshall(_source ,out invdata  ); 

                        // The operation is taken from the routing symbol.
                        invdata.Operation = _op;
                        // The Schema holds this request's invocation data during the call.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_6;
                        // Only the call to remove_service is guarded by this try.
                        try {
                            // remove_service must assign messages before it returns normally.
                            _Uresult_6 = _server.remove_service( 
                                (Schema)(_schema),
                                (ServiceName)(service),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names remove_service.
                            throw new UpcallException("Server upcall of remove_service failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_37 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // Messages are written first.
                        ___r_37.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_38 = new TalreLio.System.Boolean();
                        // The boolean result is written last.
                        ___r_38.Marshall(_sink, ref _Uresult_6); 
                    }
                        // The reply for remove_service is complete.
                        return true;
                                    // deregister_files mirrors the first two arguments of
                                    // register_files, service and version, without the four
                                    // collections.
                                    case "UServiceAdmin::SiteConfig::deregister_files": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.ServiceName ___r_39 = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
                         // The service comes first.
                         ServiceName service;
                         // The ServiceName marshaller reads the first value.
                         ___r_39.Unmarshall(_source, out service );

                         // The Version marshaller matches the one used in register_files.
                         TalreLio.Zaltario.UServiceAdmin.Version ___r_40= new TalreLio.Zaltario.UServiceAdmin.Version();
                         // Version resolves through the using alias at the top of the file.
                         Version version;
                         // The version identifies which registration of the service to remove. It
                         // is read after the service name.
                         ___r_40.Unmarshall(_source, out version );

                         // The InvocationData follows the version.
                         TalreLio.Zaltario.UBase.InvocationData ___r_41 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to deregister_files.
                         Zaltario.UBase.InvocationData invdata;
                         // The deregister_files request has been fully consumed after this read.
                         ___r_41.Unmarshall(_source ,out invdata  ); 

                        // The routing symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The invocation data is stored on the shared Schema before the upcall.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_7;
                        // This try guards only the upcall.
                        try {
                            // deregister_files gets service and version, and must assign messages.
                            _Uresult_7 = _server.deregister_files( 
                                (Schema)(_schema),
                                (ServiceName)(service),
                                (Version)(version),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names deregister_files.
                            throw new UpcallException("Server upcall of deregister_files failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_42 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // The message list is written first.
                        ___r_42.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_43 = new TalreLio.System.Boolean();
                        // The boolean result is written second.
                        ___r_43.Marshall(_sink, ref _Uresult_7); 
                    }
                        // The reply for deregister_files is complete.
                        return true;
                                    // set_disabled_cells takes a service and a set of cells.
                                    case "UServiceAdmin::SiteConfig::set_disabled_cells": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.ServiceName ___r_44 = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
                         // The service whose cells are affected is read first.
                         ServiceName service;
                         // This is the first value of the request.
                         ___r_44.Unmarshall(_source, out service );

                         // This is the same Cell set marshaller used by set_node_cells.
                         TalreLio.System.Collections.Generic.SortedSet<Zaltario.UCell.Cell,TalreLio.Zaltario.UCell.Cell> ___r_45= new TalreLio.System.Collections.Generic.SortedSet<Zaltario.UCell.Cell,TalreLio.Zaltario.UCell.Cell>();
                         // Because this is a SortedSet, duplicate cells in the request collapse to
                         // one.
                         SortedSet<Zaltario.UCell.Cell> cells;
                         // The cell set is passed whole to set_disabled_cells. Whether it replaces
                         // or extends the current set is decided there.
                         ___r_45.Unmarshall(_source, out cells );

                         // The InvocationData follows the cell set.
                         TalreLio.Zaltario.UBase.InvocationData ___r_46 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to set_disabled_cells.
                         Zaltario.UBase.InvocationData invdata;
                         // The set_disabled_cells request has been fully consumed after this read.
                         ___r_46.Unmarshall(_source ,out invdata  ); 

                        // The operation symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The Schema gets this request's invocation data.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_8;
                        // Only the upcall is inside this try.
                        try {
                            // set_disabled_cells receives service and cells, and must assign
                            // messages.
                            _Uresult_8 = _server.set_disabled_cells( 
                                (Schema)(_schema),
                                (ServiceName)(service),
                                (SortedSet<Zaltario.UCell.Cell>)(cells),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names set_disabled_cells.
                            throw new UpcallException("Server upcall of set_disabled_cells failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_47 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // Messages are written first.
                        ___r_47.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_48 = new TalreLio.System.Boolean();
                        // The boolean result is written second.
                        ___r_48.Marshall(_sink, ref _Uresult_8); 
                    }
                        // The reply for set_disabled_cells is complete.
                        return true;
                                    // request_status reads a service and a Symbol.
                                    // request_status_at_cell, below, adds a cell between those two
                                    // values.
                                    case "UServiceAdmin::SiteConfig::request_status": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.ServiceName ___r_49 = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
                         // The service is read first.
                         ServiceName service;
                         // The ServiceName marshaller reads it.
                         ___r_49.Unmarshall(_source, out service );

                         // The Symbol marshaller reads the requested state.
                         TalreLio.Zaltario.UBase.Symbol ___r_50= new TalreLio.Zaltario.UBase.Symbol();
                         // The Symbol goes to the server method exactly as it was read.
                         Zaltario.UBase.Symbol state;
                         // state is a Symbol, unlike assert_status and remove_status, which take a
                         // State.
                         ___r_50.Unmarshall(_source, out state );

                         // The InvocationData follows the state symbol.
                         TalreLio.Zaltario.UBase.InvocationData ___r_51 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to request_status.
                         Zaltario.UBase.InvocationData invdata;
                         // The request_status request has been fully consumed after this read.
                         ___r_51.Unmarshall(_source ,out invdata  ); 

                        // The routing symbol is written into the invocation data.
                        invdata.Operation = _op;
                        // The invocation data is stored on the shared Schema.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_9;
                        // Only the call to request_status is guarded.
                        try {
                            // request_status must assign messages before it returns normally.
                            _Uresult_9 = _server.request_status( 
                                (Schema)(_schema),
                                (ServiceName)(service),
                                (Zaltario.UBase.Symbol)(state),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names request_status.
                            throw new UpcallException("Server upcall of request_status failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_52 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // The message list is written first.
                        ___r_52.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_53 = new TalreLio.System.Boolean();
                        // The boolean result is written second.
                        ___r_53.Marshall(_sink, ref _Uresult_9); 
                    }
                        // The reply for request_status is complete.
                        return true;
                                    // The whole operation string decides which case runs.
                                    // "UServiceAdmin::SiteConfig::request_status" and this longer
                                    // name are different strings, so each reaches only its own
                                    // case and the argument layouts never get mixed up.
                                    case "UServiceAdmin::SiteConfig::request_status_at_cell": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.ServiceName ___r_54 = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
                         // The service is read first.
                         ServiceName service;
                         // The ServiceName marshaller reads it.
                         ___r_54.Unmarshall(_source, out service );

                         // The cell is the second value, placed between service and state.
                         TalreLio.Zaltario.UCell.Cell ___r_55= new TalreLio.Zaltario.UCell.Cell();
                         // A client that used request_status's layout here would have its state
                         // symbol read as a cell.
                         Zaltario.UCell.Cell cell;
                         // The argument order is service, cell, state.
                         ___r_55.Unmarshall(_source, out cell );

                         // The state symbol is the third value.
                         TalreLio.Zaltario.UBase.Symbol ___r_56= new TalreLio.Zaltario.UBase.Symbol();
                         // This is the same Symbol type that request_status uses.
                         Zaltario.UBase.Symbol state;
                         // The state is the last declared argument.
                         ___r_56.Unmarshall(_source, out state );

                         // The InvocationData follows the state.
                         TalreLio.Zaltario.UBase.InvocationData ___r_57 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to request_status_at_cell.
                         Zaltario.UBase.InvocationData invdata;
                         // The request_status_at_cell request has been fully consumed after this
                         // read.
                         ___r_57.Unmarshall(_source ,out invdata  ); 

                        // The operation symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The Schema gets this request's invocation data.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_10;
                        // Only the upcall is inside this try.
                        try {
                            // The arguments are passed in read order: service, cell, state.
                            _Uresult_10 = _server.request_status_at_cell( 
                                (Schema)(_schema),
                                (ServiceName)(service),
                                (Zaltario.UCell.Cell)(cell),
                                (Zaltario.UBase.Symbol)(state),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names request_status_at_cell.
                            throw new UpcallException("Server upcall of request_status_at_cell failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_58 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // Messages are written first.
                        ___r_58.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_59 = new TalreLio.System.Boolean();
                        // The boolean result is written second.
                        ___r_59.Marshall(_sink, ref _Uresult_10); 
                    }
                        // The reply for request_status_at_cell is complete.
                        return true;
                                    // request_backup carries only a service name.
                                    case "UServiceAdmin::SiteConfig::request_backup": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.ServiceName ___r_60 = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
                         // This local holds the service to back up.
                         ServiceName service;
                         // request_backup takes only the service. The _at_cell variant below adds
                         // a cell read between the service and the invocation data.
                         ___r_60.Unmarshall(_source, out service );

                         // The InvocationData directly follows the service name.
                         TalreLio.Zaltario.UBase.InvocationData ___r_61 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to request_backup.
                         Zaltario.UBase.InvocationData invdata;
                         // The request_backup request has been fully consumed after this read.
                         ___r_61.Unmarshall(_source ,out invdata  ); 

                        // The routing symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The invocation data is stored on the shared Schema.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_11;
                        // Only the upcall is inside this try.
                        try {
                            // request_backup must assign messages before it returns normally.
                            _Uresult_11 = _server.request_backup( 
                                (Schema)(_schema),
                                (ServiceName)(service),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names request_backup.
                            throw new UpcallException("Server upcall of request_backup failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_62 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // The message list is written first.
                        ___r_62.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_63 = new TalreLio.System.Boolean();
                        // The boolean result is written second.
                        ___r_63.Marshall(_sink, ref _Uresult_11); 
                    }
                        // The reply for request_backup is complete.
                        return true;
                                    // request_backup_at_cell is chosen only when the full name
                                    // matches. It reads one cell more than request_backup.
                                    case "UServiceAdmin::SiteConfig::request_backup_at_cell": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.ServiceName ___r_64 = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
                         // The service is read first.
                         ServiceName service;
                         // The ServiceName marshaller reads it.
                         ___r_64.Unmarshall(_source, out service );

                         // The cell is the second value.
                         TalreLio.Zaltario.UCell.Cell ___r_65= new TalreLio.Zaltario.UCell.Cell();
                         // This is the cell the backup request is aimed at.
                         Zaltario.UCell.Cell cell;
                         // The cell is the last declared argument.
                         ___r_65.Unmarshall(_source, out cell );

                         // The InvocationData follows the cell.
                         TalreLio.Zaltario.UBase.InvocationData ___r_66 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to request_backup_at_cell.
                         Zaltario.UBase.InvocationData invdata;
                         // The request_backup_at_cell request has been fully consumed after this
                         // read.
                         ___r_66.Unmarshall(_source ,out invdata  ); 

                        // The operation symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The Schema gets this request's invocation data.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_12;
                        // Only the upcall is guarded.
                        try {
                            // request_backup_at_cell receives service and cell, and must assign
                            // messages.
                            _Uresult_12 = _server.request_backup_at_cell( 
                                (Schema)(_schema),
                                (ServiceName)(service),
                                (Zaltario.UCell.Cell)(cell),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names request_backup_at_cell.
                            throw new UpcallException("Server upcall of request_backup_at_cell failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_67 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // Messages are written first.
                        ___r_67.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_68 = new TalreLio.System.Boolean();
                        // The boolean result is written second.
                        ___r_68.Marshall(_sink, ref _Uresult_12); 
                    }
                        // The reply for request_backup_at_cell is complete.
                        return true;
                                    // deploy_service reads four declared values, more than the
                                    // other deploy cases.
                                    case "UServiceAdmin::SiteConfig::deploy_service": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.ServiceName ___r_69 = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
                         // The service is read first.
                         ServiceName service;
                         // The ServiceName marshaller reads it.
                         ___r_69.Unmarshall(_source, out service );

                         // The version is the second value.
                         TalreLio.Zaltario.UServiceAdmin.Version ___r_70= new TalreLio.Zaltario.UServiceAdmin.Version();
                         // Version comes from the using alias at the top of the file.
                         Version version;
                         // The argument order is service, version, cell, node. This is the only
                         // deploy operation that carries a version.
                         ___r_70.Unmarshall(_source, out version );

                         // The cell is the third value.
                         TalreLio.Zaltario.UCell.Cell ___r_71= new TalreLio.Zaltario.UCell.Cell();
                         // This cell is one of the two placement arguments.
                         Zaltario.UCell.Cell cell;
                         // The Cell marshaller reads it.
                         ___r_71.Unmarshall(_source, out cell );

                         // The node is the fourth value.
                         TalreLio.Zaltario.UServiceAdmin.Node ___r_72= new TalreLio.Zaltario.UServiceAdmin.Node();
                         // The node is the last declared argument.
                         Node node;
                         // The Node marshaller reads it.
                         ___r_72.Unmarshall(_source, out node );

                         // The InvocationData follows the node.
                         TalreLio.Zaltario.UBase.InvocationData ___r_73 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to deploy_service.
                         Zaltario.UBase.InvocationData invdata;
                         // The deploy_service request has been fully consumed after this read.
                         ___r_73.Unmarshall(_source ,out invdata  ); 

                        // The routing symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The invocation data is stored on the shared Schema.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_13;
                        // Only the call to deploy_service is inside this try.
                        try {
                            // The arguments are passed in read order: service, version, cell,
                            // node.
                            _Uresult_13 = _server.deploy_service( 
                                (Schema)(_schema),
                                (ServiceName)(service),
                                (Version)(version),
                                (Zaltario.UCell.Cell)(cell),
                                (Node)(node),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names deploy_service.
                            throw new UpcallException("Server upcall of deploy_service failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_74 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // The message list is written first.
                        ___r_74.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_75 = new TalreLio.System.Boolean();
                        // The boolean result is written second.
                        ___r_75.Marshall(_sink, ref _Uresult_13); 
                    }
                        // The reply for deploy_service is complete.
                        return true;
                                    // deploy_service_for_cell reads service, cell and node. Its
                                    // layout is deploy_service's with the version left out.
                                    case "UServiceAdmin::SiteConfig::deploy_service_for_cell": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.ServiceName ___r_76 = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
                         // The service is read first.
                         ServiceName service;
                         // The ServiceName marshaller reads it.
                         ___r_76.Unmarshall(_source, out service );

                         // The cell is the second value here, where deploy_service has the version
                         // in that slot.
                         TalreLio.Zaltario.UCell.Cell ___r_77= new TalreLio.Zaltario.UCell.Cell();
                         Zaltario.UCell.Cell cell;
                         // The argument order is service, cell, node, with no version.
                         ___r_77.Unmarshall(_source, out cell );

                         // The node is the third value.
                         TalreLio.Zaltario.UServiceAdmin.Node ___r_78= new TalreLio.Zaltario.UServiceAdmin.Node();
                         // The node is the last declared argument.
                         Node node;
                         // The Node marshaller reads it.
                         ___r_78.Unmarshall(_source, out node );

                         // The InvocationData follows the node.
                         TalreLio.Zaltario.UBase.InvocationData ___r_79 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to deploy_service_for_cell.
                         Zaltario.UBase.InvocationData invdata;
                         // The deploy_service_for_cell request has been fully consumed after this
                         // read.
                         ___r_79.Unmarshall(_source ,out invdata  ); 

                        // The operation symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The Schema gets this request's invocation data.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_14;
                        // Only the upcall is guarded.
                        try {
                            // deploy_service_for_cell must assign messages before it returns
                            // normally.
                            _Uresult_14 = _server.deploy_service_for_cell( 
                                (Schema)(_schema),
                                (ServiceName)(service),
                                (Zaltario.UCell.Cell)(cell),
                                (Node)(node),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names deploy_service_for_cell.
                            throw new UpcallException("Server upcall of deploy_service_for_cell failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_80 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // Messages are written first.
                        ___r_80.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_81 = new TalreLio.System.Boolean();
                        // The boolean result is written second.
                        ___r_81.Marshall(_sink, ref _Uresult_14); 
                    }
                        // The reply for deploy_service_for_cell is complete.
                        return true;
                                    // deploy_service_all_cells reads one service and answers with
                                    // messages and a boolean.
                                    case "UServiceAdmin::SiteConfig::deploy_service_all_cells": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.ServiceName ___r_82 = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
                         // This local holds the service to deploy.
                         ServiceName service;
                         // Only the service is sent. The set of cells to deploy to is chosen by
                         // the server logic.
                         ___r_82.Unmarshall(_source, out service );

                         // The InvocationData directly follows the service.
                         TalreLio.Zaltario.UBase.InvocationData ___r_83 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to deploy_service_all_cells.
                         Zaltario.UBase.InvocationData invdata;
                         // The deploy_service_all_cells request has been fully consumed after this
                         // read.
                         ___r_83.Unmarshall(_source ,out invdata  ); 

                        // The routing symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The invocation data is stored on the shared Schema.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_15;
                        // Only the upcall is inside this try.
                        try {
                            // deploy_service_all_cells must assign messages before it returns
                            // normally.
                            _Uresult_15 = _server.deploy_service_all_cells( 
                                (Schema)(_schema),
                                (ServiceName)(service),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names deploy_service_all_cells.
                            throw new UpcallException("Server upcall of deploy_service_all_cells failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_84 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // The message list is written first.
                        ___r_84.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_85 = new TalreLio.System.Boolean();
                        // The boolean result is written second.
                        ___r_85.Marshall(_sink, ref _Uresult_15); 
                    }
                        // The reply for deploy_service_all_cells is complete.
                        return true;
                                    // deploy_if_automatic and deploy have identical request
                                    // bodies, just the InvocationData. The operation string is the
                                    // only thing that tells them apart.
                                    case "UServiceAdmin::SiteConfig::deploy_if_automatic": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UBase.InvocationData ___r_86 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local holds the whole payload of the request.
                         Zaltario.UBase.InvocationData invdata;
                         // This case has no declared arguments, so InvocationData is the only
                         // value in the request.
                         ___r_86.Unmarshall(_source ,out invdata  ); 

                        // Here the stamped symbol is the only place the server logic can learn
                        // which of the two argument-less deploy operations it is serving.
                        invdata.Operation = _op;
                        // The Schema gets this request's invocation data.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_16;
                        // Only the upcall is guarded.
                        try {
                            // deploy_if_automatic gets only the schema, and must assign messages.
                            _Uresult_16 = _server.deploy_if_automatic( 
                                (Schema)(_schema),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names deploy_if_automatic.
                            throw new UpcallException("Server upcall of deploy_if_automatic failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_87 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // The message list is written first.
                        ___r_87.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_88 = new TalreLio.System.Boolean();
                        // The boolean result is written second.
                        ___r_88.Marshall(_sink, ref _Uresult_16); 
                    }
                        // The reply for deploy_if_automatic is complete.
                        return true;
                                    // deploy is chosen only by an exact match.
                                    // "UServiceAdmin::SiteConfig::deploy" does not match
                                    // deploy_service or any other name that begins with deploy.
                                    case "UServiceAdmin::SiteConfig::deploy": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UBase.InvocationData ___r_89 = new TalreLio.Zaltario.UBase.InvocationData();
                         // The InvocationData is the whole payload of the request.
                         Zaltario.UBase.InvocationData invdata;
                         // Like deploy_if_automatic, the request carries only InvocationData.
                         ___r_89.Unmarshall(_source ,out invdata  ); 

                        // The operation symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The invocation data is stored on the shared Schema.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_17;
                        // Only the call to deploy is inside this try.
                        try {
                            // deploy must assign messages before it returns normally.
                            _Uresult_17 = _server.deploy( 
                                (Schema)(_schema),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names deploy.
                            throw new UpcallException("Server upcall of deploy failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_90 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // Messages are written first.
                        ___r_90.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_91 = new TalreLio.System.Boolean();
                        // The boolean result is written second.
                        ___r_91.Marshall(_sink, ref _Uresult_17); 
                    }
                        // The reply for deploy is complete.
                        return true;
                                    // undeploy_service and undeploy_service_for_cell read the same
                                    // values in the same order, so the request bytes for the two
                                    // can be identical. Only _op decides which server method runs.
                                    case "UServiceAdmin::SiteConfig::undeploy_service": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.ServiceName ___r_92 = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
                         // The service is read first.
                         ServiceName service;
                         // The ServiceName marshaller reads it.
                         ___r_92.Unmarshall(_source, out service );

                         // The cell is the second value.
                         TalreLio.Zaltario.UCell.Cell ___r_93= new TalreLio.Zaltario.UCell.Cell();
                         Zaltario.UCell.Cell cell;
                         // The argument order is service then cell, the same as
                         // undeploy_service_for_cell.
                         ___r_93.Unmarshall(_source, out cell );

                         // The InvocationData follows the cell.
                         TalreLio.Zaltario.UBase.InvocationData ___r_94 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to undeploy_service.
                         Zaltario.UBase.InvocationData invdata;
                         // The undeploy_service request has been fully consumed after this read.
                         ___r_94.Unmarshall(_source ,out invdata  ); 

                        // The routing symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The Schema gets this request's invocation data.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_18;
                        // Only the upcall is guarded.
                        try {
                            // undeploy_service receives service and cell, and must assign
                            // messages.
                            _Uresult_18 = _server.undeploy_service( 
                                (Schema)(_schema),
                                (ServiceName)(service),
                                (Zaltario.UCell.Cell)(cell),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names undeploy_service.
                            throw new UpcallException("Server upcall of undeploy_service failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_95 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // The message list is written first.
                        ___r_95.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_96 = new TalreLio.System.Boolean();
                        // The boolean result is written second.
                        ___r_96.Marshall(_sink, ref _Uresult_18); 
                    }
                        // The reply for undeploy_service is complete.
                        return true;
                                    // This case has the same request layout as undeploy_service
                                    // and a different upcall.
                                    case "UServiceAdmin::SiteConfig::undeploy_service_for_cell": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.ServiceName ___r_97 = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
                         // The service is read first.
                         ServiceName service;
                         // The ServiceName marshaller reads it.
                         ___r_97.Unmarshall(_source, out service );

                         // The cell is the second value.
                         TalreLio.Zaltario.UCell.Cell ___r_98= new TalreLio.Zaltario.UCell.Cell();
                         // The cell is the last declared argument.
                         Zaltario.UCell.Cell cell;
                         // The Cell marshaller reads it.
                         ___r_98.Unmarshall(_source, out cell );

                         // The InvocationData follows the cell.
                         TalreLio.Zaltario.UBase.InvocationData ___r_99 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to undeploy_service_for_cell.
                         Zaltario.UBase.InvocationData invdata;
                         // The undeploy_service_for_cell request has been fully consumed after
                         // this read.
                         ___r_99.Unmarshall(_source ,out invdata  ); 

                        // The operation symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The invocation data is stored on the shared Schema.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_19;
                        // Only the upcall is inside this try.
                        try {
                            // undeploy_service_for_cell must assign messages before it returns
                            // normally.
                            _Uresult_19 = _server.undeploy_service_for_cell( 
                                (Schema)(_schema),
                                (ServiceName)(service),
                                (Zaltario.UCell.Cell)(cell),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names undeploy_service_for_cell.
                            throw new UpcallException("Server upcall of undeploy_service_for_cell failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_100 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // Messages are written first.
                        ___r_100.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_101 = new TalreLio.System.Boolean();
                        // The boolean result is written second.
                        ___r_101.Marshall(_sink, ref _Uresult_19); 
                    }
                        // The reply for undeploy_service_for_cell is complete.
                        return true;
                                    // undeploy_service_all_cells reads one service, the same as
                                    // its deploy counterpart.
                                    case "UServiceAdmin::SiteConfig::undeploy_service_all_cells": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.ServiceName ___r_102 = new TalreLio.Zaltario.UServiceAdmin.ServiceName();
                         // This local holds the service to undeploy.
                         ServiceName service;
                         // Only the service is sent, as in deploy_service_all_cells.
                         ___r_102.Unmarshall(_source, out service );

                         // The InvocationData directly follows the service.
                         TalreLio.Zaltario.UBase.InvocationData ___r_103 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to undeploy_service_all_cells.
                         Zaltario.UBase.InvocationData invdata;
                         // The undeploy_service_all_cells request has been fully consumed after
                         // this read.
                         ___r_103.Unmarshall(_source ,out invdata  ); 

                        // The routing symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The Schema gets this request's invocation data.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_20;
                        // Only the upcall is guarded.
                        try {
                            // undeploy_service_all_cells must assign messages before it returns
                            // normally.
                            _Uresult_20 = _server.undeploy_service_all_cells( 
                                (Schema)(_schema),
                                (ServiceName)(service),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names undeploy_service_all_cells.
                            throw new UpcallException("Server upcall of undeploy_service_all_cells failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_104 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // The message list is written first.
                        ___r_104.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_105 = new TalreLio.System.Boolean();
                        // The boolean result is written second.
                        ___r_105.Marshall(_sink, ref _Uresult_20); 
                    }
                        // The reply for undeploy_service_all_cells is complete.
                        return true;
                                    // remove_cell is the last of the 22 operations whose reply
                                    // begins with a message list.
                                    case "UServiceAdmin::SiteConfig::remove_cell": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UCell.Cell ___r_106 = new TalreLio.Zaltario.UCell.Cell();
                         // This local holds the cell to remove.
                         Zaltario.UCell.Cell cell;
                         // Only the cell is sent.
                         ___r_106.Unmarshall(_source, out cell );

                         // The InvocationData follows the cell.
                         TalreLio.Zaltario.UBase.InvocationData ___r_107 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to remove_cell.
                         Zaltario.UBase.InvocationData invdata;
                         // The remove_cell request has been fully consumed after this read.
                         ___r_107.Unmarshall(_source ,out invdata  ); 

                        // The operation symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The invocation data is stored on the shared Schema.
                        _schema.InvocationData = invdata;

                        /* Declare temp storage for out args */

                        List<string> messages;

                        /* Make the upcall */
                        bool _Uresult_21;
                        // Only the upcall is inside this try.
                        try {
                            // remove_cell must assign messages before it returns normally.
                            _Uresult_21 = _server.remove_cell( 
                                (Schema)(_schema),
                                (Zaltario.UCell.Cell)(cell),
                                out messages  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names remove_cell.
                            throw new UpcallException("Server upcall of remove_cell failed", e);
                        }

                        /* Marshall out args */

                        TalreLio.System.Collections.Generic.List<string,TalreLio.System.String> ___r_108 = new TalreLio.System.Collections.Generic.List<string,TalreLio.System.String>();
                        // The message list is written first.
                        ___r_108.Marshall(_sink, ref messages);

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_109 = new TalreLio.System.Boolean();
                        // The boolean result is written second.
                        ___r_109.Marshall(_sink, ref _Uresult_21); 
                    }
                        // The reply for remove_cell is complete.
                        return true;
                                    // node_heartbeat begins the five operations whose reply is a
                                    // single boolean with no message list ahead of it.
                                    case "UServiceAdmin::SiteConfig::node_heartbeat": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.Node ___r_110 = new TalreLio.Zaltario.UServiceAdmin.Node();
                         // The node is given as a Node, not as a string.
                         Node node;
                         // The Node marshaller reads the only declared argument.
                         ___r_110.Unmarshall(_source, out node );

                         TalreLio.Zaltario.UBase.InvocationData ___r_111 = new TalreLio.Zaltario.UBase.InvocationData();
                         Zaltario.UBase.InvocationData invdata;
                         ___r_111.Unmarshall(_source ,out invdata  ); 

                        // node_heartbeat and the other calls up to commentary have no out
                        // messages. Their reply holds only the boolean result.
                        invdata.Operation = _op;
                        // The Schema gets this request's invocation data even though no messages
                        // are collected.
                        _schema.InvocationData = invdata;

                        /* Make the upcall */
                        bool _Uresult_22;
                        // There is no out parameter, so no messages local is declared in this
                        // case.
                        try {
                            // node_heartbeat receives only the schema and the node.
                            _Uresult_22 = _server.node_heartbeat( 
                                (Schema)(_schema),
                                (Node)(node)  );
                        }
                        catch (Exception e) {
                            throw new UpcallException("Server upcall of node_heartbeat failed", e);
                        }

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_112 = new TalreLio.System.Boolean();
                        // This boolean is the entire reply. A client that expected a message list
                        // first would misread it.
                        ___r_112.Marshall(_sink, ref _Uresult_22); 
                    }
                        // The reply for node_heartbeat is complete.
                        return true;
                                    // node_heartbeat_state adds a process id after the node. Its
                                    // reply is still a lone boolean.
                                    case "UServiceAdmin::SiteConfig::node_heartbeat_state": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.Node ___r_113 = new TalreLio.Zaltario.UServiceAdmin.Node();
                         // The node is read first.
                         Node node;
                         // The Node marshaller reads it.
                         ___r_113.Unmarshall(_source, out node );

                         // A UInt32 marshaller reads the next value.
                         TalreLio.System.UInt32 ___r_114= new TalreLio.System.UInt32();
                         // uint has a range from 0 to 4294967295. Zero is an ordinary value and is
                         // not treated specially here.
                         uint pid;
                         // pid is an unsigned 32-bit value read after the node.
                         ___r_114.Unmarshall(_source, out pid );

                         // The InvocationData follows pid.
                         TalreLio.Zaltario.UBase.InvocationData ___r_115 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to node_heartbeat_state.
                         Zaltario.UBase.InvocationData invdata;
                         // The node_heartbeat_state request has been fully consumed after this
                         // read.
                         ___r_115.Unmarshall(_source ,out invdata  ); 

                        // The routing symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The invocation data is stored on the shared Schema.
                        _schema.InvocationData = invdata;

                        /* Make the upcall */
                        bool _Uresult_23;
                        // Only the upcall is guarded.
                        try {
                            // The cast to uint is an identity conversion, so pid reaches the
                            // method unchanged.
                            _Uresult_23 = _server.node_heartbeat_state( 
                                (Schema)(_schema),
                                (Node)(node),
                                (uint)(pid)  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names node_heartbeat_state.
                            throw new UpcallException("Server upcall of node_heartbeat_state failed", e);
                        }

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_116 = new TalreLio.System.Boolean();
                        // This boolean is the whole reply.
                        ___r_116.Marshall(_sink, ref _Uresult_23); 
                    }
                        // The reply for node_heartbeat_state is complete.
                        return true;
                                    // assert_status and remove_status read the same single State
                                    // value and differ only by operation name.
                                    case "UServiceAdmin::SiteConfig::assert_status": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.State ___r_117 = new TalreLio.Zaltario.UServiceAdmin.State();
                         // This local holds the State to assert.
                         State state;
                         // State is its own marshalled type, distinct from the Symbol used in
                         // request_status.
                         ___r_117.Unmarshall(_source, out state );

                         // The InvocationData follows the State.
                         TalreLio.Zaltario.UBase.InvocationData ___r_118 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to assert_status.
                         Zaltario.UBase.InvocationData invdata;
                         // The assert_status request has been fully consumed after this read.
                         ___r_118.Unmarshall(_source ,out invdata  ); 

                        // The operation symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The Schema gets this request's invocation data.
                        _schema.InvocationData = invdata;

                        /* Make the upcall */
                        bool _Uresult_24;
                        // Only the upcall is inside this try.
                        try {
                            // assert_status receives the schema and the State, and has no out
                            // parameter.
                            _Uresult_24 = _server.assert_status( 
                                (Schema)(_schema),
                                (State)(state)  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names assert_status.
                            throw new UpcallException("Server upcall of assert_status failed", e);
                        }

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_119 = new TalreLio.System.Boolean();
                        // This boolean is the whole reply.
                        ___r_119.Marshall(_sink, ref _Uresult_24); 
                    }
                        // The reply for assert_status is complete.
                        return true;
                                    // This case has the same request layout as assert_status, and
                                    // routing alone selects it.
                                    case "UServiceAdmin::SiteConfig::remove_status": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UServiceAdmin.State ___r_120 = new TalreLio.Zaltario.UServiceAdmin.State();
                         // This local holds the State to remove.
                         State state;
                         // The State marshaller reads the only declared argument.
                         ___r_120.Unmarshall(_source, out state );

                         // The InvocationData follows the State.
                         TalreLio.Zaltario.UBase.InvocationData ___r_121 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to remove_status.
                         Zaltario.UBase.InvocationData invdata;
                         // The remove_status request has been fully consumed after this read.
                         ___r_121.Unmarshall(_source ,out invdata  ); 

                        // The routing symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The invocation data is stored on the shared Schema.
                        _schema.InvocationData = invdata;

                        /* Make the upcall */
                        bool _Uresult_25;
                        // Only the upcall is guarded.
                        try {
                            // remove_status receives the schema and the State.
                            _Uresult_25 = _server.remove_status( 
                                (Schema)(_schema),
                                (State)(state)  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names remove_status.
                            throw new UpcallException("Server upcall of remove_status failed", e);
                        }

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_122 = new TalreLio.System.Boolean();
                        // This boolean is the whole reply.
                        ___r_122.Marshall(_sink, ref _Uresult_25); 
                    }
                        // The reply for remove_status is complete.
                        return true;
                                    // commentary is the last of the five operations that reply
                                    // with a boolean alone.
                                    case "UServiceAdmin::SiteConfig::commentary": {
                        /* Unmarshall args */
                         TalreLio.System.String ___r_123 = new TalreLio.System.String();
                         // This local holds the text.
                         string text;
                         // The free text is passed through unchanged to commentary.
                         ___r_123.Unmarshall(_source, out text );

                         // The InvocationData follows the text.
                         TalreLio.Zaltario.UBase.InvocationData ___r_124 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to commentary.
                         Zaltario.UBase.InvocationData invdata;
                         // The commentary request has been fully consumed after this read.
                         ___r_124.Unmarshall(_source ,out invdata  ); 

                        // The operation symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The Schema gets this request's invocation data.
                        _schema.InvocationData = invdata;

                        /* Make the upcall */
                        bool _Uresult_26;
                        // Only the upcall is inside this try.
                        try {
                            // commentary receives the schema and the text.
                            _Uresult_26 = _server.commentary( 
                                (Schema)(_schema),
                                (string)(text)  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names commentary.
                            throw new UpcallException("Server upcall of commentary failed", e);
                        }

                        /* Marshall return value */
                        TalreLio.System.Boolean ___r_125 = new TalreLio.System.Boolean();
                        // This boolean is the whole reply.
                        ___r_125.Marshall(_sink, ref _Uresult_26); 
                    }
                        // The reply for commentary is complete.
                        return true;
                                    // set_automatic_deployment reads one boolean and writes no
                                    // reply values.
                                    case "UServiceAdmin::SiteConfig::set_automatic_deployment": {
                        /* Unmarshall args */
                         TalreLio.System.Boolean ___r_126 = new TalreLio.System.Boolean();
                         // This local holds the flag that is passed to set_automatic_deployment.
                         bool on;
                         // The flag is the only declared argument.
                         ___r_126.Unmarshall(_source, out on );

                         // The InvocationData follows the flag.
                         TalreLio.Zaltario.UBase.InvocationData ___r_127 = new TalreLio.Zaltario.UBase.InvocationData();
                         // This local is scoped to set_automatic_deployment.
                         Zaltario.UBase.InvocationData invdata;
                         // The set_automatic_deployment request has been fully consumed after this
                         // read.
                         ___r_127.Unmarshall(_source ,out invdata  ); 

                        // The routing symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The invocation data is stored on the shared Schema.
                        _schema.InvocationData = invdata;

                        /* Make the upcall */
                        try {
                            // This is the only void operation. On success the reply stream gets
                            // nothing at all, and the caller learns of failure only through the
                            // exception.
                            _server.set_automatic_deployment( 
                                (Schema)(_schema),
                                (bool)(on)  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names set_automatic_deployment.
                            throw new UpcallException("Server upcall of set_automatic_deployment failed", e);
                        }
                    }
                        // Execute returns true here even though _sink was never touched, because
                        // true reports that the request was handled, not that bytes were written.
                        return true;
                                    // controllers_not_in_current_migration_state takes no declared
                                    // arguments and replies with a sorted set of strings.
                                    case "UServiceAdmin::SiteConfig::controllers_not_in_current_migration_state": {
                        /* Unmarshall args */
                         TalreLio.Zaltario.UBase.InvocationData ___r_128 = new TalreLio.Zaltario.UBase.InvocationData();
                         // The InvocationData is the whole payload of the request.
                         Zaltario.UBase.InvocationData invdata;
                         // Only InvocationData is sent.
                         ___r_128.Unmarshall(_source ,out invdata  ); 

                        // The operation symbol is stamped into the invocation data.
                        invdata.Operation = _op;
                        // The Schema gets this request's invocation data.
                        _schema.InvocationData = invdata;

                        /* Make the upcall */
                        SortedSet<string> _Uresult_27;
                        // Only the upcall is guarded.
                        try {
                            // This is the only operation that returns a collection instead of a
                            // boolean. The reply is just the sorted set of strings.
                            _Uresult_27 = _server.controllers_not_in_current_migration_state( 
                                (Schema)(_schema)  );
                        }
                        catch (Exception e) {
                            // The UpcallException message names
                            // controllers_not_in_current_migration_state.
                            throw new UpcallException("Server upcall of controllers_not_in_current_migration_state failed", e);
                        }

                        /* Marshall return value */
                        TalreLio.System.Collections.Generic.SortedSet<string,TalreLio.System.String> ___r_129 = new TalreLio.System.Collections.Generic.SortedSet<string,TalreLio.System.String>();
                        // The same paired SortedSet marshaller over strings that reads arguments
                        // elsewhere writes the result here, and the set is the entire reply.
                        ___r_129.Marshall(_sink, ref _Uresult_27); 
                    }
                        // This is the last handled operation. Any other operation string drops out
                        // of the switch to the false return below.
                        return true;
            }

            // False means this skeleton does not know the operation. In that case nothing has been
            // read from the source and nothing has been written to the sink, so the caller is free
            // to handle the request another way.
            return false;
        }

    }

}
