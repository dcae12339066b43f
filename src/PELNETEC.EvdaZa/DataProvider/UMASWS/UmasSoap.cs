using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.DataProvider.UMASWS
{
    using PELNETEC.EvdaZa.Communication.UmasWebService;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://www.zallanex-electric.com/ws/Umas/", ConfigurationName = "UMASWS.UmasSoap")]
    public interface UmasSoap
    {

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://www.zallanex-electric.com/ws/Umas/ReadBol", ReplyAction = "*")]
        System.IAsyncResult BeginReadBol(ReadBolRequest request, System.AsyncCallback callback, object asyncState);

        ReadBolResponse EndReadBol(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://www.zallanex-electric.com/ws/Umas/ReadConsecutiveBol", ReplyAction = "*")]
        System.IAsyncResult BeginReadConsecutiveBol(ReadConsecutiveBolRequest request, System.AsyncCallback callback, object asyncState);

        ReadConsecutiveBolResponse EndReadConsecutiveBol(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://www.zallanex-electric.com/ws/Umas/ReadMultipleBol", ReplyAction = "*")]
        System.IAsyncResult BeginReadMultipleBol(ReadMultipleBolRequest request, System.AsyncCallback callback, object asyncState);

        ReadMultipleBolResponse EndReadMultipleBol(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://www.zallanex-electric.com/ws/Umas/GetPlcInfo", ReplyAction = "*")]
        System.IAsyncResult BeginGetPlcInfo(GetPlcInfoRequest request, System.AsyncCallback callback, object asyncState);

        GetPlcInfoResponse EndGetPlcInfo(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://www.zallanex-electric.com/ws/Umas/GetConfId", ReplyAction = "*")]
        System.IAsyncResult BeginGetConfId(System.AsyncCallback callback, object asyncState);

        int EndGetConfId(System.IAsyncResult result);
    }
}
