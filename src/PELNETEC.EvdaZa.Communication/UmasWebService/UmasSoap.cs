using System;
using System.CodeDom.Compiler;
using System.ServiceModel;


namespace PELNETEC.EvdaZa.Communication.UmasWebService
{
    /// <summary>
    /// UMAS Web Service interface
    /// </summary>
    /// <remarks>
    /// WCF class generated from the wsdl by svcutil
    /// </remarks>
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace = "http://www.plcvendor.example/ws/Umas/", ConfigurationName = "UmasWebService.UmasSoap")]
    public interface UmasSoap
    {
        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Umas/ReadBol", ReplyAction = "*")]
        IAsyncResult BeginReadBol(ReadBolRequest request, AsyncCallback callback, object asyncState);

        ReadBolResponse EndReadBol(IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Umas/WriteBol", ReplyAction = "*")]
        IAsyncResult BeginWriteBol(WriteBolRequest request, AsyncCallback callback, object asyncState);

        WriteBolResponse EndWriteBol(IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Umas/WriteCmd", ReplyAction = "*")]
        IAsyncResult BeginWriteCmd(ushort Rack, ushort Module, ushort Channel, ushort CmdValue, AsyncCallback callback, object asyncState);

        bool EndWriteCmd(IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Umas/ReadConsecutiveBol", ReplyAction = "*")]
        IAsyncResult BeginReadConsecutiveBol(ReadConsecutiveBolRequest request, AsyncCallback callback, object asyncState);

        ReadConsecutiveBolResponse EndReadConsecutiveBol(IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Umas/ReadMultipleBol", ReplyAction = "*")]
        IAsyncResult BeginReadMultipleBol(ReadMultipleBolRequest request, AsyncCallback callback, object asyncState);

        ReadMultipleBolResponse EndReadMultipleBol(IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Umas/GetPlcStatus", ReplyAction = "*")]
        IAsyncResult BeginGetPlcStatus(GetPlcStatusRequest request, AsyncCallback callback, object asyncState);

        GetPlcStatusResponse EndGetPlcStatus(IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Umas/GetVariablesInfos", ReplyAction = "*")]
        IAsyncResult BeginGetVariablesInfos(GetVariablesInfosRequest request, AsyncCallback callback, object asyncState);

        GetVariablesInfosResponse EndGetVariablesInfos(IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Umas/GetAppliInfo", ReplyAction = "*")]
        IAsyncResult BeginGetAppliInfo(GetAppliInfoRequest request, AsyncCallback callback, object asyncState);

        GetAppliInfoResponse EndGetAppliInfo(IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Umas/GetPlcInfo", ReplyAction = "*")]
        IAsyncResult BeginGetPlcInfo(GetPlcInfoRequest request, AsyncCallback callback, object asyncState);

        GetPlcInfoResponse EndGetPlcInfo(IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Umas/ReadBlock", ReplyAction = "*")]
        IAsyncResult BeginReadBlock(ReadBlockRequest request, AsyncCallback callback, object asyncState);

        ReadBlockResponse EndReadBlock(IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Umas/GetConfId", ReplyAction = "*")]
        IAsyncResult BeginGetConfId(AsyncCallback callback, object asyncState);

        long EndGetConfId(IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Umas/ReadModule", ReplyAction = "*")]
        IAsyncResult BeginReadModule(ReadModuleRequest request, AsyncCallback callback, object asyncState);

        ReadModuleResponse EndReadModule(IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Umas/IOExchange", ReplyAction = "*")]
        IAsyncResult BeginIOExchange(ushort Bus, ushort Drop, ushort Rack, ushort Slot, long StartingChannel, AsyncCallback callback, object asyncState);

        bool EndIOExchange(IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://www.plcvendor.example/ws/Umas/RB_IOExChange", ReplyAction = "*")]
        IAsyncResult BeginRB_IOExChange(RB_IOExChangeRequest request, AsyncCallback callback, object asyncState);

        RB_IOExChangeResponse EndRB_IOExChange(IAsyncResult result);
    }
}
