/*
 * SOAP client proxy for the ASE service at the endpoint held in Url, plus the DataReturn type its
 * results are read into. Each call packs its arguments, in declared order, into an object array.
 * SoapHttpClientProtocol serializes that array as an RPC-style request in the
 * urn:genwsdl.ws.ase.sybase.com namespace, and the reply's first result is cast to the return
 * type. Every operation has a blocking form and a Begin/End pair for asynchronous use.
 */
namespace Execute.WebReference1 {
  using System.Diagnostics;
  using System.Xml.Serialization;
  using System;
  using System.Web.Services.Protocols;
  using System.Web.Services;
  using System.ComponentModel;

  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Web.Services.WebServiceBindingAttribute(Name="aseSoapBinding", Namespace="urn:genwsdl.ws.ase.sybase.com")]
  [System.Xml.Serialization.SoapIncludeAttribute(typeof(DataReturn))]
  public class ExecuteStoredProcService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <summary>
    /// The default Url is only a starting value; Main overwrites it before invoking.
    /// </summary>
    public ExecuteStoredProcService() {
      this.Url = "http://dbhost.example:8181/services/ase";
    }
    
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:genwsdl.ws.ase.sybase.com", ResponseNamespace="urn:genwsdl.ws.ase.sybase.com")]
    [return: System.Xml.Serialization.SoapElementAttribute("executeReturn")]
    public DataReturn[] execute(string service, string userName, string password, string sqlxOptions, string sql) {
      // The operation name and the order of this array must match the service's execute signature,
      // because RPC encoding pairs the values with parameters by that order and name.
      object[] results = this.Invoke("execute", new object[] {
            service,
            userName,
            password,
            sqlxOptions,
            sql});
      // results[0] holds the value of the executeReturn element. The cast works because
      // SoapInclude registers DataReturn for deserialization, and a null reply passes through as
      // null.
      return ((DataReturn[])(results[0]));
    }
    
    public System.IAsyncResult Beginexecute(string service, string userName, string password, string sqlxOptions, string sql, System.AsyncCallback callback, object asyncState) {
      return this.BeginInvoke("execute", new object[] {
            service,
            userName,
            password,
            sqlxOptions,
            sql}, callback, asyncState);
    }
    
    /// <summary>
    /// Takes the IAsyncResult returned by Beginexecute on this proxy; EndInvoke blocks until the
    /// reply arrives and throws if the service answered with a fault.
    /// </summary>
    public DataReturn[] Endexecute(System.IAsyncResult asyncResult) {
      object[] results = this.EndInvoke(asyncResult);
      return ((DataReturn[])(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:genwsdl.ws.ase.sybase.com", ResponseNamespace="urn:genwsdl.ws.ase.sybase.com")]
    public void login(string service, string userName, string password) {
      this.Invoke("login", new object[] {
            service,
            userName,
            password});
    }
    
    public System.IAsyncResult Beginlogin(string service, string userName, string password, System.AsyncCallback callback, object asyncState) {
      return this.BeginInvoke("login", new object[] {
            service,
            userName,
            password}, callback, asyncState);
    }
    
    public void Endlogin(System.IAsyncResult asyncResult) {
      this.EndInvoke(asyncResult);
    }
    
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:genwsdl.ws.ase.sybase.com", ResponseNamespace="urn:genwsdl.ws.ase.sybase.com")]
    public void logout() {
      this.Invoke("logout", new object[0]);
    }
    
    public System.IAsyncResult Beginlogout(System.AsyncCallback callback, object asyncState) {
      return this.BeginInvoke("logout", new object[0], callback, asyncState);
    }
    
    public void Endlogout(System.IAsyncResult asyncResult) {
      this.EndInvoke(asyncResult);
    }
  }
  
  /// <summary>
  /// Fields are filled from reply elements by name in the given namespace, so renaming a field
  /// stops it from being set.
  /// </summary>
  [System.Xml.Serialization.SoapTypeAttribute("DataReturn", "http://producer.ws.ase.sybase.com")]
  public class DataReturn {
    public string XML;
    public int updateCount;
    public string DTD;
    public string schema;
  }
}
