namespace PELNETEC.EvdaZa.Communication
{
    using System;
    using System.Collections.ObjectModel;

    using PELNETEC.EvdaZa.Communication.UmasWebService;

    /// <summary>
    /// One web service call waiting in the <see cref="WebRequestQueue"/>: its kind, its arguments
    /// and the caller's user state, which is handed to the client unchanged so that listeners can
    /// compare it by reference.
    /// </summary>
    public class WebRequest
    {
        /// <summary>ReadBol: a single value.</summary>
        public WebRequest(WebRequestType requestType, string address, string type, uint confId, object userState)
            : this(requestType, userState)
        {
            Address = address;
            Type = type;
            ConfId = confId;
        }

        /// <summary>WriteBol: the value to write, as the caller gives it (e.g. "0X6").</summary>
        public WebRequest(WebRequestType requestType, string address, string type, uint confId, string value, object userState)
            : this(requestType, address, type, confId, userState)
        {
            Value = value;
        }

        /// <summary>ReadConsecutiveBol: repeat values from the address on.</summary>
        public WebRequest(WebRequestType requestType, string address, uint repeat, string type, uint confId, object userState)
            : this(requestType, address, type, confId, userState)
        {
            Repeat = repeat;
        }

        /// <summary>ReadMultipleBol: one value per bol, in order.</summary>
        public WebRequest(WebRequestType requestType, ObservableCollection<Bol> bols, uint confId, object userState)
            : this(requestType, userState)
        {
            Bols = bols;
            ConfId = confId;
        }

        /// <summary>WriteCmd: rack, module, channel and command.</summary>
        public WebRequest(WebRequestType requestType, ushort rack, ushort module, ushort channel, ushort command, object userState)
            : this(requestType, userState)
        {
            Numbers = new[] { rack, module, channel, command };
        }

        /// <summary>ReadEthernetIP: rack, module and channel.</summary>
        public WebRequest(WebRequestType requestType, ushort rack, ushort module, ushort channel, object userState)
            : this(requestType, userState)
        {
            Numbers = new[] { rack, module, channel };
        }

        /// <summary>ReadModule, IOExchange, RBIOExchange: bus, drop, rack, slot and subslot (or starting channel).</summary>
        public WebRequest(WebRequestType requestType, ushort bus, ushort drop, ushort rack, ushort slot, ushort subslot, object userState)
            : this(requestType, userState)
        {
            Numbers = new[] { bus, drop, rack, slot, subslot };
        }

        /// <summary>ReadPortStatistics: the port number.</summary>
        public WebRequest(WebRequestType requestType, string portNumber, object userState)
            : this(requestType, userState)
        {
            Address = portNumber;
        }

        /// <summary>
        /// A request with no arguments; for ClearPortStatistics, which has no user state, the
        /// string is the port number.
        /// </summary>
        public WebRequest(WebRequestType requestType, string userStateOrPort)
            : this(requestType, (object)userStateOrPort)
        {
            if (requestType == WebRequestType.ClearPortStatistics)
            {
                Address = userStateOrPort;
                UserState = null;
            }
        }

        private WebRequest(WebRequestType requestType, object userState)
        {
            RequestType = requestType;
            UserState = userState;
        }

        public WebRequestType RequestType { get; private set; }

        /// <summary>The caller's user state, handed back unchanged with the result.</summary>
        public object UserState { get; private set; }

        /// <summary>The variable address, or the port number of a port statistics request.</summary>
        public string Address { get; private set; }

        public string Type { get; private set; }

        public string Value { get; private set; }

        public uint Repeat { get; private set; }

        public uint ConfId { get; private set; }

        public ObservableCollection<Bol> Bols { get; private set; }

        /// <summary>Rack, module, channel (and command), or bus, drop, rack, slot and subslot.</summary>
        public ushort[] Numbers { get; private set; }

        /// <summary>
        /// Starts the call on the client that serves its kind; the client's completion handler in
        /// <see cref="HandleRequest"/> reports the result and lets the queue go on.
        /// </summary>
        internal void Send()
        {
            var umas = HandleRequest.Umasclient;
            var eth = HandleRequest.EthernetClient;
            var n = Numbers;
            switch (RequestType)
            {
                case WebRequestType.ReadBol: umas.ReadBolAsync(Address, Type, ConfId, UserState); break;
                case WebRequestType.WriteBol: umas.WriteBolAsync(Address, Type, ConfId, Value, UserState); break;
                case WebRequestType.ReadConsecutiveBol: umas.ReadConsecutiveBolAsync(Address, Repeat, Type, ConfId, UserState); break;
                case WebRequestType.ReadMultipleBol: umas.ReadMultipleBolAsync(Bols, ConfId, UserState); break;
                case WebRequestType.WriteCmd: umas.WriteCmdAsync(n[0], n[1], n[2], n[3], UserState); break;
                case WebRequestType.GetPlcStatus: umas.GetPlcStatusAsync(UserState); break;
                case WebRequestType.GetApplInfo: umas.GetAppliInfoAsync(UserState); break;
                case WebRequestType.GetPlcInfo: umas.GetPlcInfoAsync(UserState); break;
                case WebRequestType.GetConfigId: umas.GetConfIdAsync(UserState); break;
                case WebRequestType.ReadModule: umas.ReadModuleAsync(n[0], n[1], n[2], n[3], n[4], UserState); break;
                case WebRequestType.IOExchange: umas.IOExchangeAsync(n[0], n[1], n[2], n[3], n[4], UserState); break;
                case WebRequestType.RBIOExchange: umas.RB_IOExChangeAsync(n[0], n[1], n[2], n[3], n[4], UserState); break;
                case WebRequestType.ReadEthernetIP: eth.ReadEthernetIPAsync(n[0], n[1], n[2], UserState); break;
                case WebRequestType.ReadEthernetStatistics: eth.ReadEthernetStatisticsAsync(UserState); break;
                case WebRequestType.ClearEthernetStatistics: eth.ClearEthernetStatisticsAsync(UserState); break;
                case WebRequestType.ReadPortStatistics: eth.ReadPortStatisticsAsync(int.Parse(Address), UserState); break;
                case WebRequestType.ClearPortStatistics: eth.ClearPortStatisticsAsync(int.Parse(Address), UserState); break;
                default: throw new NotSupportedException("No web service call for request kind " + RequestType);
            }
        }
    }
}
