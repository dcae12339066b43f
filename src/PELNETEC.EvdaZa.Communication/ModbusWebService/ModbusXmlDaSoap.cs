#pragma warning disable 1591

namespace PELNETEC.EvdaZa.Communication.ModbusWebService {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.zallanex-electric.com/ws/ModbusXmlDa/", ConfigurationName="ModbusWebService.ModbusXmlDaSoap")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ModbusXmlDaSoap {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.zallanex-electric.com/ws/ModbusXmlDa/ReadEthernetStatistics", ReplyAction="*")]
        System.IAsyncResult BeginReadEthernetStatistics(ReadEthernetStatisticsRequest request, System.AsyncCallback callback, object asyncState);
        
        ReadEthernetStatisticsResponse EndReadEthernetStatistics(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.zallanex-electric.com/ws/ModbusXmlDa/ReadDeviceIdentification", ReplyAction="*")]
        System.IAsyncResult BeginReadDeviceIdentification(ReadDeviceIdentificationRequest request, System.AsyncCallback callback, object asyncState);
        
        ReadDeviceIdentificationResponse EndReadDeviceIdentification(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.zallanex-electric.com/ws/ModbusXmlDa/ReadMultipleRegisters", ReplyAction="*")]
        System.IAsyncResult BeginReadMultipleRegisters(ReadMultipleRegistersRequest request, System.AsyncCallback callback, object asyncState);
        
        ReadMultipleRegistersResponse EndReadMultipleRegisters(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.zallanex-electric.com/ws/ModbusXmlDa/WriteMultipleRegisters", ReplyAction="*")]
        System.IAsyncResult BeginWriteMultipleRegisters(WriteMultipleRegistersRequest request, System.AsyncCallback callback, object asyncState);
        
        WriteMultipleRegistersResponse EndWriteMultipleRegisters(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://www.zallanex-electric.com/ws/ModbusXmlDa/ReadCoils", ReplyAction = "*")]
        System.IAsyncResult BeginReadCoils(ReadCoilsRequest request, System.AsyncCallback callback, object asyncState);

        ReadCoilsResponse EndReadCoils(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://www.zallanex-electric.com/ws/ModbusXmlDa/WriteMultipleCoils", ReplyAction = "*")]
        System.IAsyncResult BeginWriteMultipleCoils(WriteMultipleCoilsRequest request, System.AsyncCallback callback, object asyncState);

        WriteMultipleCoilsResponse EndWriteMultipleCoils(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://www.zallanex-electric.com/ws/ModbusXmlDa/ReadInt32", ReplyAction = "*")]
        System.IAsyncResult BeginReadInt32(ReadInt32Request request, System.AsyncCallback callback, object asyncState);

        ReadInt32Response EndReadInt32(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://www.zallanex-electric.com/ws/ModbusXmlDa/WriteInt32", ReplyAction = "*")]
        System.IAsyncResult BeginWriteInt32(WriteInt32Request request, System.AsyncCallback callback, object asyncState);

        WriteInt32Response EndWriteInt32(System.IAsyncResult result);
    }
}

#pragma warning restore 1591
