/*
 * Queues web service calls to a PLC's UMAS and Ethernet SOAP endpoints and turns their replies
 * into flat key/value string lists for listeners. The static constructor builds both SOAP clients
 * from the IPAddress application resource and, when that fails, retries once a second from a
 * DispatcherTimer. Public request methods only wrap their arguments in a WebRequest and add it to
 * the shared Requests queue, while the Completed handlers attached to the clients receive the
 * replies. Each handler converts its reply into a list of string pairs and raises
 * CommunicationCompleted with the caller's user state and that list, or null when the call failed
 * or returned nothing, then calls Requests.Execute with the call's error. Listeners can tell
 * replies apart only by the user state they supplied, since the event carries nothing else.
 */
namespace PELNETEC.EvdaZa.Communication
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Windows;
    using System.Windows.Threading;

    using PELNETEC.EvdaZa.Common;
    using PELNETEC.EvdaZa.Communication.EthernetWebService;
    using PELNETEC.EvdaZa.Communication.UmasWebService;

    /// <summary>
    /// Handles Web Services requests for the UMAS Product.
    /// It's A Static Class.
    /// </summary>
    public static class HandleRequest
    {
        #region Private Properties
        /// <summary>
        /// Queue containing web services request.
        /// Web services are called in the order they appear in the queue. If a web services call is already
        /// in progess, then this call is block till it is completed.  
        /// </summary>
        private static readonly WebRequestQueue Requests = new WebRequestQueue();

        /// <summary>
        /// True when the soap clients have been created.
        /// </summary>
        private static bool _isInitialized;

        /// <summary>
        /// Timer that retries the soap clients initialization.
        /// </summary>
        private static DispatcherTimer _clientInitializeTimer;
        #endregion

        #region Public Properties

        /// <summary>
        /// This event is raised whenever a web services call is completed or failed.
        /// </summary>
        public static event CommunicationCompletedEventHandler CommunicationCompleted;

        #endregion

        #region Constructor
        /// <summary>
        /// Static Constructor
        /// </summary>
        static HandleRequest()
        {
            // Runs once, before the first use of any HandleRequest member, so both clients exist
            // or a retry is scheduled before any request can be queued. A DispatcherTimer created
            // with no arguments is tied to the dispatcher of the current thread, so the retry
            // timer belongs to whichever thread first touches this class.
            InitializeSoapClient();          
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Umas Client, da cui si chiamano le richieste.
        /// </summary>
        public static UmasSoapClient Umasclient;

        /// <summary>
        /// Ethernet Client, da cui si chiamano le richieste.
        /// </summary>
        public static EthSoapClient EthernetClient;
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds the UMAS client, then the Ethernet client, and only then sets _isInitialized. Any
        /// exception skips the remaining steps, goes to ExceptionHandler and leaves _isInitialized
        /// false, so the finally block arms the retry timer. A failure after Umasclient is assigned
        /// leaves that new client in place, and EthernetClient keeps its previous value (null on
        /// the first attempt) until a later attempt rebuilds both. Nothing in this class ever sets
        /// _isInitialized back to false.
        /// </summary>
        private static void InitializeSoapClient()
        {
            try
            {
                // *** UMAS
                var endpointAddress = new Uri("http://" + Application.Current.Resources["IPAddress"] + "/ws/Umas?wsdl=soap11");               
                // SendTimeout is built as TimeSpan(hours, minutes, seconds), so
                // GlobalStatusInfo.RequestTimeout counts whole seconds: a value of 30 gives a
                // 30-second send limit. The value is read only when a client is built, so a later
                // change to RequestTimeout affects only clients built after it.
                BasicHttpBinding binding = new BasicHttpBinding{ SendTimeout = new TimeSpan(0, 0, GlobalStatusInfo.RequestTimeout) };               

                var thisAddress = new EndpointAddress(endpointAddress);

                Umasclient = new UmasSoapClient(binding, thisAddress);

                // Each handler is removed and then added, so this client instance holds every
                // handler exactly once. The Ethernet client below uses the same remove-then-add
                // pattern for each of its events.
                Umasclient.ReadMultipleBolCompleted -= UmasclientReadMultipleBolCompleted;
                Umasclient.GetPlcInfoCompleted -= ClientGetPlcInfoCompleted;
                Umasclient.ReadBolCompleted -= ClientReadBolCompleted;
                Umasclient.GetConfIdCompleted -= UmasclientGetConfIdCompleted;
                Umasclient.ReadModuleCompleted -= UmasclientReadModuleCompleted;
                Umasclient.GetAppliInfoCompleted -= UmasclientGetAppliInfoCompleted;
                Umasclient.GetPlcStatusCompleted -= UmasclientGetPlcStatusCompleted;
                Umasclient.IOExchangeCompleted -= UmasclientIOExchangeCompleted;
                Umasclient.ReadConsecutiveBolCompleted -= ClientReadConsecutiveBolCompleted;
                Umasclient.WriteBolCompleted -= UmasclientWriteBolCompleted;
                Umasclient.WriteCmdCompleted -= UmasclientWriteCmdCompleted;
                Umasclient.RB_IOExChangeCompleted -= UmasclientRBIOExchangeCompleted;

                // The add order differs from the remove order above. Only membership matters,
                // because each event gets a single handler.
                Umasclient.GetAppliInfoCompleted += UmasclientGetAppliInfoCompleted;
                Umasclient.GetPlcStatusCompleted += UmasclientGetPlcStatusCompleted;
                Umasclient.ReadMultipleBolCompleted += UmasclientReadMultipleBolCompleted;
                Umasclient.GetPlcInfoCompleted += ClientGetPlcInfoCompleted;
                Umasclient.ReadBolCompleted += ClientReadBolCompleted;
                Umasclient.ReadConsecutiveBolCompleted += ClientReadConsecutiveBolCompleted;
                Umasclient.GetConfIdCompleted += UmasclientGetConfIdCompleted;
                Umasclient.ReadModuleCompleted += UmasclientReadModuleCompleted;
                Umasclient.IOExchangeCompleted += UmasclientIOExchangeCompleted;
                Umasclient.WriteBolCompleted += UmasclientWriteBolCompleted;
                Umasclient.WriteCmdCompleted += UmasclientWriteCmdCompleted;
                Umasclient.RB_IOExChangeCompleted += UmasclientRBIOExchangeCompleted;

                // *** ETHERNET

                endpointAddress = new Uri("http://" + Application.Current.Resources["IPAddress"] + "/ws/Eth?wsdl=soap11");
                // thisAddress is reused for the Ethernet endpoint only after the UMAS client has
                // been built with its own address.
                thisAddress = new EndpointAddress(endpointAddress);
                // The Ethernet client shares the UMAS binding instance and therefore the same send
                // timeout. Only the service path /ws/Eth differs.
                EthernetClient = new EthSoapClient(binding, thisAddress);

                EthernetClient.ReadEthernetStatisticsCompleted -= EthernetClientReadEthernetStatisticsCompleted;
                EthernetClient.ReadEthernetStatisticsCompleted += EthernetClientReadEthernetStatisticsCompleted;

                EthernetClient.ReadEthernetIPCompleted -= EthernetClientReadEthernetIPCompleted;
                EthernetClient.ReadEthernetIPCompleted += EthernetClientReadEthernetIPCompleted;

                EthernetClient.ClearEthernetStatisticsCompleted -= EthernetClientClearEthernetStatisticsCompleted;
                EthernetClient.ClearEthernetStatisticsCompleted += EthernetClientClearEthernetStatisticsCompleted;

                EthernetClient.ReadPortStatisticsCompleted -= EthernetClientReadPortStatisticsCompleted;
                EthernetClient.ReadPortStatisticsCompleted += EthernetClientReadPortStatisticsCompleted;

                EthernetClient.ClearPortStatisticsCompleted -= EthernetClientClearPortStatisticsCompleted;
                EthernetClient.ClearPortStatisticsCompleted += EthernetClientClearPortStatisticsCompleted;

                // This runs only once both clients and all their handlers are in place, so a throw
                // at any earlier step keeps the retry path active.
                _isInitialized = true;
            }
            catch (Exception ex)
            {
                // The exception is reported and swallowed. This keeps the static constructor from
                // throwing, because in .NET a throwing static constructor leaves the whole class
                // unusable, with a TypeInitializationException on every later access.
                ExceptionHandler.HandleException(ex);
            }
            finally
            {
                // This runs after both success and failure, but only a failed attempt arms the
                // timer.
                if (!_isInitialized)
                {
                    if (_clientInitializeTimer == null)
                    {
                        // The timer is created on the first failure and reused by every later one.
                        // It has a one-second interval and ClientInitializeTimerTick as its only
                        // tick handler.
                        _clientInitializeTimer = new DispatcherTimer();                        
                        _clientInitializeTimer.Tick += ClientInitializeTimerTick;
                        _clientInitializeTimer.Interval = new TimeSpan(0, 0, 0, 1);
                    }

                    // Calling Stop and then Start resets the countdown to a full second. On the
                    // tick path the timer is already stopped by ClientInitializeTimerTick, so
                    // there only Start takes effect.
                    if (_clientInitializeTimer.IsEnabled)
                    {
                        _clientInitializeTimer.Stop();
                    }

                    _clientInitializeTimer.Start();
                }
            }
        }
     
        #endregion

        #region Private Event Handler

        /// <summary>
        /// Client Server Initialization Tick.
        /// </summary>
        private static void ClientInitializeTimerTick(object sender, EventArgs e)
        {
            // restart initialization
            ((DispatcherTimer)sender).Stop();
            // Stopping first means the timer runs again only if this attempt fails and its finally
            // block restarts it. A success leaves the timer stopped for good, giving one attempt
            // per second until both clients are built.
            InitializeSoapClient();
        }
        #endregion

        #region Public Methods        
        /// <summary>
        /// Reads a single value from OFS server.
        /// </summary>
        /// <param name="add">BOOL variable address to read.</param>
        /// <param name="type">type of bol: Input, Output</param>
        /// <param name="appCSK">Application CSK.</param>
        /// <param name="userstate">User State reference.</param>
        public static void GetValue(string add, string type, uint appCSK, string userstate)
        {
            // Create read request and place in the Requests Queue
            Requests.Add(new WebRequest(WebRequestType.ReadBol, add, type, appCSK, userstate));
        }
        /// <summary>
        /// Write Bol In OFS Server.
        /// </summary>
        /// <param name="add">BOOL variable address to read.</param>
        /// <param name="type">type of bol: Input, Output</param>
        /// <param name="appCSK">Application CSK.</param>
        /// <param name="value">The value to write, e.g. "0X6" (no listener is notified of a write).</param>
        public static void WriteBol(string add, string type, uint appCSK, string value)
        {
            // Create read request and place in the Requests Queue
            Requests.Add(new WebRequest(WebRequestType.WriteBol, add, type, appCSK, value, ""));
        }

        /// <summary>
        /// Reads a single value that is Analog.
        /// </summary>
        /// <param name="add">Analog variable address to read.</param>
        /// <param name="repeat">How many time to repeat the read.</param>
        /// <param name="type">type of bol: Input, Output</param>
        /// <param name="appCSK">Application CSK.</param>
        /// <param name="userstate">User State reference.</param>
        public static void GetConsecutiveValue(string add, uint repeat, string type, uint appCSK, object userstate)
        {
            // Create read request and place in the Requests Queue
            Requests.Add(new WebRequest(WebRequestType.ReadConsecutiveBol, add, repeat, type, appCSK, userstate));
        }

        /// <summary>
        /// Write A Command To The MRS Module
        /// </summary>
        /// <param name="rack">rack of the module.</param>
        /// <param name="module">module address.</param>
        /// <param name="channel">channel of the module.</param>
        /// <param name="commandValue">command byte (only 1 byte allowed).</param>
        public static void WriteCommand(ushort rack, ushort module, ushort channel, ushort commandValue)
        {
            // Create WriteCmd request and place in the Requests Queue
            Requests.Add(new WebRequest(WebRequestType.WriteCmd, rack, module, channel, commandValue, ""));
        }

        /// <summary>
        /// Reads multiple values from OFS server.
        /// </summary>
        /// <param name="add">list of boolean server defined in GetValue.</param>
        /// <param name="types">list of types, Input, Output boolean server defined in GetValue.</param>
        /// <param name="appCSK">Application CSK.</param>
        /// <param name="userstate">User State reference.</param>
        public static void GetMultipleValues(List<string> add, List<string> types, uint appCSK, string userstate)
        {
            // Any exception while building the collection, such as a null add list or a types list
            // shorter than add, goes to ExceptionHandler. In that case nothing is queued, so the
            // caller gets no reply for this user state.
            try
            {
                // create multiple bol request
                int numberOfBol = add.Count;
                var bols = new ObservableCollection<Bol>();
                // An empty add list gives an empty collection, which is still queued as a request.
                for (var i = 0; i < numberOfBol; i++)
                {
                    // A types list with exactly one entry applies that type to every address;
                    // otherwise types is indexed in step with add and needs at least add.Count
                    // entries. Example: for addresses A, B and C with types [Input], all three
                    // bols get Input. With types [Input, Output], the lookup types[2] throws
                    // ArgumentOutOfRangeException. An empty types list throws on the first
                    // address, because 0 is not 1.
                    bols.Add(types.Count != 1
                                 ? new Bol { Address = add[i], Type = types[i] }
                                 : new Bol { Address = add[i], Type = types[0] });
                }

                // Bols keep the order of add. The multiple-read handler keys each returned value
                // by its position, so mapping a value back to its address relies on the reply
                // keeping this order.
                Requests.Add(new WebRequest(WebRequestType.ReadMultipleBol, bols, appCSK, userstate));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        #region Specific Web Service Methods

        /// <summary>
        /// Get the Plc Status.
        /// </summary>
        /// <param name="userState">user state can be anything.</param>
        public static void GetPlcStatus(string userState)
        {
            // Create read request and place in the Requests Queue
            Requests.Add(new WebRequest(WebRequestType.GetPlcStatus, userState));
        }

        /// <summary>
        /// Get Application Info.
        /// </summary>
        /// <param name="userState">User State.</param>
        public static void GetApplicationInfo(string userState)
        {
            // Create read request and place in the Requests Queue
            Requests.Add(new WebRequest(WebRequestType.GetApplInfo, userState));
        }

        /// <summary>
        /// Gets the Plc Info.
        /// </summary>
        /// <param name="userState">User State.</param>
        public static void GetPLCInfo(string userState)
        {
            // Create read request and place in the Requests Queue
            Requests.Add(new WebRequest(WebRequestType.GetPlcInfo, userState));
        }

        /// <summary>
        /// Get Application Change Status.
        /// </summary>
        /// <param name="userState">User State.</param>
        public static void GetFileChangeStatus(string userState)
        {
            // Create read request and place in the Requests Queue
            Requests.Add(new WebRequest(WebRequestType.GetConfigId, userState));
        }

        /// <summary>
        /// Readss Information Module.
        /// </summary>
        /// <param name="bus">The Bus.</param>
        /// <param name="drop">The Drop.</param>
        /// <param name="rack">The Rack.</param>
        /// <param name="slot">The Slot.</param>
        /// <param name="subslot">The SubSlot.</param>
        /// <param name="userState">user State</param>
        public static void ReadModule(ushort bus, ushort drop, ushort rack, ushort slot, ushort subslot, string userState)
        {
            // Create read request and place in the Requests Queue
            Requests.Add(new WebRequest(WebRequestType.ReadModule, bus, drop, rack, slot, subslot, userState));
        }

        /// <summary>
        /// Gets Information from Address.
        /// </summary>
        /// <param name="bus">The Bus.</param>
        /// <param name="drop">The Drop.</param>
        /// <param name="rack">The Rack.</param>
        /// <param name="slot">The Slot.</param>
        /// <param name="subslot">The SubSlot.</param>
        /// <param name="userState">user State</param>
        public static void IOExchange(ushort bus, ushort drop, ushort rack, ushort slot, ushort subslot, string userState)
        {
            // Create read request and place in the Requests Queue
            Requests.Add(new WebRequest(WebRequestType.IOExchange, bus, drop, rack, slot, subslot, userState));
        }

        /// <summary>
        /// Gets Information from Address.
        /// </summary>
        /// <param name="bus">The Bus.</param>
        /// <param name="drop">The Drop.</param>
        /// <param name="rack">The Rack.</param>
        /// <param name="slot">The Slot.</param>
        /// <param name="startingChannel">The starting channel.</param>
        /// <param name="userState">user State</param>
        public static void RBIOExchange(ushort bus, ushort drop, ushort rack, ushort slot, ushort startingChannel, object userState)
        {
            // Create read request and place in the Requests Queue
            Requests.Add(new WebRequest(WebRequestType.RBIOExchange, bus, drop, rack, slot, startingChannel, userState));
        }

        #endregion

        #region ETHERNET

        /// <summary>
        /// Reads Ethernet IP for the specific rack, module, channel.
        /// </summary>
        /// <param name="rack">rack.</param>
        /// <param name="module">module.</param>
        /// <param name="channel">channel.</param>
        /// <param name="userState">user state.</param>
        public static void ReadEthernetIP(ushort rack, ushort module, ushort channel, string userState)
        {
            // No checks are made on rack, module or channel; they are queued as given, along with
            // the user state.
            Requests.Add(new WebRequest(WebRequestType.ReadEthernetIP, rack, module, channel, userState));
        }

        /// <summary>
        /// Reads the Statistics from the specified eth port.
        /// </summary>
        /// <param name="portNumber">the port number.</param>
        /// <param name="userState">user state.</param>
        public static void ReadPortStatistics(string portNumber, string userState)
        {
            // The port number stays a string here and is neither parsed nor checked before it is
            // queued.
            Requests.Add(new WebRequest(WebRequestType.ReadPortStatistics, portNumber, userState));
        }

        /// <summary>
        /// Clear the Statistics from the specified eth port.
        /// </summary>
        /// <param name="portNumber">the port number.</param>
        public static void ClearPortStatistics(string portNumber)
        {
            // This request is queued without a user state. The ClearPortStatistics completion
            // handler raises no CommunicationCompleted, so listeners never hear of this call.
            Requests.Add(new WebRequest(WebRequestType.ClearPortStatistics, portNumber));
        }

        /// <summary>
        /// Read Ethernet Statistics.
        /// </summary>
        /// <param name="userState">user state.</param>
        public static void ReadEthernetStatistics(string userState)
        {
            // The user state is the only argument, and any reply to this call is reported under
            // it.
            Requests.Add(new WebRequest(WebRequestType.ReadEthernetStatistics, userState));
        }

        /// <summary>
        /// Clear Ethernet Statistics.
        /// </summary>
        /// <param name="userState">user state.</param>
        public static void ClearEthernetStatistics(string userState)
        {
            // Unlike ClearPortStatistics, this takes a user state. The ClearEthernetStatistics
            // completion handler still raises no event with it.
            Requests.Add(new WebRequest(WebRequestType.ClearEthernetStatistics, userState));
        }
        #endregion

        #endregion

        #region Web Service Event Handler
        #region UMAS Related Events handlers

        /// <summary>
        /// Client Read Bol Completed
        /// </summary>
        private static void ClientReadBolCompleted(object sender, ReadBolCompletedEventArgs e)
        {
            // When no listener is subscribed, nothing is built or raised, but Requests.Execute in
            // the finally block still runs with the call's error.
            try
            {
                if (CommunicationCompleted != null)
                {
                    // A non-null reply string becomes a one-entry list whose key is the empty
                    // string, so listeners read it at position 0 or under the key "". A null reply
                    // is sent as a null list.
                    if (e.Result != null)
                    {
                        var result = new List<KeyValuePair<string, string>>  { new KeyValuePair<string, string>("", e.Result) };

                        // The caller's user state, paired with the list, is the only clue
                        // listeners get about which request this reply answers.
                        var args = new KeyValuePair<Object, List<KeyValuePair<string, string>>>(e.UserState, result);

                        CommunicationCompleted(args);                       
                    }
                    else
                    {
                        CommunicationCompleted(new KeyValuePair<Object, List<KeyValuePair<string, string>>>(e.UserState, null));
                    }
                }
            }
            catch
            {
                // Any exception in the try ends here and is reported as a null list, including one
                // from reading e.Result or one thrown by a listener. A listener that throws can
                // therefore be called a second time for the same reply. The caught exception is
                // not passed on; Requests.Execute receives only e.Error.
                CommunicationCompleted(new KeyValuePair<Object, List<KeyValuePair<string, string>>>(e.UserState, null));
            }
            finally
            {
                // place error in the correct queue!!!!!!
                Requests.Execute(e.Error);
            }
        }


        /// <summary>
        /// Umasclient Write Bol Completed
        /// </summary>
        private static void UmasclientWriteBolCompleted(object sender, WriteBolCompletedEventArgs e)
        {
            // A bol write produces no list, and only the call's error reaches the queue.
            Requests.Execute(e.Error);
        }

        /// <summary>
        /// Umasclient Write command Completed
        /// </summary>
        private static void UmasclientWriteCmdCompleted(object sender, WriteCmdCompletedEventArgs e)
        {
            // A command write is handled like a bol write: no event is raised, and only the error
            // goes to Requests.Execute.
            Requests.Execute(e.Error);
        }

        /// <summary>
        /// Client Read Consecutive Bol Completed
        /// </summary>
        private static void ClientReadConsecutiveBolCompleted(object sender, ReadConsecutiveBolCompletedEventArgs e)
        {
            try
            {
                // As with single reads, nothing is built without a listener, but the finally block
                // still advances through Requests.Execute.
                if (CommunicationCompleted != null)
                {
                    if (e.Result != null)
                    {
                        // Each returned value is keyed by its zero-based index as text. A reply of
                        // ["5", "9", "2"] gives ("0","5"), ("1","9"), ("2","2"). An empty reply
                        // gives an empty list, which differs from the null list sent for a null
                        // reply.
                        var list = new List<KeyValuePair<string, string>>();
                        for (int i = 0, n = e.Result.Count; i < n; i++)
                        {
                            list.Add(new KeyValuePair<string, string>(i.ToString(), e.Result[i]));
                        }

                        var args = new KeyValuePair<Object, List<KeyValuePair<string, string>>>(e.UserState, list);

                        CommunicationCompleted(args);

                    }
                    else
                    {
                        CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
                    }
                }
            }
            catch
            {
                CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
            }
            finally
            {
                // place error in the correct queue!!!!!!
                Requests.Execute(e.Error);
            }
        }

        /// <summary>
        /// Umasclient Read Multiple Bol Completed
        /// </summary>
        private static void UmasclientReadMultipleBolCompleted(object sender, ReadMultipleBolCompletedEventArgs e)
        {
            try
            {
                if (CommunicationCompleted != null)
                {
                    if (e.Result != null)
                    {
                        var list = new List<KeyValuePair<string, string>>();
                        // This uses the same positional keys as the consecutive read. Three bols
                        // queued by GetMultipleValues and answered in full yield the keys "0", "1"
                        // and "2".
                        for (int i = 0, n = e.Result.Count; i < n; i++)
                        {
                            list.Add(new KeyValuePair<string, string>(i.ToString(), e.Result[i]));
                        }

                        var args = new KeyValuePair<Object, List<KeyValuePair<string, string>>>(e.UserState, list);

                        CommunicationCompleted(args);

                    }
                    else
                    {
                        CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
                    }
                }
            }
            catch
            {
                CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
            }
            finally
            {
                // place error in the correct queue!!!!!!
                Requests.Execute(e.Error);
            }
        }
        
        /// <summary>
        /// Umasclient Get Plc Status Completed
        /// </summary>
        private static void UmasclientGetPlcStatusCompleted(object sender, GetPlcStatusCompletedEventArgs e)
        {
            // Unlike the simple read handlers, this one tests e.Error before touching e.Result. A
            // failed call is therefore reported as a null list directly, without depending on the
            // catch.
            try
            {
                // if ws error so send null to all
                if (e.Error != null && CommunicationCompleted != null)
                {
                    CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
                }
                else if (CommunicationCompleted != null)
                {
                    // A successful call with no reply body is reported the same way as an error,
                    // as a null list.
                    if (e.Result == null)
                    {
                        CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
                    }
                    else
                    {

                        // Ten fixed entries come first, followed by one entry per signature.
                        // Status texts are passed as received, while NumberOfSignatures,
                        // NbForcedBits and NumberOfTasks are converted with ToString.
                        var result = new List<KeyValuePair<string, string>>();
                        result.Add(new KeyValuePair<string, string>("PlcState", e.Result.PlcState));
                        result.Add(new KeyValuePair<string, string>("UcStatus", e.Result.UcStatus));
                        result.Add(new KeyValuePair<string, string>("NumberOfSignatures", e.Result.NumberOfSignatures.ToString()));                        
                        result.Add(new KeyValuePair<string, string>("EventsDisabled", e.Result.EventsDisabled));
                        result.Add(new KeyValuePair<string, string>("NbForcedBits", e.Result.NbForcedBits.ToString()));
                        result.Add(new KeyValuePair<string, string>("HotStandbyStatus", e.Result.HotStandbyStatus));
                        result.Add(new KeyValuePair<string, string>("SpecificSafetyUcStatus", e.Result.SpecificSafetyUcStatus));
                        result.Add(new KeyValuePair<string, string>("SpecificSDCardUcStatus", e.Result.SpecificSDCardUcStatus));
                        result.Add(new KeyValuePair<string, string>("ExtendedUcStatus", e.Result.ExtendedUcStatus));
                        result.Add(new KeyValuePair<string, string>("NumberOfTasks", e.Result.NumberOfTasks.ToString()));
                        
                        // Signature keys run Signature0, Signature1 and so on, up to the Count of
                        // the Signatures list rather than NumberOfSignatures. Two signatures add
                        // Signature0 and Signature1, for twelve entries in all. A null Signatures
                        // list throws here, and the listener then gets a null list instead of the
                        // ten fixed fields.
                        for (int i = 0, n = e.Result.Signatures.Count; i < n; i++)
                        {
                            result.Add(new KeyValuePair<string, string>("Signature" + i, e.Result.Signatures[i].Value));   
                        }

                        // The event fires only once the whole list is built, so a throw part-way
                        // never delivers a partial list.
                        var args = new KeyValuePair<Object, List<KeyValuePair<string, string>>>(e.UserState, result);

                        CommunicationCompleted(args);

                    }
                }
            }
            catch
            {
                CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
            }
            finally
            {
                // place error in the correct queue!!!!!!
                Requests.Execute(e.Error);
            }
        }

        /// <summary>
        /// Umasclient Get Application Info Completed
        /// </summary>
        private static void UmasclientGetAppliInfoCompleted(object sender, GetAppliInfoCompletedEventArgs e)
        {
            // This follows the same error-first pattern as the PLC status handler: a call error or
            // a null reply gives a null list, and any other reply is flattened into named entries.
            try
            {
                // if ws error so send null to all
                if (e.Error != null && CommunicationCompleted != null)
                {
                    CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
                }
                else if (CommunicationCompleted != null)
                {
                    if (e.Result == null)
                    {
                        CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
                    }
                    else
                    {
                        // The keys are a structure name, an underscore and a field name, in a
                        // fixed order of 34 entries. They cover two product versions of six fields
                        // each, two dates of seven fields each, UsrVersion, NameAppli and six
                        // application flags.
                        var result = new List<KeyValuePair<string, string>>();
                        // The nested version, date and flag structures are read without null
                        // checks. If one is missing, the member access throws and the catch
                        // reports a null list.
                        result.Add(new KeyValuePair<string, string>("VersionOfCreatingProduct_ucPID", e.Result.VersionOfCreatingProduct.ucPID.ToString()));
                        result.Add(new KeyValuePair<string, string>("VersionOfCreatingProduct_ucLaunch", e.Result.VersionOfCreatingProduct.ucLaunch.ToString()));
                        result.Add(new KeyValuePair<string, string>("VersionOfCreatingProduct_ucMajor", e.Result.VersionOfCreatingProduct.ucMajor.ToString()));
                        result.Add(new KeyValuePair<string, string>("VersionOfCreatingProduct_ucMinor", e.Result.VersionOfCreatingProduct.ucMinor.ToString()));
                        // Listeners must use the key strings exactly as written here, and several
                        // differ from the member they read. For example,
                        // VersionOfCreatingProduct_ulBuild holds uiBuild, CreateDate_ucWeekDayc
                        // holds ucWeekDay, and AppliFlags_ColdStart holds ColdStartOnly.
                        result.Add(new KeyValuePair<string, string>("VersionOfCreatingProduct_ulBuild", e.Result.VersionOfCreatingProduct.uiBuild.ToString()));
                        result.Add(new KeyValuePair<string, string>("VersionOfCreatingProduct_ucPatch", e.Result.VersionOfCreatingProduct.ucPatch.ToString()));
                        result.Add(new KeyValuePair<string, string>("VersionOfModificatingProduct_ucPID", e.Result.VersionOfModificatingProduct.ucPID.ToString()));
                        result.Add(new KeyValuePair<string, string>("VersionOfModificatingProduct_ucLaunch", e.Result.VersionOfModificatingProduct.ucLaunch.ToString()));
                        result.Add(new KeyValuePair<string, string>("VersionOfModificatingProduct_ucMajor", e.Result.VersionOfModificatingProduct.ucMajor.ToString()));
                        result.Add(new KeyValuePair<string, string>("VersionOfModificatingProduct_ucMinor", e.Result.VersionOfModificatingProduct.ucMinor.ToString()));
                        result.Add(new KeyValuePair<string, string>("VersionOfModificatingProduct_ulBuild", e.Result.VersionOfModificatingProduct.uiBuild.ToString()));
                        result.Add(new KeyValuePair<string, string>("VersionOfModificatingProduct_ucPatch", e.Result.VersionOfModificatingProduct.ucPatch.ToString()));
                        // Dates are sent as separate numeric parts, from weekday through year, and
                        // are never combined into a DateTime. Listeners must rebuild a date from
                        // these seven entries.
                        result.Add(new KeyValuePair<string, string>("CreateDate_ucWeekDayc", e.Result.CreateDate.ucWeekDay.ToString()));
                        result.Add(new KeyValuePair<string, string>("CreateDate_ucSec", e.Result.CreateDate.ucSec.ToString()));
                        result.Add(new KeyValuePair<string, string>("CreateDate_ucMin", e.Result.CreateDate.ucMin.ToString()));
                        result.Add(new KeyValuePair<string, string>("CreateDate_ucHour", e.Result.CreateDate.ucHour.ToString()));
                        result.Add(new KeyValuePair<string, string>("CreateDate_ucDay", e.Result.CreateDate.ucDay.ToString()));
                        result.Add(new KeyValuePair<string, string>("CreateDate_ucMonth", e.Result.CreateDate.ucMonth.ToString()));
                        result.Add(new KeyValuePair<string, string>("CreateDate_usYear", e.Result.CreateDate.usYear.ToString()));
                        result.Add(new KeyValuePair<string, string>("ModifDate_ucWeekDayc", e.Result.ModifDate.ucWeekDay.ToString()));
                        result.Add(new KeyValuePair<string, string>("ModifDate_ucSec", e.Result.ModifDate.ucSec.ToString()));
                        result.Add(new KeyValuePair<string, string>("ModifDate_ucMin", e.Result.ModifDate.ucMin.ToString()));
                        result.Add(new KeyValuePair<string, string>("ModifDate_ucHour", e.Result.ModifDate.ucHour.ToString()));
                        result.Add(new KeyValuePair<string, string>("ModifDate_ucDay", e.Result.ModifDate.ucDay.ToString()));
                        result.Add(new KeyValuePair<string, string>("ModifDate_ucMonth", e.Result.ModifDate.ucMonth.ToString()));
                        result.Add(new KeyValuePair<string, string>("ModifDate_usYear", e.Result.ModifDate.usYear.ToString()));
                        result.Add(new KeyValuePair<string, string>("UsrVersion", e.Result.UsrVersion));
                        // NameAppli goes through ToString, so a null name throws and ends in the
                        // catch. UsrVersion, two lines earlier, is added as it is.
                        result.Add(new KeyValuePair<string, string>("NameAppli", e.Result.NameAppli.ToString()));
                        result.Add(new KeyValuePair<string, string>("AppliFlags_AutoRun", e.Result.AppliFlags.AutoRun.ToString()));
                        result.Add(new KeyValuePair<string, string>("AppliFlags_RazMW", e.Result.AppliFlags.RazMW.ToString()));
                        result.Add(new KeyValuePair<string, string>("AppliFlags_ApplicationUpload", e.Result.AppliFlags.ApplicationUpload.ToString()));
                        result.Add(new KeyValuePair<string, string>("AppliFlags_SectionProtected", e.Result.AppliFlags.SectionProtected.ToString()));
                        result.Add(new KeyValuePair<string, string>("AppliFlags_Diagnostic", e.Result.AppliFlags.Diagnostic.ToString()));
                        result.Add(new KeyValuePair<string, string>("AppliFlags_ColdStart", e.Result.AppliFlags.ColdStartOnly.ToString()));

                        var args = new KeyValuePair<Object, List<KeyValuePair<string, string>>>(e.UserState, result);

                        CommunicationCompleted(args);
                    }
                }
            }
            catch
            {
                CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
            }
            finally
            {
                // place error in the correct queue!!!!!!
                Requests.Execute(e.Error);
            }
        }

        /// <summary>
        /// Client Get Plc Info Completed
        /// </summary>
        private static void ClientGetPlcInfoCompleted(object sender, GetPlcInfoCompletedEventArgs e)
        {
            try
            {
                // if ws error so send null to all
                if (e.Error != null && CommunicationCompleted != null)
                {
                    CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
                }
                else if (CommunicationCompleted != null)
                {
                    if (e.Result == null)
                    {
                        CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
                    }
                    else
                    {

                        // Eleven fixed entries come first, the last being the memory bank count as
                        // text. Four entries per memory bank follow.
                        var result = new List<KeyValuePair<string, string>>();
                        result.Add(new KeyValuePair<string, string>("CommercialPatch", e.Result.CommercialPatch));
                        result.Add(new KeyValuePair<string, string>("CommercialVersion", e.Result.CommercialVersion));
                        result.Add(new KeyValuePair<string, string>("ComRefName", e.Result.ComRefName));
                        result.Add(new KeyValuePair<string, string>("CrashCode", e.Result.CrashCode));
                        result.Add(new KeyValuePair<string, string>("HardwareId", e.Result.HardwareId));
                        result.Add(new KeyValuePair<string, string>("InternalFirmwareVersion", e.Result.InternalFirmwareVersion));
                        result.Add(new KeyValuePair<string, string>("PlcIdentification", e.Result.PlcIdentification));
                        result.Add(new KeyValuePair<string, string>("PlcModel", e.Result.PlcModel));
                        result.Add(new KeyValuePair<string, string>("ProductRange", e.Result.ProductRange));
                        result.Add(new KeyValuePair<string, string>("ReservedForFuture", e.Result.ReservedForFuture));
                        result.Add(new KeyValuePair<string, string>("NumberOfMemoryBanks", e.Result.NumberOfMemoryBanks.ToString()));


                        // The loop relies on NumberOfMemoryBanks rather than the length of
                        // MemoryBanks. With a count of 2, it adds MemoryBankSize0,
                        // MemoryBankStatus0, MemoryBankFolio0 and MemoryBankType0, then the same
                        // four with suffix 1, for 19 entries. If MemoryBanks holds fewer banks
                        // than the count, or is null, indexing throws and the listener gets a null
                        // list.
                        int length = e.Result.NumberOfMemoryBanks;
                        for (int i = 0; i < length; i++)
                            {
                            result.Add(new KeyValuePair<string, string>("MemoryBankSize" + i, e.Result.MemoryBanks[i].Size.ToString()));
                            result.Add(new KeyValuePair<string, string>("MemoryBankStatus" + i, e.Result.MemoryBanks[i].Status));
                            result.Add(new KeyValuePair<string, string>("MemoryBankFolio" + i, e.Result.MemoryBanks[i].Folio));
                            result.Add(new KeyValuePair<string, string>("MemoryBankType" + i, e.Result.MemoryBanks[i].Type));

                        }

                        var args = new KeyValuePair<Object, List<KeyValuePair<string, string>>>(e.UserState, result);

                        CommunicationCompleted(args);

                    }
                }
            }
            catch
            {
                CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
            }
            finally
            {
                // place error in the correct queue!!!!!!
                Requests.Execute(e.Error);
            }
        }

      /// <summary>
      /// Umasclient Get configuration ID Completed
      /// </summary>
        private static void UmasclientGetConfIdCompleted(object sender, GetConfIdCompletedEventArgs e)
        {
            try
            {
                // The listener test and the error test are combined here. On success, the reply
                // becomes a single entry keyed "0" that holds e.Result.ToString(). On a call error
                // with a listener present, the else branch sends a null list.
                if (CommunicationCompleted != null && e.Error == null)
                {
                       var result = new List<KeyValuePair<string, string>>();
                       result.Add(new KeyValuePair<string, string>("0", e.Result.ToString()));
                       
                       var args = new KeyValuePair<Object, List<KeyValuePair<string, string>>>(e.UserState, result);

                       CommunicationCompleted(args);

                } else if (CommunicationCompleted != null)
                {
                    CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
                }
            }
            catch
            {
                CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
            }
            finally
            {
                // place error in the correct queue!!!!!!
                Requests.Execute(e.Error);
            }
        }

        /// <summary>
        /// Umasclient Read Module Completed
        /// </summary>
        private static void UmasclientReadModuleCompleted(object sender, ReadModuleCompletedEventArgs e)
        {
            try
            {
                if (CommunicationCompleted != null)
                {
                    if (e.Result != null)
                    {
                        // The declared description contributes three fields and the detected one
                        // seven, plus IsDeclared, IsDetected and the submodule count, for 13
                        // entries. Values that are not strings go through Convert.ToString; the
                        // string members of the detected module are added as they are.
                        var result = new List<KeyValuePair<string, string>>();
                        result.Add(new KeyValuePair<string, string>("IsDeclared", System.Convert.ToString(e.Result.IsDeclared)));
                        result.Add(new KeyValuePair<string, string>("IsDetected", System.Convert.ToString(e.Result.IsDetected)));

                        // The declared and detected information are read without null checks. If
                        // either is absent from the reply, the member access throws and the
                        // listener gets a null list.
                        var DeclaredModuleInformation = e.Result.DeclaredModuleInformation;
                        result.Add(new KeyValuePair<string, string>("DeclaredProductRange", System.Convert.ToString(DeclaredModuleInformation.ProductRange)));                        
                        result.Add(new KeyValuePair<string, string>("DeclaredModuleId", System.Convert.ToString(DeclaredModuleInformation.ModuleId)));
                        result.Add(new KeyValuePair<string, string>("DeclaredModel", System.Convert.ToString(DeclaredModuleInformation.Model)));

                        var DetectedModuleInformation = e.Result.DetectedModuleInformation;
                        result.Add(new KeyValuePair<string, string>("DetectedProductRange", System.Convert.ToString(DetectedModuleInformation.ProductRange)));
                        result.Add(new KeyValuePair<string, string>("DetectedModuleId", System.Convert.ToString(DetectedModuleInformation.ModuleId)));
                        result.Add(new KeyValuePair<string, string>("DetectedModel", System.Convert.ToString(DetectedModuleInformation.Model)));
                        result.Add(new KeyValuePair<string, string>("DetectedCommercialVersion", DetectedModuleInformation.CommercialVersion));
                        result.Add(new KeyValuePair<string, string>("DetectedPatchVersion", DetectedModuleInformation.PatchVersion));
                        result.Add(new KeyValuePair<string, string>("DetectedLedsState", DetectedModuleInformation.LedsState));
                        result.Add(new KeyValuePair<string, string>("DetectedName", DetectedModuleInformation.Name));

                        // The key NumberOfSubModules is filled from NumbersOfSubmodules, and
                        // listeners must use the key as written.
                        result.Add(new KeyValuePair<string, string>("NumberOfSubModules", System.Convert.ToString(e.Result.NumbersOfSubmodules)));

                        var args = new KeyValuePair<Object, List<KeyValuePair<string, string>>>(e.UserState, result);
                        CommunicationCompleted(args);

                    } else
                    {
                        CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
                    }
                }
            }
            catch
            {
                CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
            }
            finally
            {
                // place error in the correct queue!!!!!!
                Requests.Execute(e.Error);
            }
        }

        /// <summary>
        /// Umasclient IOExchange Completed
        /// </summary>
        private static void UmasclientIOExchangeCompleted(object sender, IOExchangeCompletedEventArgs e)
        {
            try
            {
                // This reply carries only success. true becomes an empty, non-null list and false
                // becomes null, so listeners test the list for null and find no values in it.
                // e.Result is read before the listener check, so anything thrown by that read
                // reaches the catch, which checks for listeners before raising.
                var args = new KeyValuePair<Object, List<KeyValuePair<string, string>>>(e.UserState, e.Result ? new List<KeyValuePair<string, string>>() : null);
                if (CommunicationCompleted != null)
                    CommunicationCompleted(args);
            }
            catch
            {
                if (CommunicationCompleted != null)
                    CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
            }
            finally
            {
                // place error in the correct queue!!!!!!
                Requests.Execute(e.Error);
            }
        }

        /// <summary>
        /// Umasclient IOExchange Completed
        /// </summary>
        private static void UmasclientRBIOExchangeCompleted(object sender, RB_IOExChangeCompletedEventArgs e)
        {
            try
            {
                // The reply string goes into a one-entry list keyed by "" without a null test. A
                // null reply therefore arrives as a list holding a null value, not as the null
                // list that the single bol read sends.
                var result = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("", e.Result) };

                var args = new KeyValuePair<Object, List<KeyValuePair<string, string>>>(e.UserState, result);

                // The list is built before the listener check, so the work is done even when
                // nobody is subscribed.
                if (CommunicationCompleted != null)
                    CommunicationCompleted(args);
            }
            catch
            {
                if (CommunicationCompleted != null)
                    CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
            }
            finally
            {
                // place error in the correct queue!!!!!!
                Requests.Execute(e.Error);
            }
        }
        #endregion

        #region ethernet related events        
        /// <summary>
        /// Turns the ReadEthernetIP reply into five named entries, IPAddress, MacAddress,
        /// SubnetMask, Gateway and HostName. A call error or a null reply is reported as a null
        /// list, tested before e.Result is touched, as in the PLC status handler.
        /// </summary>
        private static void EthernetClientReadEthernetIPCompleted(object sender, ReadEthernetIPCompletedEventArgs e)
        {
            try
            {
                // if ws error so send null to all
                if (e.Error != null && CommunicationCompleted != null)
                {
                    CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
                }
                else if (CommunicationCompleted != null)
                {
                    if (e.Result == null)
                    {
                        CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
                    }
                    else
                    {

                        var result = new List<KeyValuePair<string, string>>();
                        result.Add(new KeyValuePair<string, string>("IPAddress", e.Result.IPAddress));
                        result.Add(new KeyValuePair<string, string>("MacAddress", e.Result.MacAddress));
                        result.Add(new KeyValuePair<string, string>("SubnetMask", e.Result.SubnetMask));
                        result.Add(new KeyValuePair<string, string>("Gateway", e.Result.Gateway));
                        result.Add(new KeyValuePair<string, string>("HostName", e.Result.HostName));

                        var args = new KeyValuePair<Object, List<KeyValuePair<string, string>>>(e.UserState, result);

                        CommunicationCompleted(args);
                    }
                }
            }
            catch
            {
                CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
            }
            finally
            {
                // place error in the correct queue!!!!!!
                Requests.Execute(e.Error);
            }
        }

        /// <summary>
        /// Turns the Ethernet statistics reply into 22 named entries, all strings added without
        /// conversion. Without a separate e.Error test, a failed call reaches the null-list report
        /// only through the catch, if reading e.Result throws.
        /// </summary>
        private static void EthernetClientReadEthernetStatisticsCompleted(object sender, ReadEthernetStatisticsCompletedEventArgs e)
        {
            try
            {
                if (CommunicationCompleted != null)
                {
                    if (e.Result != null)
                    {
                        // IPAddress, MacAddress, SubnetMask, Gateway and HostName use the same
                        // keys as the ReadEthernetIP reply, so listeners can read those fields
                        // from either reply.
                        var result = new List<KeyValuePair<string, string>>();
                        result.Add(new KeyValuePair<string, string>("BoardStatus", e.Result.BoardStatus));
                        result.Add(new KeyValuePair<string, string>("ChipRestartCount", e.Result.ChipRestartCount));
                        result.Add(new KeyValuePair<string, string>("CollisionTransmitFailure", e.Result.CollisionTransmitFailure));
                        result.Add(new KeyValuePair<string, string>("CRCErrors", e.Result.CRCErrors));                        
                        result.Add(new KeyValuePair<string, string>("FramingErrors", e.Result.FramingErrors));
                        result.Add(new KeyValuePair<string, string>("IPAddress", e.Result.IPAddress));
                        result.Add(new KeyValuePair<string, string>("JabberFailureCount", e.Result.JabberFailureCount));
                        result.Add(new KeyValuePair<string, string>("LateCollision", e.Result.LateCollision));
                        result.Add(new KeyValuePair<string, string>("LostCarrier", e.Result.LostCarrier));
                        result.Add(new KeyValuePair<string, string>("MacAddress", e.Result.MacAddress));
                        result.Add(new KeyValuePair<string, string>("OverflowErrors", e.Result.OverflowErrors));
                        result.Add(new KeyValuePair<string, string>("ReceiveBufferErrors", e.Result.ReceiveBufferErrors));
                        result.Add(new KeyValuePair<string, string>("ReceiveInterrupt", e.Result.ReceiveInterrupt));
                        result.Add(new KeyValuePair<string, string>("ReceiveMissedPacketErrors", e.Result.ReceiveMissedPacketErrors));
                        result.Add(new KeyValuePair<string, string>("Reserved", e.Result.Reserved));
                        result.Add(new KeyValuePair<string, string>("SiloUnderflow", e.Result.SiloUnderflow));
                        result.Add(new KeyValuePair<string, string>("TotalCollisions", e.Result.TotalCollisions));
                        result.Add(new KeyValuePair<string, string>("TransmitBufferErrors", e.Result.TransmitBufferErrors));
                        result.Add(new KeyValuePair<string, string>("TransmitInterrupt", e.Result.TransmitInterrupt));
                        result.Add(new KeyValuePair<string, string>("SubnetMask", e.Result.SubnetMask));
                        result.Add(new KeyValuePair<string, string>("Gateway", e.Result.Gateway));
                        result.Add(new KeyValuePair<string, string>("HostName", e.Result.HostName));
                        
                        var args = new KeyValuePair<Object, List<KeyValuePair<string, string>>>(e.UserState, result);

                        CommunicationCompleted(args);
                    } else {
                        CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
                    }
                }
            }
            catch
            {
                CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
            }
            finally
            {
                // place error in the correct queue!!!!!!
                Requests.Execute(e.Error);
            }
        }

        /// <summary>
        /// Only the error reaches the queue. The user state passed to ClearEthernetStatistics never
        /// reaches a listener.
        /// </summary>
        private static void EthernetClientClearEthernetStatisticsCompleted(object sender, ClearEthernetStatisticsCompletedEventArgs e)
        {
            // don't notify the comunication completed, cuz this event is supposed to notify the partner
            Requests.Execute(e.Error);
        }

        /// <summary>
        /// Turns the port statistics reply into 15 named string entries. LogicalPortNumber comes
        /// from the reply itself, not from the portNumber passed to ReadPortStatistics. The
        /// CRCErrors key also appears in the Ethernet statistics reply, so listeners tell the two
        /// replies apart by user state.
        /// </summary>
        private static void EthernetClientReadPortStatisticsCompleted(object sender, ReadPortStatisticsCompletedEventArgs e)
        {
            try
            {
                if (CommunicationCompleted != null)
                {
                    if (e.Result != null)
                    {
                        // All 15 values are strings in the reply and are added without conversion,
                        // in a fixed order ending with the outbound discard count.
                        var result = new List<KeyValuePair<string, string>>();
                        result.Add(new KeyValuePair<string, string>("LogicalPortNumber", e.Result.LogicalPortNumber));
                        result.Add(new KeyValuePair<string, string>("LinkSpeedOperational", e.Result.LinkSpeedOperational));
                        result.Add(new KeyValuePair<string, string>("EtherControlOperational", e.Result.EtherControlOperational));
                        result.Add(new KeyValuePair<string, string>("NumFramesXmit", e.Result.NumFramesXmit));
                        result.Add(new KeyValuePair<string, string>("NumFramesReceived", e.Result.NumFramesReceived));
                        result.Add(new KeyValuePair<string, string>("NumEtherCollisions", e.Result.NumEtherCollisions));
                        result.Add(new KeyValuePair<string, string>("NumEtherExcessiveCollisions", e.Result.NumEtherExcessiveCollisions));
                        result.Add(new KeyValuePair<string, string>("LateCollisions", e.Result.LateCollisions));
                        result.Add(new KeyValuePair<string, string>("CRCErrors", e.Result.CRCErrors));
                        result.Add(new KeyValuePair<string, string>("NumOctetsReceived", e.Result.NumOctetsReceived));
                        result.Add(new KeyValuePair<string, string>("NumInboundPacketsError", e.Result.NumInboundPacketsError));
                        result.Add(new KeyValuePair<string, string>("NumInboundPacketsDiscard", e.Result.NumInboundPacketsDiscard));
                        result.Add(new KeyValuePair<string, string>("NumOctetsSent", e.Result.NumOctetsSent));
                        result.Add(new KeyValuePair<string, string>("NumOutboundPacketsError", e.Result.NumOutboundPacketsError));
                        result.Add(new KeyValuePair<string, string>("NumOutboundPacketsDiscard", e.Result.NumOutboundPacketsDiscard));

                        var args = new KeyValuePair<Object, List<KeyValuePair<string, string>>>(e.UserState, result);

                        CommunicationCompleted(args);
                    }
                    else
                    {
                        CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
                    }
                }
            }
            catch
            {
                CommunicationCompleted(new KeyValuePair<object, List<KeyValuePair<string, string>>>(e.UserState, null));
            }
            finally
            {
                // place error in the correct queue!!!!!!
                Requests.Execute(e.Error);
            }
        }

        /// <summary>
        /// Clearing port statistics carries no user state and raises no event. As with every other
        /// call, Requests.Execute receives the call's error.
        /// </summary>
        private static void EthernetClientClearPortStatisticsCompleted(object sender, ClearPortStatisticsCompletedEventArgs e)
        {
            // don't notify the comunication completed, cuz this event is supposed to notify the partner
            Requests.Execute(e.Error);
        }
        #endregion        
        #endregion
    }
}
