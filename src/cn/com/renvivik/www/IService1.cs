/*
 * Declares the WCF service contract a client proxy uses to call a remote SOAP service. Each method
 * is one request-reply operation, routed by its Action and ReplyAction URIs, which must match the
 * server's. Arguments are strings, ints, a decimal or a CompositeType, and results are strings,
 * one int or a CompositeType. The interface holds no state, so any order of calls is up to the
 * service.
 */
namespace WelneLor.cn.com.renvivik.www {
    using System.ServiceModel;
    using System;
    
    
    /// <summary>
    /// Client configuration must name this contract by the ConfigurationName value, not by the CLR
    /// name with its WelneLor prefix.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="cn.com.renvivik.www.IService1")]
    public interface IService1 {
        
        /// <summary>
        /// The Action fixes the SOAP header, but the body's wrapper element still takes the method
        /// name, so renaming a method breaks the call even if the Action stays the same.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetData", ReplyAction="http://tempuri.org/IService1/GetDataResponse")]
        string GetData(int value);
        
        /// <summary>
        /// CompositeType crosses the wire through its data contract, so its members must match the
        /// server's type by name and namespace.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetDataUsingDataContract", ReplyAction="http://tempuri.org/IService1/GetDataUsingDataContractResponse")]
        CompositeType GetDataUsingDataContract(CompositeType composite);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getRegInfo", ReplyAction="http://tempuri.org/IService1/getRegInfoResponse")]
        string getRegInfo(string orderid);
        
        /// <summary>
        /// WCF does not allow two operations with the same name in one contract, so the
        /// overload-like variants each carry a distinct method name and Action.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getRegCode2", ReplyAction="http://tempuri.org/IService1/getRegCode2Response")]
        string getRegCode2(string orderid, string serialnum, string cpuid);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getRegCode", ReplyAction="http://tempuri.org/IService1/getRegCodeResponse")]
        string getRegCode(string orderid, string serialnum);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getusercount", ReplyAction="http://tempuri.org/IService1/getusercountResponse")]
        string getusercount(string cname, string cpassword);
        
        /// <summary>
        /// Parameter names become the request's child element names, so renaming any of these ten
        /// parameters changes the message the server receives.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/addorder", ReplyAction="http://tempuri.org/IService1/addorderResponse")]
        string addorder(string wwname, string orderid, string pxtime, string fktime, decimal fkje, string pid, int zs, string sysuser, string picurl, string seller);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/DTWData", ReplyAction="http://tempuri.org/IService1/DTWDataResponse")]
        string DTWData(string QueryString);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/DTUpdate", ReplyAction="http://tempuri.org/IService1/DTUpdateResponse")]
        string DTUpdate(string updateString);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getRequestNum", ReplyAction="http://tempuri.org/IService1/getRequestNumResponse")]
        string getRequestNum();
        
        /// <summary>
        /// This operation and getUKey are the only ones that take or return a bare int rather than
        /// strings.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/setUinfo", ReplyAction="http://tempuri.org/IService1/setUinfoResponse")]
        int setUinfo(string ivid, string ipid, string iserial, string iwanwan, string iorderid, string isoftid, int pw);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getUinfo", ReplyAction="http://tempuri.org/IService1/getUinfoResponse")]
        string getUinfo();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/makeU", ReplyAction="http://tempuri.org/IService1/makeUResponse")]
        string makeU(string iukey);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getUKey", ReplyAction="http://tempuri.org/IService1/getUKeyResponse")]
        string getUKey(int irequestNum);
    }
}
