// Stand-in for the CRM server's web service and metadata service, which cannot be had here. It
// speaks the messages of the proxy in ASK.WebServiceWrapper (the same types and XML namespaces)
// over SOAP, and answers from the records that CrmStore keeps in memory.
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using ASK.WebServiceWrapper.CrmSdk;
using ASK.WebServiceWrapper.CrmMetadata;

namespace CrmServer
{
	[WebService(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
	[WebServiceBinding(Name="CrmServiceSoap", Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
	public class CrmServiceStandIn : WebService
	{
		public CallerId CallerIdValue;

		[WebMethod]
		[SoapHeader("CallerIdValue")]
		[SoapDocumentMethod("http://schemas.microsoft.com/crm/2006/WebServices/Execute", RequestNamespace="http://schemas.microsoft.com/crm/2006/WebServices", ResponseNamespace="http://schemas.microsoft.com/crm/2006/WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		[return: XmlElement("Response")]
		public Response Execute(Request Request)
		{
			return CrmStore.Current.Execute(Request, CallerIdValue);
		}

		[WebMethod]
		[SoapHeader("CallerIdValue")]
		[SoapDocumentMethod("http://schemas.microsoft.com/crm/2006/WebServices/RetrieveMultiple", RequestNamespace="http://schemas.microsoft.com/crm/2006/WebServices", ResponseNamespace="http://schemas.microsoft.com/crm/2006/WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		[return: XmlElement("RetrieveMultipleResult")]
		public BusinessEntityCollection RetrieveMultiple(QueryBase query)
		{
			return CrmStore.Current.RetrieveMultiple(query);
		}
	}

	/// <summary>
	/// Only the one metadata call the project makes: an entity's names, type code and keys.
	/// </summary>
	[WebService(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
	[WebServiceBinding(Name="MetadataServiceSoap", Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
	public class MetadataServiceStandIn : WebService
	{
		[WebMethod]
		[SoapDocumentMethod("http://schemas.microsoft.com/crm/2006/WebServices/RetrieveEntityMetadata", RequestNamespace="http://schemas.microsoft.com/crm/2006/WebServices", ResponseNamespace="http://schemas.microsoft.com/crm/2006/WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public EntityMetadata RetrieveEntityMetadata(string entityName, EntityFlags flags)
		{
			EntityInfo info = EntityInfo.Find(entityName);
			if (info == null)
				throw new SoapException("No entity named " + entityName + ".", SoapException.ClientFaultCode);

			EntityMetadata metadata = new EntityMetadata();
			metadata.Name = info.Name;
			metadata.DisplayName = info.DisplayName;
			metadata.ObjectTypeCode = info.TypeCode;
			metadata.PrimaryKey = info.PrimaryKey;
			metadata.PrimaryField = info.PrimaryField;
			return metadata;
		}
	}
}
