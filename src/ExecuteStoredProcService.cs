/// <summary>
/// SOAP client proxy for an ASE service that names the database server by host name and port, or
/// through an LDAP host, port and server name, instead of by a service name. Like the proxy in
/// Execute.WebReference1, it turns each call into an RPC-style request through Invoke and casts the
/// first result to DataReturn[]. It lives in the global namespace, so it does not collide with that
/// proxy or its DataReturn. Each operation is offered as a blocking call and as a Begin/End pair.
/// </summary>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="aseSoapBinding", Namespace="urn:genwsdl.ws.ase.sybase.com")]
[System.Xml.Serialization.SoapIncludeAttribute(typeof(DataReturn))]
public class ExecuteStoredProcService : System.Web.Services.Protocols.SoapHttpClientProtocol {
  
  /// <summary>
  /// The default Url carries no port, so the HTTP default port 80 applies unless the caller sets
  /// Url.
  /// </summary>
  public ExecuteStoredProcService() {
    this.Url = "http://dbhost.example/services/ase";
  }
  
  [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:genwsdl.ws.ase.sybase.com", ResponseNamespace="urn:genwsdl.ws.ase.sybase.com")]
  [return: System.Xml.Serialization.SoapElementAttribute("executeReturn")]
  public DataReturn[] execute(string aseServerName, int asePortNumber, string userName, string password, string sqlxOptions, string sql) {
    // asePortNumber is boxed into the array and serialized as an integer; the six values go in the
    // order that the service's execute expects.
    object[] results = this.Invoke("execute", new object[] {
          aseServerName,
          asePortNumber,
          userName,
          password,
          sqlxOptions,
          sql});
    return ((DataReturn[])(results[0]));
  }
  
  public System.IAsyncResult Beginexecute(string aseServerName, int asePortNumber, string userName, string password, string sqlxOptions, string sql, System.AsyncCallback callback, object asyncState) {
    return this.BeginInvoke("execute", new object[] {
          aseServerName,
          asePortNumber,
          userName,
          password,
          sqlxOptions,
          sql}, callback, asyncState);
  }
  
  /// <summary>
  /// Pass the IAsyncResult from Beginexecute; the reply's executeReturn value comes back in
  /// results[0].
  /// </summary>
  public DataReturn[] Endexecute(System.IAsyncResult asyncResult) {
    object[] results = this.EndInvoke(asyncResult);
    return ((DataReturn[])(results[0]));
  }
  
  [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:genwsdl.ws.ase.sybase.com", ResponseNamespace="urn:genwsdl.ws.ase.sybase.com")]
  public void loginLDAP(string ldapHostName, int ldapPortNumber, string ldapServerName, string userName, string password) {
    // Sends the LDAP location together with the credentials and returns nothing, so any failure
    // reaches the caller as an exception from Invoke rather than as a return value.
    this.Invoke("loginLDAP", new object[] {
          ldapHostName,
          ldapPortNumber,
          ldapServerName,
          userName,
          password});
  }
  
  public System.IAsyncResult BeginloginLDAP(string ldapHostName, int ldapPortNumber, string ldapServerName, string userName, string password, System.AsyncCallback callback, object asyncState) {
    return this.BeginInvoke("loginLDAP", new object[] {
          ldapHostName,
          ldapPortNumber,
          ldapServerName,
          userName,
          password}, callback, asyncState);
  }
  
  public void EndloginLDAP(System.IAsyncResult asyncResult) {
    this.EndInvoke(asyncResult);
  }
  
  [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:genwsdl.ws.ase.sybase.com", ResponseNamespace="urn:genwsdl.ws.ase.sybase.com")]
  public void login(string aseServerName, int asePortNumber, string userName, string password) {
    // Locates the server directly by host name and port rather than through LDAP; like loginLDAP,
    // it has no return value.
    this.Invoke("login", new object[] {
          aseServerName,
          asePortNumber,
          userName,
          password});
  }
  
  public System.IAsyncResult Beginlogin(string aseServerName, int asePortNumber, string userName, string password, System.AsyncCallback callback, object asyncState) {
    return this.BeginInvoke("login", new object[] {
          aseServerName,
          asePortNumber,
          userName,
          password}, callback, asyncState);
  }
  
  public void Endlogin(System.IAsyncResult asyncResult) {
    this.EndInvoke(asyncResult);
  }
  
  [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:genwsdl.ws.ase.sybase.com", ResponseNamespace="urn:genwsdl.ws.ase.sybase.com")]
  public void logoutSession() {
    // The request carries no parameters, so its body identifies no session.
    this.Invoke("logoutSession", new object[0]);
  }
  
  public System.IAsyncResult BeginlogoutSession(System.AsyncCallback callback, object asyncState) {
    return this.BeginInvoke("logoutSession", new object[0], callback, asyncState);
  }
  
  public void EndlogoutSession(System.IAsyncResult asyncResult) {
    this.EndInvoke(asyncResult);
  }
  
  [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:genwsdl.ws.ase.sybase.com", ResponseNamespace="urn:genwsdl.ws.ase.sybase.com")]
  [return: System.Xml.Serialization.SoapElementAttribute("executeLDAPReturn")]
  public DataReturn[] executeLDAP(string ldapHostName, int ldapPortNumber, string ldapServerName, string userName, string password, string sqlxOptions, string sql) {
    // Sends the same query arguments as execute but locates the server through LDAP. Its result
    // element is named executeLDAPReturn, which the return attribute maps onto results[0].
    object[] results = this.Invoke("executeLDAP", new object[] {
          ldapHostName,
          ldapPortNumber,
          ldapServerName,
          userName,
          password,
          sqlxOptions,
          sql});
    return ((DataReturn[])(results[0]));
  }
  
  public System.IAsyncResult BeginexecuteLDAP(string ldapHostName, int ldapPortNumber, string ldapServerName, string userName, string password, string sqlxOptions, string sql, System.AsyncCallback callback, object asyncState) {
    return this.BeginInvoke("executeLDAP", new object[] {
          ldapHostName,
          ldapPortNumber,
          ldapServerName,
          userName,
          password,
          sqlxOptions,
          sql}, callback, asyncState);
  }
  
  public DataReturn[] EndexecuteLDAP(System.IAsyncResult asyncResult) {
    // Takes the IAsyncResult from BeginexecuteLDAP and blocks until that reply has been decoded.
    object[] results = this.EndInvoke(asyncResult);
    return ((DataReturn[])(results[0]));
  }
}

/// <summary>
/// Has the same fields and SOAP type mapping as DataReturn in Execute.WebReference1, but it is a
/// separate type, so an array from one proxy cannot be cast to the other proxy's type.
/// </summary>
[System.Xml.Serialization.SoapTypeAttribute("DataReturn", "http://producer.ws.ase.sybase.com")]
public class DataReturn {
  public string XML;
  public int updateCount;
  public string DTD;
  public string schema;
}
