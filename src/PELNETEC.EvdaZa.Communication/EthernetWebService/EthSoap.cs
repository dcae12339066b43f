using System;
using System.CodeDom.Compiler;
using System.ServiceModel;


namespace PELNETEC.EvdaZa.Communication.EthernetWebService
{
    /// <summary>
    /// Ethernet Web Service interface
    /// </summary>
    /// <remarks>
    /// WCF class generated from the wsdl by svcutil
    /// </remarks>
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace = "http://www.plcvendor.example/ws/Eth/", ConfigurationName = "EthernetWebService.EthSoap")]
    public interface EthSoap
    {
        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Eth/ReadEthernetIP", ReplyAction = "*")]
        IAsyncResult BeginReadEthernetIP(ReadEthernetIPRequest request, AsyncCallback callback, object asyncState);

        PELNETEC.EvdaZa.Communication.EthernetWebService.ReadEthernetIPResponse EndReadEthernetIP(IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Eth/ReadEthernetStatistics", ReplyAction = "*")]
        IAsyncResult BeginReadEthernetStatistics(ReadEthernetStatisticsRequest request, AsyncCallback callback, object asyncState);

        PELNETEC.EvdaZa.Communication.EthernetWebService.ReadEthernetStatisticsResponse EndReadEthernetStatistics(IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Eth/ClearEthernetStatistics", ReplyAction = "*")]
        IAsyncResult BeginClearEthernetStatistics(AsyncCallback callback, object asyncState);

        bool EndClearEthernetStatistics(IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Eth/ReadPortStatistics", ReplyAction = "*")]
        IAsyncResult BeginReadPortStatistics(ReadPortStatisticsRequest request, AsyncCallback callback, object asyncState);

        PELNETEC.EvdaZa.Communication.EthernetWebService.ReadPortStatisticsResponse EndReadPortStatistics(IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Eth/ClearPortStatistics", ReplyAction = "*")]
        IAsyncResult BeginClearPortStatistics(System.Int32 Port, AsyncCallback callback, object asyncState);

        bool EndClearPortStatistics(IAsyncResult result);
    }
}
