/*
 * Declares the XML-serializable request targets for the CRM 2006 web service, in the namespace
 * every type here shares. Each class wraps one record, or one record id, in an element that
 * XmlSerializer can write into or read out of a SOAP body. The Create variants derive from
 * TargetCreate and carry a full entity object. The Merge, Rollup and Owned variants derive from
 * three abstract bases, each of which lists its subclasses with XmlInclude. A caller sets a
 * base-typed property to one concrete subclass, and the serializer records which subclass it was
 * through xsi:type. No class here has methods or logic, so a change to a field's name, type or
 * order changes the XML itself.
 */
namespace ASK.WebServiceWrapper.CrmSdk {
    #pragma warning disable 1591
    /// <summary>
    /// Every type in this file uses the same XmlType namespace. The xsi:type names written for
    /// these subclasses then resolve in the namespace the service's messages use. A type left
    /// without it would be written under the default namespace instead.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetCreateService : TargetCreate {
        /// <summary>
        /// The field name becomes the child element name, so this serializes as a Service element
        /// holding the service object. A null reference here is left out of the output rather than
        /// written as an empty element.
        /// </summary>
        public service Service;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetCreateASK_ParcelCustomer : TargetCreate {
        /// <summary>
        /// The element is named ASK_ParcelCustomer, exactly as the field is spelled, while its
        /// content is shaped by the ask_parcelcustomer type. Renaming the field renames the element
        /// the service receives.
        /// </summary>
        public ask_parcelcustomer ASK_ParcelCustomer;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetCreateContact : TargetCreate {
        /// <summary>
        /// Only this one public field is serialized for the wrapper, so the wrapper adds nothing to
        /// the XML beyond the element named after it.
        /// </summary>
        public contact Contact;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetCreateQuoteDetail : TargetCreate {
        /// <summary>
        /// The payload is a quotedetail object written as a QuoteDetail element. Leaving it null
        /// yields a target with no entity content.
        /// </summary>
        public quotedetail QuoteDetail;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetCreateCalendar : TargetCreate {
        public calendar Calendar;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetCreateAnnotation : TargetCreate {
        /// <summary>
        /// Same shape as the other create targets: one public field, one element, with the concrete
        /// wrapper type naming which kind of entity is being created.
        /// </summary>
        public annotation Annotation;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetCreateQuoteClose : TargetCreate {
        public quoteclose QuoteClose;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetCreateOpportunityProduct : TargetCreate {
        /// <summary>
        /// The OpportunityProduct element carries an opportunityproduct object. A create wrapper
        /// gets no data beyond this field.
        /// </summary>
        public opportunityproduct OpportunityProduct;
    }
    
    /// <summary>
    /// Abstract base for merge targets, never instantiated itself. Each XmlInclude below registers
    /// one subclass, so XmlSerializer can write, for example, a TargetMergeLead into a
    /// TargetMerge-typed slot with xsi:type="TargetMergeLead" and rebuild the same subclass when
    /// reading. A subclass missing from this list makes the serializer throw
    /// InvalidOperationException, because the type was not expected. The order of the attributes
    /// does not matter.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetMergeAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetMergeLead))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetMergeDynamic))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetMergeContact))]
    public abstract class TargetMerge {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetMergeLead : TargetMerge {
        /// <summary>
        /// Guid is a value type, so XmlSerializer always writes this element. An id that was never
        /// assigned still goes out, holding Guid's default value, so callers must set it before
        /// sending.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetMergeDynamic : TargetMerge {
        /// <summary>
        /// The dynamic merge target names the entity kind in data rather than by subclass. A null
        /// EntityName drops that element, leaving only the id.
        /// </summary>
        public string EntityName;
        /// <summary>
        /// Declared after EntityName, so in the XML the EntityName element comes before EntityId.
        /// Swapping the fields swaps the element order.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetMergeContact : TargetMerge {
        /// <summary>
        /// The typed merge variants carry only the id. The subclass, written as xsi:type, is what
        /// tells the receiver which entity kind the id belongs to.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetMergeAccount : TargetMerge {
        /// <summary>
        /// Same single-id layout as the Lead and Contact merge targets.
        /// </summary>
        public System.Guid EntityId;
    }
    
    // Abstract base for rollup targets. Every rollup subclass declared below appears in this
    // XmlInclude list, which lets XmlSerializer accept any of them where a TargetRollup is
    // declared. A new rollup subclass must be added here too, or serializing it fails with the
    // serializer's "type was not expected" error.
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupContractByContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupOpportunityByAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupSalesOrderByContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupIncidentByContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupIncidentByAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupQuoteByContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupInvoiceByAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupOpportunityByContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupAnnotationByAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupSalesOrderByAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupActivityPointerByContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupContractByAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupQuoteByAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupActivityPointerByOpportunity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupDynamic))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupAnnotationByContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupAnnotationByOpportunity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupActivityPointerByAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupInvoiceByContact))]
    public abstract class TargetRollup {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupInvoiceByContact : TargetRollup {
        /// <summary>
        /// Each rollup target pairs a parent record id with a query. Here the id is a contact, and
        /// the class name gives the kind of related record.
        /// </summary>
        public System.Guid ContactId;
        /// <summary>
        /// The QueryBase is written after the id element, following field order. As a reference
        /// field, a null Query is left out of the XML entirely, while ContactId, a value type, is
        /// always present.
        /// </summary>
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupSalesOrderByContact : TargetRollup {
        public System.Guid ContactId;
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupIncidentByContact : TargetRollup {
        public System.Guid ContactId;
        /// <summary>
        /// Identical in layout to the other by-contact rollups. Only the subclass name, sent as
        /// xsi:type, tells them apart on the wire.
        /// </summary>
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupIncidentByAccount : TargetRollup {
        /// <summary>
        /// The by-account rollups use an AccountId element in place of ContactId, so the element
        /// name changes with the kind of parent record.
        /// </summary>
        public System.Guid AccountId;
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupQuoteByContact : TargetRollup {
        public System.Guid ContactId;
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupInvoiceByAccount : TargetRollup {
        public System.Guid AccountId;
        /// <summary>
        /// As with every rollup here, the query element comes after the id element because of
        /// declaration order.
        /// </summary>
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupOpportunityByContact : TargetRollup {
        public System.Guid ContactId;
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupAnnotationByAccount : TargetRollup {
        public System.Guid AccountId;
        /// <summary>
        /// Annotation rollups by account share the AccountId-plus-Query layout with the other
        /// account variants.
        /// </summary>
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupSalesOrderByAccount : TargetRollup {
        public System.Guid AccountId;
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupActivityPointerByContact : TargetRollup {
        public System.Guid ContactId;
        /// <summary>
        /// Activity pointer rollup keyed by a contact, with the same two-field layout as the rest.
        /// </summary>
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupContractByAccount : TargetRollup {
        public System.Guid AccountId;
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupQuoteByAccount : TargetRollup {
        public System.Guid AccountId;
        /// <summary>
        /// Quote rollup keyed by an account. The id again comes before the query.
        /// </summary>
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupContractByContact : TargetRollup {
        public System.Guid ContactId;
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupActivityPointerByOpportunity : TargetRollup {
        /// <summary>
        /// The by-opportunity rollups are the only ones whose parent id element is named
        /// OpportunityId.
        /// </summary>
        public System.Guid OpportunityId;
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupDynamic : TargetRollup {
        /// <summary>
        /// The dynamic rollup is the only rollup with three fields. The entity kind travels as a
        /// string, not through the subclass, and the elements are written in the order EntityName,
        /// EntityId, Query.
        /// </summary>
        public string EntityName;
        public System.Guid EntityId;
        /// <summary>
        /// A null Query is omitted here as well, so a dynamic rollup can be sent with just a name
        /// and an id.
        /// </summary>
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupAnnotationByContact : TargetRollup {
        public System.Guid ContactId;
        /// <summary>
        /// Annotation rollup keyed by a contact, matching the other by-contact layouts.
        /// </summary>
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupAnnotationByOpportunity : TargetRollup {
        public System.Guid OpportunityId;
        /// <summary>
        /// Same OpportunityId-plus-Query pair as the activity pointer rollup by opportunity.
        /// </summary>
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupActivityPointerByAccount : TargetRollup {
        public System.Guid AccountId;
        /// <summary>
        /// Activity pointer rollup keyed by an account.
        /// </summary>
        public QueryBase Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRollupOpportunityByAccount : TargetRollup {
        public System.Guid AccountId;
        /// <summary>
        /// Opportunity rollup keyed by an account. It is the last rollup subclass and is included
        /// on the base like the others.
        /// </summary>
        public QueryBase Query;
    }
    
    // Abstract base for owned-record targets. Each TargetOwned subclass below appears once in this
    // XmlInclude list, so a TargetOwned-typed member can hold any of them and round-trip through
    // XmlSerializer with its concrete type preserved. Adding an owned entity kind means declaring
    // its subclass and listing it here. The order of the list has no effect.
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedServiceAppointment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedSalesOrder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedFax))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedOrderClose))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedAnnotation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedOpportunityClose))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedPhoneCall))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedCampaignActivity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedCustomerOpportunityRole))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedInvoice))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedASK_Enquiry))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedASK_LOT))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedCampaign))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedQuoteClose))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedDynamic))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedContract))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedTask))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedLead))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedASK_Project))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedOpportunity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedAppointment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedQuote))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedCustomerRelationship))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedTemplate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedEmail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedIncident))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedUserQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedASK_ParcelCustomer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedASK_Stage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedCampaignResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedASK_Parcel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedLetter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedIncidentResolution))]
    public abstract class TargetOwned {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedSalesOrder : TargetOwned {
        /// <summary>
        /// Every typed owned target holds only this id. The subclass name identifies which kind of
        /// record the id refers to.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedIncidentResolution : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedFax : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedOrderClose : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedAnnotation : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedOpportunityClose : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedPhoneCall : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedCampaignActivity : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedCustomerOpportunityRole : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedInvoice : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedContact : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedAccount : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedASK_Enquiry : TargetOwned {
        /// <summary>
        /// The ASK_ prefixed owned targets follow the same single-id pattern as the stock entity
        /// ones.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedASK_LOT : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedCampaign : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedQuoteClose : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedServiceAppointment : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedDynamic : TargetOwned {
        /// <summary>
        /// The only owned target with a string field. EntityName is written before EntityId, and a
        /// null name is simply left out.
        /// </summary>
        public string EntityName;
        /// <summary>
        /// Always serialized, since Guid is a value type, just like the id in the typed variants.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedContract : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedTask : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedLead : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedASK_Project : TargetOwned {
        /// <summary>
        /// Another single-id owned target. Its subclass is listed in the base's XmlInclude set.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedOpportunity : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedAppointment : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedQuote : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedCustomerRelationship : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedTemplate : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedEmail : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedIncident : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedUserQuery : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedASK_ParcelCustomer : TargetOwned {
        /// <summary>
        /// Owned target for the ASK_ParcelCustomer kind. It is separate from the create wrapper of
        /// the same name, which carries a full object rather than an id.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedASK_Stage : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedCampaignResponse : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedList : TargetOwned {
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedASK_Parcel : TargetOwned {
        /// <summary>
        /// Owned target for ASK_Parcel, holding only the record id.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetOwnedLetter : TargetOwned {
        /// <summary>
        /// The last owned subclass. Like the rest, it serializes as a single EntityId element
        /// tagged with its own xsi:type.
        /// </summary>
        public System.Guid EntityId;
    }
    #pragma warning restore 1591
}
