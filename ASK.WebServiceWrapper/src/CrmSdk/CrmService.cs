namespace ASK.WebServiceWrapper.CrmSdk {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Proxy for the CRM web service. Both operations are document/literal SOAP calls in the
    /// WebServices namespace, and CallerIdValue, when set, goes with each of them as a SOAP header.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CrmServiceSoap", Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CrmService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Left null, no header is sent and the service acts as the authenticated user.
        /// </summary>
        public CallerId CallerIdValue;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CallerIdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/crm/2006/WebServices/Execute", RequestNamespace="http://schemas.microsoft.com/crm/2006/WebServices", ResponseNamespace="http://schemas.microsoft.com/crm/2006/WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Response")]
        public Response Execute(Request Request) {
            // The request's concrete type goes out as xsi:type, so it must be one that Request
            // registers; the reply comes back as the matching Response kind.
            object[] results = this.Invoke("Execute", new object[] {
                        Request});
            return ((Response)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("CallerIdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/crm/2006/WebServices/RetrieveMultiple", RequestNamespace="http://schemas.microsoft.com/crm/2006/WebServices", ResponseNamespace="http://schemas.microsoft.com/crm/2006/WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("RetrieveMultipleResult")]
        public BusinessEntityCollection RetrieveMultiple(QueryBase query) {
            object[] results = this.Invoke("RetrieveMultiple", new object[] {
                        query});
            return ((BusinessEntityCollection)(results[0]));
        }
    }
    
    /// <summary>
    /// SOAP header that makes the service act on behalf of the user whose systemuserid is given.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices", IsNullable=false)]
    public class CallerId : System.Web.Services.Protocols.SoapHeader {
        
        public System.Guid CallerGuid;
    }
    
    /// <summary>
    /// Only the request kinds registered here can be sent through Execute.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RetrieveRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MergeRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WhoAmIRequest))]
    public abstract class Request {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RetrieveResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MergeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WhoAmIResponse))]
    public abstract class Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class RetrieveRequest : Request {
        
        public TargetRetrieve Target;
        
        public ColumnSetBase ColumnSet;
        
        /// <summary>
        /// True asks for the record as a DynamicEntity, a list of named properties, instead of
        /// its typed class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class RetrieveResponse : Response {
        
        public BusinessEntity BusinessEntity;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveDynamic))]
    public abstract class TargetRetrieve {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveDynamic : TargetRetrieve {
        
        public string EntityName;
        
        public System.Guid EntityId;
    }
    
    /// <summary>
    /// Merges the subordinate record into the target (master) record. UpdateContent holds the
    /// values the master is to have afterwards.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class MergeRequest : Request {
        
        public TargetMerge Target;
        
        public System.Guid SubordinateId;
        
        public BusinessEntity UpdateContent;
        
        public bool PerformParentingChecks;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class MergeResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class WhoAmIResponse : Response {
        
        public System.Guid UserId;
        
        public System.Guid BusinessUnitId;
        
        public System.Guid OrganizationId;
    }
    
    // The types below are named by request classes that nothing here sends; they are declared
    // so that those classes compile.
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public abstract class TargetCreate {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public abstract class TargetCompound {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public abstract class TargetSchedule {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public abstract class TargetQueued {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public abstract class TargetRelated {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public class SecurityPrincipal {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public class Moniker {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Scheduling")]
    public class AppointmentRequest {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public class RolePrivilege {
    }
}
