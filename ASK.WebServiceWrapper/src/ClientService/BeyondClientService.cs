/*
 * Wraps a SOAP web service as a typed client built on SoapHttpClientProtocol. Each remote
 * operation gets a blocking method and a Begin/End pair for asynchronous use, and all of them go
 * through the inherited Invoke, BeginInvoke and EndInvoke. A call puts its arguments into an
 * object array in declared order, and the base class sends them to Url as a document-literal
 * wrapped request. The first element of the returned array is then cast to the method's return
 * type: a raw XmlNode, a string, an int or a bool, or nothing for one operation. The only state is
 * what the base class holds, such as Url, credentials and timeout, so set these up before the
 * first call.
 */
namespace ASK.WebServiceWrapper.ClientService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The binding attribute names the SOAP binding and its XML namespace. Every method attribute
    /// below repeats the same namespace for its request and response wrappers, so changing the
    /// service namespace means editing every one of them.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BeyondClientServiceSoap", Namespace="http://www.vendor-services.example/webservices/")]
    public class BeyondClientService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Sets Url to a fixed default endpoint. The base class posts each request to whatever Url
        /// holds at call time, so a caller that needs another server assigns Url after construction
        /// and before calling.
        /// </summary>
        public BeyondClientService() {
            this.Url = "http://203.0.113.10/BeyondWebService/BeyondClientService.asmx";
        }
        
        /// <summary>
        /// Invoke finds this method by the name passed to it and reads this attribute for the
        /// SOAPAction header and wrapper element names. The name string inside the method must
        /// therefore match the method name exactly, and the attribute must stay on the method.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor-services.example/webservices/CompanyAuthentication", RequestNamespace="http://www.vendor-services.example/webservices/", ResponseNamespace="http://www.vendor-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode CompanyAuthentication(string orgid, string userid, string organisationName, string serviceName) {
            // The array lists the arguments in the same order as the method's parameters, because
            // the base class maps array positions to parameter elements. Reordering one side
            // without the other sends values under the wrong element names.
            object[] results = this.Invoke("CompanyAuthentication", new object[] {
                        orgid,
                        userid,
                        organisationName,
                        serviceName});
            // The response content is returned as an untyped XmlNode, so the caller has to
            // navigate the XML to read the outcome.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Sends the same request without blocking and returns at once. If callback is given it
        /// runs on completion, and asyncState is carried through unchanged on the returned
        /// IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginCompanyAuthentication(string orgid, string userid, string organisationName, string serviceName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CompanyAuthentication", new object[] {
                        orgid,
                        userid,
                        organisationName,
                        serviceName}, callback, asyncState);
        }
        
        /// <summary>
        /// Needs the IAsyncResult from the matching Begin call. It blocks until the response
        /// arrives, and any SOAP fault or transport error from the call is raised here rather than
        /// from Begin.
        /// </summary>
        public System.Xml.XmlNode EndCompanyAuthentication(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor-services.example/webservices/TSTCreateCase", RequestNamespace="http://www.vendor-services.example/webservices/", ResponseNamespace="http://www.vendor-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TSTCreateCase(string orgId, string title, string query, int urgency, string tel, string email, string meeting, int subject) {
            // urgency and subject are sent as plain integers in positions four and eight. Nothing
            // here checks their range, so the server alone decides which values it accepts.
            object[] results = this.Invoke("TSTCreateCase", new object[] {
                        orgId,
                        title,
                        query,
                        urgency,
                        tel,
                        email,
                        meeting,
                        subject});
            // The result is the text of the response element, cast directly with no parsing.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Uses the same eight-element argument order as the blocking call. Any change to the
        /// parameter list has to be made in both methods and in the End method's expectations.
        /// </summary>
        public System.IAsyncResult BeginTSTCreateCase(string orgId, string title, string query, int urgency, string tel, string email, string meeting, int subject, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TSTCreateCase", new object[] {
                        orgId,
                        title,
                        query,
                        urgency,
                        tel,
                        email,
                        meeting,
                        subject}, callback, asyncState);
        }
        
        /// <summary>
        /// Call this exactly once per Begin call to finish the request and get its string result.
        /// </summary>
        public string EndTSTCreateCase(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor-services.example/webservices/ConfigCreateCase", RequestNamespace="http://www.vendor-services.example/webservices/", ResponseNamespace="http://www.vendor-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ConfigCreateCase(string orgId, string topic, string entity, string tab, string field, string changes, string references) {
            // Seven string arguments are sent positionally, so swapping two adjacent strings, such
            // as tab and field, still compiles but sends the values under the wrong elements.
            object[] results = this.Invoke("ConfigCreateCase", new object[] {
                        orgId,
                        topic,
                        entity,
                        tab,
                        field,
                        changes,
                        references});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// This is the asynchronous form of ConfigCreateCase. It shares that method's SOAPAction,
        /// because BeginInvoke resolves the attribute through the name it is given, not through
        /// this method.
        /// </summary>
        public System.IAsyncResult BeginConfigCreateCase(string orgId, string topic, string entity, string tab, string field, string changes, string references, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConfigCreateCase", new object[] {
                        orgId,
                        topic,
                        entity,
                        tab,
                        field,
                        changes,
                        references}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the asynchronous config request and rethrows any fault it raised.
        /// </summary>
        public string EndConfigCreateCase(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor-services.example/webservices/OfficeCreateCase", RequestNamespace="http://www.vendor-services.example/webservices/", ResponseNamespace="http://www.vendor-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string OfficeCreateCase(string orgId, string userId, string name) {
            // Three strings are sent under the wrapper element; the response is read as a single
            // string.
            object[] results = this.Invoke("OfficeCreateCase", new object[] {
                        orgId,
                        userId,
                        name});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginOfficeCreateCase(string orgId, string userId, string name, System.AsyncCallback callback, object asyncState) {
            // Takes the same three values as the blocking call, followed by the callback and
            // state.
            return this.BeginInvoke("OfficeCreateCase", new object[] {
                        orgId,
                        userId,
                        name}, callback, asyncState);
        }
        
        public string EndOfficeCreateCase(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor-services.example/webservices/ReportsCreateCase", RequestNamespace="http://www.vendor-services.example/webservices/", ResponseNamespace="http://www.vendor-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ReportsCreateCase(string orgId, string userId, string name, string fil, string comments) {
            // Sends five strings. Where fil carries file content, it is passed as an ordinary
            // string element, with no separate attachment mechanism.
            object[] results = this.Invoke("ReportsCreateCase", new object[] {
                        orgId,
                        userId,
                        name,
                        fil,
                        comments});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginReportsCreateCase(string orgId, string userId, string name, string fil, string comments, System.AsyncCallback callback, object asyncState) {
            // Five positional arguments follow the blocking method's order.
            return this.BeginInvoke("ReportsCreateCase", new object[] {
                        orgId,
                        userId,
                        name,
                        fil,
                        comments}, callback, asyncState);
        }
        
        public string EndReportsCreateCase(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor-services.example/webservices/CheckSMSBalance", RequestNamespace="http://www.vendor-services.example/webservices/", ResponseNamespace="http://www.vendor-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CheckSMSBalance(string email) {
            // The one argument is sent as the only child of the wrapper.
            object[] results = this.Invoke("CheckSMSBalance", new object[] {
                        email});
            // Unboxing needs results[0] to be a boxed Int32. The base class produces one from the
            // response element, and the caller gets the numeric value directly.
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckSMSBalance(string email, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckSMSBalance", new object[] {
                        email}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the balance request; it unboxes the same way as the blocking call.
        /// </summary>
        public int EndCheckSMSBalance(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor-services.example/webservices/SendEmail", RequestNamespace="http://www.vendor-services.example/webservices/", ResponseNamespace="http://www.vendor-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SendEmail(string to, string from, string subject, string message) {
            // The four strings go out in to, from, subject, message order. Callers must keep that
            // order, because all four share a type and the compiler cannot catch a swap.
            object[] results = this.Invoke("SendEmail", new object[] {
                        to,
                        from,
                        subject,
                        message});
            // A bool result reports the server's answer only. A transport or SOAP failure raises
            // an exception instead of returning false.
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginSendEmail(string to, string from, string subject, string message, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendEmail", new object[] {
                        to,
                        from,
                        subject,
                        message}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the e-mail request; a failure surfaces here as an exception, not as a false result.
        /// </summary>
        public bool EndSendEmail(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor-services.example/webservices/SendSMS", RequestNamespace="http://www.vendor-services.example/webservices/", ResponseNamespace="http://www.vendor-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SendSMS(string mobileNumber, string from, string message) {
            // mobileNumber and from are passed as raw strings, with no number formatting or
            // validation here.
            object[] results = this.Invoke("SendSMS", new object[] {
                        mobileNumber,
                        from,
                        message});
            // As with SendEmail, false means the server said so, while failures to reach it throw.
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginSendSMS(string mobileNumber, string from, string message, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendSMS", new object[] {
                        mobileNumber,
                        from,
                        message}, callback, asyncState);
        }
        
        public bool EndSendSMS(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor-services.example/webservices/PostcodeCheck", RequestNamespace="http://www.vendor-services.example/webservices/", ResponseNamespace="http://www.vendor-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode PostcodeCheck(string postcode, string suburb, string state) {
            // postcode, suburb and state are sent together. Any of them may be empty text if the
            // server accepts partial lookups; this method adds no checks.
            object[] results = this.Invoke("PostcodeCheck", new object[] {
                        postcode,
                        suburb,
                        state});
            // Returns the raw XML of the match result for the caller to interpret.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginPostcodeCheck(string postcode, string suburb, string state, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PostcodeCheck", new object[] {
                        postcode,
                        suburb,
                        state}, callback, asyncState);
        }
        
        public System.Xml.XmlNode EndPostcodeCheck(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor-services.example/webservices/PostcodeSuggest", RequestNamespace="http://www.vendor-services.example/webservices/", ResponseNamespace="http://www.vendor-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode PostcodeSuggest(string postcode, string suburb, string state) {
            // Takes the same three arguments as PostcodeCheck but calls a separate remote
            // operation with its own SOAPAction. Both return raw XML, though not necessarily of
            // the same shape.
            object[] results = this.Invoke("PostcodeSuggest", new object[] {
                        postcode,
                        suburb,
                        state});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginPostcodeSuggest(string postcode, string suburb, string state, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PostcodeSuggest", new object[] {
                        postcode,
                        suburb,
                        state}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends a suggestion request and returns its XML payload.
        /// </summary>
        public System.Xml.XmlNode EndPostcodeSuggest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor-services.example/webservices/GetAliasNames", RequestNamespace="http://www.vendor-services.example/webservices/", ResponseNamespace="http://www.vendor-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetAliasNames() {
            // An empty array, not null, is passed because the operation has no parameters. The
            // request is then just the empty wrapper element.
            object[] results = this.Invoke("GetAliasNames", new object[0]);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginGetAliasNames(System.AsyncCallback callback, object asyncState) {
            // Also passes an empty argument array, matching the parameterless blocking call.
            return this.BeginInvoke("GetAliasNames", new object[0], callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetAliasNames(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor-services.example/webservices/GetIgnoredWordList", RequestNamespace="http://www.vendor-services.example/webservices/", ResponseNamespace="http://www.vendor-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetIgnoredWordList() {
            // Parameterless request; the list comes back as raw XML.
            object[] results = this.Invoke("GetIgnoredWordList", new object[0]);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginGetIgnoredWordList(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetIgnoredWordList", new object[0], callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetIgnoredWordList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor-services.example/webservices/GetShorthandList", RequestNamespace="http://www.vendor-services.example/webservices/", ResponseNamespace="http://www.vendor-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetShorthandList() {
            // Another parameterless request returning XML, with the same shape of call as
            // GetIgnoredWordList.
            object[] results = this.Invoke("GetShorthandList", new object[0]);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginGetShorthandList(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetShorthandList", new object[0], callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetShorthandList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor-services.example/webservices/ProcessSMSActivation", RequestNamespace="http://www.vendor-services.example/webservices/", ResponseNamespace="http://www.vendor-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ProcessSMSActivation(string sFirstname, string sLastname, string sCompany, string sEmail) {
            // The four registration strings are sent in first name, last name, company, e-mail
            // order.
            object[] results = this.Invoke("ProcessSMSActivation", new object[] {
                        sFirstname,
                        sLastname,
                        sCompany,
                        sEmail});
            // The server's bool is returned as is. Errors reaching the server throw rather than
            // returning false.
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginProcessSMSActivation(string sFirstname, string sLastname, string sCompany, string sEmail, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ProcessSMSActivation", new object[] {
                        sFirstname,
                        sLastname,
                        sCompany,
                        sEmail}, callback, asyncState);
        }
        
        public bool EndProcessSMSActivation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor-services.example/webservices/SendSMSWelcomeEmail", RequestNamespace="http://www.vendor-services.example/webservices/", ResponseNamespace="http://www.vendor-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendSMSWelcomeEmail(string toname, string toemail, string fromemail, string username, string password) {
            // The array Invoke returns is ignored because the operation has no result. A fault
            // still arrives as an exception, so silence means the server accepted the call.
            this.Invoke("SendSMSWelcomeEmail", new object[] {
                        toname,
                        toemail,
                        fromemail,
                        username,
                        password});
        }
        
        /// <summary>
        /// Sends five strings, including username and password, as plain elements of the request
        /// body.
        /// </summary>
        public System.IAsyncResult BeginSendSMSWelcomeEmail(string toname, string toemail, string fromemail, string username, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendSMSWelcomeEmail", new object[] {
                        toname,
                        toemail,
                        fromemail,
                        username,
                        password}, callback, asyncState);
        }
        
        /// <summary>
        /// Must still be called after the Begin call even though there is no value. It completes
        /// the request and is where a fault is raised.
        /// </summary>
        public void EndSendSMSWelcomeEmail(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }
}
