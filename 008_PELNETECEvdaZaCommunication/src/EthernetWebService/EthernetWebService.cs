using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace PELNETEC.EvdaZa.Communication.EthernetWebService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.devicevendor.example/ws/Eth/")]
    public class ReadPortStatisticsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int Port;
        
        public ReadPortStatisticsRequestBody() {
        }
        
        public ReadPortStatisticsRequestBody(int Port) {
            this.Port = Port;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.devicevendor.example/ws/Eth/")]
    public class ReadPortStatisticsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public PortStatistics ReadPortStatisticsResult;

        public ReadPortStatisticsResponseBody() {
        }
        
        public ReadPortStatisticsResponseBody(PortStatistics ReadPortStatisticsResult) {
            this.ReadPortStatisticsResult = ReadPortStatisticsResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReadPortStatisticsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.devicevendor.example/ws/Eth/", Order=0, Name="ReadPortStatistics")]
        public ReadPortStatisticsRequestBody Body;

        public ReadPortStatisticsRequest() {
        }
        
        public ReadPortStatisticsRequest(ReadPortStatisticsRequestBody Body) {
            this.Body = Body;
        }
    }
}
