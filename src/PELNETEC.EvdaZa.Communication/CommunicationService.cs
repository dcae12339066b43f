using System.Collections.Generic;
using System.ServiceModel;

namespace PELNETEC.EvdaZa.Communication
{
    using PELNETEC.EvdaZa.Common;
    // Class that encapsulates the WCF service of UMAS  
    using PELNETEC.EvdaZa.Communication.UmasWebService;

    // Class that encapsulated the WCF service of Ethernet
    using PELNETEC.EvdaZa.Communication.EthernetWebService;

    /// <summary>
    /// Defines the type of communication request.
    /// </summary>
    public enum WebRequestType
    {
        /// <summary>
        /// Values after this are implicit, so each member's number is its position: ReadBol is 0
        /// and ClearPortStatistics is 25. Inserting or reordering members shifts every later value.
        /// </summary>
        ReadBol = 0,
        ReadConsecutiveBol,
        ReadMultipleBol,
        WriteBol,
        WriteCmd,
        GetPlcStatus,
        GetVariableInfos,
        GetApplInfo,
        GetPlcInfo,
        ReadBlock,
        GetConfigId,
        ReadModule,
        IOExchange,
        /// <summary>
        /// This request kind is served by the UMAS RB_IOExChange operation, whose name is spelled
        /// differently.
        /// </summary>
        RBIOExchange,
        ReadEthernetIP,
        ReadEthernetStatistics,
        ClearEthernetStatistics,
        ReadDeviceIdentification,
        ReadMultipleRegisters,
        WriteMultpleRegisters,
        ReadCoils,
        WriteMultipleCoils,
        ReadInt32,
        WriteInt32,
        ReadPortStatistics,
        ClearPortStatistics
    }

    /// <summary>
    /// Defines the type of communication call back delegate
    /// </summary>
    /// <param name="resultdictionary">
    /// Key is an object which will be null in case of success result .
    /// Value is in the form of list of pair of value and diagnostics message </param> 
    public delegate void CommunicationCompletedEventHandler(KeyValuePair<object, List<KeyValuePair<string, string>>> resultdictionary);
}
