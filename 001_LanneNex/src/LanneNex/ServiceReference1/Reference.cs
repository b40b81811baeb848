namespace LanneNex.ServiceReference1 {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://Microsoft.ServiceModel.Samples", ConfigurationName="ServiceReference1.IDuplex", CallbackContract=typeof(IDuplexCallback), SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IDuplex {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://Microsoft.ServiceModel.Samples/IDuplex/Init")]
        void Init(string clientid);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://Microsoft.ServiceModel.Samples/IDuplex/PushData")]
        void PushData(int type, int i, string md5, string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Microsoft.ServiceModel.Samples/IDuplex/GetData", ReplyAction="http://Microsoft.ServiceModel.Samples/IDuplex/GetDataResponse")]
        string GetData(string clientid, int type);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IDuplexCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://Microsoft.ServiceModel.Samples/IDuplex/Request")]
        void Request(int type, int i);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://Microsoft.ServiceModel.Samples/IDuplex/Return")]
        void Return(int type, string s);
    }
}
