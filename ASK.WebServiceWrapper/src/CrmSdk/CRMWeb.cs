/*
 * Defines XML-serializable request message classes and state, query and flag enums for a CRM web
 * service, all bound to the 2006 CRM schema namespaces, plus CrmWrapper, which hands out
 * configured CrmService and MetadataService proxies. Each request class derives from Request and
 * exposes public fields that XmlSerializer writes as child elements, except ReturnDynamicEntities,
 * which goes out as an attribute. CrmWrapper is used by first setting CRMUrl or MetaCrmUrl and
 * then calling an Authenticate overload. The overloads build on one another: a proxy is created
 * with the URL and DefaultCredentials, then its credentials may be swapped and a caller id
 * attached. Every Authenticate overload swallows any exception and returns null, so callers must
 * test the result.
 */
namespace ASK.WebServiceWrapper.CrmSdk {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class CompoundCreateRequest : Request {
        
        /// <summary>
        /// Carries the compound payload; CompoundUpdateRequest has the same single field, so in the
        /// serialized message only the request type name tells a create from an update.
        /// </summary>
        public TargetCompound Target;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class SetStateIncidentResolutionRequest : Request {
        
        /// <summary>
        /// State-change requests in this file share one shape: the record id, a state enum written
        /// as its member name, and an int status sent as a bare number.
        /// </summary>
        public System.Guid EntityId;
        
        public IncidentResolutionState IncidentResolutionState;
        
        /// <summary>
        /// Any int is accepted here; nothing in this class ties the status number to the chosen
        /// state.
        /// </summary>
        public int IncidentResolutionStatus;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class RescheduleRequest : Request {
        
        public TargetSchedule Target;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class SetStateASK_ProjectRequest : Request {
        
        public System.Guid EntityId;
        
        /// <summary>
        /// Uses the two-member ASK_ProjectState enum declared below, whose names Active and
        /// Inactive are the XML text sent.
        /// </summary>
        public ASK_ProjectState ASK_ProjectState;
        
        public int ASK_ProjectStatus;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class RetrieveSubsidiaryUsersBusinessUnitRequest : Request {
        
        public System.Guid EntityId;
        
        /// <summary>
        /// Declared as the base type ColumnSetBase, so any column set object deriving from it can
        /// be assigned here.
        /// </summary>
        public ColumnSetBase ColumnSet;
        
        /// <summary>
        /// XmlAttribute makes this an attribute of the request element instead of a child element;
        /// left unset, it goes out as false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class WhoAmIRequest : Request {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class SetStatePhoneCallRequest : Request {
        
        public System.Guid EntityId;
        
        public PhoneCallState PhoneCallState;
        
        /// <summary>
        /// Same int status convention as the other SetState requests, with PhoneCallState supplying
        /// the state name.
        /// </summary>
        public int PhoneCallStatus;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class FulfillSalesOrderRequest : Request {
        
        /// <summary>
        /// Typed as the general BusinessEntity, so the class itself does not restrict which entity
        /// object is placed here.
        /// </summary>
        public BusinessEntity OrderClose;
        
        /// <summary>
        /// Plain int status paired with the close entity above; no enum constrains it.
        /// </summary>
        public int Status;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class GenerateSalesOrderFromOpportunityRequest : Request {
        
        public System.Guid OpportunityId;
        
        public ColumnSetBase ColumnSet;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class AssignRequest : Request {
        
        public TargetOwned Target;
        
        /// <summary>
        /// Assignee is a SecurityPrincipal object rather than a Guid, unlike the plain id fields
        /// used by most requests in this file.
        /// </summary>
        public SecurityPrincipal Assignee;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class MakeAvailableToOrganizationTemplateRequest : Request {
        
        public System.Guid TemplateId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class ExecuteWFProcessRequest : Request {
        
        public System.Guid ProcessId;
        
        /// <summary>
        /// The process is named by a Guid, while the record it runs against is given as a Moniker
        /// object rather than a bare Guid.
        /// </summary>
        public Moniker EntityMoniker;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class SetStateASK_ParcelCustomerRequest : Request {
        
        public System.Guid EntityId;
        
        public ASK_ParcelCustomerState ASK_ParcelCustomerState;
        
        public int ASK_ParcelCustomerStatus;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class SetStateRelationshipRoleRequest : Request {
        
        public System.Guid EntityId;
        
        public RelationshipRoleState RelationshipRoleState;
        
        public int RelationshipRoleStatus;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class ExportXmlRequest : Request {
        
        /// <summary>
        /// XML carried as a string: XmlSerializer escapes its markup as text content, so the caller
        /// passes a complete XML string rather than nested elements.
        /// </summary>
        public string ParameterXml;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class LoseOpportunityRequest : Request {
        
        public BusinessEntity OpportunityClose;
        
        public int Status;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class RemoveBinaryDataActivityMimeAttachmentRequest : Request {
        
        public System.Guid ActivityMimeAttachmentId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class SearchRequest : Request {
        
        /// <summary>
        /// The search criteria travel inside one AppointmentRequest object instead of as separate
        /// fields of this class.
        /// </summary>
        public AppointmentRequest AppointmentRequest;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class SetStateLeadRequest : Request {
        
        public System.Guid EntityId;
        
        public LeadState LeadState;
        
        public int LeadStatus;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class ConvertSalesOrderToInvoiceRequest : Request {
        
        public System.Guid SalesOrderId;
        
        public ColumnSetBase ColumnSet;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class UploadFromBase64DataActivityMimeAttachmentRequest : Request {
        
        public System.Guid ActivityMimeAttachmentId;
        
        /// <summary>
        /// Must already be base64 text; the field is a plain string and nothing here encodes or
        /// checks it, so raw bytes have to be converted first, for example with
        /// Convert.ToBase64String.
        /// </summary>
        public string Base64Data;
        
        public string FileName;
        
        /// <summary>
        /// MIME type and file name are free strings with no format check in this class.
        /// </summary>
        public string MimeType;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class RemoveItemCampaignActivityRequest : Request {
        
        public System.Guid CampaignActivityId;
        
        public System.Guid ItemId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class RetrieveByGroupResourceRequest : Request {
        
        public System.Guid ResourceGroupId;
        
        /// <summary>
        /// Typed as QueryBase so a derived query object can be supplied; RetrieveMultipleRequest
        /// and RetrieveParentGroupsResourceGroupRequest use the same pairing of query and
        /// ReturnDynamicEntities.
        /// </summary>
        public QueryBase Query;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class CompoundUpdateRequest : Request {
        
        /// <summary>
        /// Same single TargetCompound field as CompoundCreateRequest; only the class name differs.
        /// </summary>
        public TargetCompound Target;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class ExportAllXmlRequest : Request {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class RetrieveMultipleRequest : Request {
        
        public QueryBase Query;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class AddProductToKitRequest : Request {
        
        /// <summary>
        /// Two Guids of the same type, so swapping KitId and ProductId still serializes without
        /// complaint.
        /// </summary>
        public System.Guid KitId;
        
        public System.Guid ProductId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class WinQuoteRequest : Request {
        
        /// <summary>
        /// WinQuoteRequest and CloseQuoteRequest have the same two fields, a QuoteClose entity and
        /// an int status.
        /// </summary>
        public BusinessEntity QuoteClose;
        
        public int Status;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class HandleRequest : Request {
        
        /// <summary>
        /// RouteRequest below repeats this target and source queue pair and adds RouteType and
        /// EndpointId.
        /// </summary>
        public TargetQueued Target;
        
        public System.Guid SourceQueueId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class RemoveSubstituteProductRequest : Request {
        
        public System.Guid ProductId;
        
        public System.Guid SubstituteId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class UnlockSalesOrderPricingRequest : Request {
        
        public System.Guid SalesOrderId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class SetRelatedRequest : Request {
        
        public TargetRelated Target;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class ValidateSavedQueryRequest : Request {
        
        /// <summary>
        /// Query text is sent as an escaped string, like ParameterXml, not as embedded XML
        /// elements.
        /// </summary>
        public string FetchXml;
        
        /// <summary>
        /// An int code rather than an enum, so any value serializes.
        /// </summary>
        public int QueryType;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class RollupRequest : Request {
        
        public TargetRollup Target;
        
        /// <summary>
        /// RollupType is an enum, so it is written as its member name rather than a number.
        /// </summary>
        public RollupType RollupType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class CreateUoMScheduleRequest : Request {
        
        /// <summary>
        /// Pairs a plain name string for the base unit with a general BusinessEntity for the
        /// schedule itself.
        /// </summary>
        public string BaseUoMName;
        
        public BusinessEntity UoMSchedule;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class AddMembersTeamRequest : Request {
        
        public System.Guid TeamId;
        
        /// <summary>
        /// An array, so several members go in one request; XmlSerializer writes a MemberIds element
        /// holding one child element per Guid.
        /// </summary>
        public System.Guid[] MemberIds;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class SetStateAccountRequest : Request {
        
        public System.Guid EntityId;
        
        public AccountState AccountState;
        
        public int AccountStatus;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class InstantiateTemplateRequest : Request {
        
        /// <summary>
        /// ObjectType is a string while ObjectId is a Guid, so the pair names a record by type name
        /// and id; Subject is a plain string sent alongside.
        /// </summary>
        public System.Guid TemplateId;
        
        public string ObjectType;
        
        public System.Guid ObjectId;
        
        public string Subject;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class SetParentBusinessUnitRequest : Request {
        
        public System.Guid BusinessUnitId;
        
        public System.Guid ParentId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class UploadFromBase64DataAnnotationRequest : Request {
        
        /// <summary>
        /// Same four fields as UploadFromBase64DataActivityMimeAttachmentRequest, keyed by an
        /// annotation id instead, with the same base64 rule for Base64Data.
        /// </summary>
        public System.Guid AnnotationId;
        
        public string Base64Data;
        
        public string FileName;
        
        public string MimeType;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class WinOpportunityRequest : Request {
        
        public BusinessEntity OpportunityClose;
        
        public int Status;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class PublishXmlRequest : Request {
        
        /// <summary>
        /// Same string-wrapped XML convention as ExportXmlRequest.
        /// </summary>
        public string ParameterXml;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class SetStateASK_StageRequest : Request {
        
        public System.Guid EntityId;
        
        public ASK_StageState ASK_StageState;
        
        public int ASK_StageStatus;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class ConvertQuoteToSalesOrderRequest : Request {
        
        public System.Guid QuoteId;
        
        public ColumnSetBase ColumnSet;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class SetStateTaskRequest : Request {
        
        public System.Guid EntityId;
        
        public TaskState TaskState;
        
        public int TaskStatus;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class RetrieveParentGroupsResourceGroupRequest : Request {
        
        public System.Guid ResourceGroupId;
        
        public QueryBase Query;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class CloseQuoteRequest : Request {
        
        public BusinessEntity QuoteClose;
        
        public int Status;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class UnlockInvoicePricingRequest : Request {
        
        public System.Guid InvoiceId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class ReplacePrivilegesRoleRequest : Request {
        
        public System.Guid RoleId;
        
        /// <summary>
        /// An array of RolePrivilege objects, written as repeated child elements inside a
        /// Privileges element.
        /// </summary>
        public RolePrivilege[] Privileges;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class DetachFromQueueEmailRequest : Request {
        
        public System.Guid EmailId;
        
        public System.Guid QueueId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public partial class RouteRequest : Request {
        
        public TargetQueued Target;
        
        public System.Guid SourceQueueId;
        
        /// <summary>
        /// RouteType is an enum written by name.
        /// </summary>
        public RouteType RouteType;
        
        /// <summary>
        /// EndpointId is a Guid, so it cannot be null and an unset value still goes out with its
        /// default.
        /// </summary>
        public System.Guid EndpointId;
    }
    
    /// <summary>
    /// Custom-entity state enums follow: each has Active and Inactive, so as ints Active is 0 and
    /// Inactive is 1, while XmlSerializer writes the names.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ASK_EnquiryState {
        
        Active,
        
        Inactive,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ASK_LOTState {
        
        Active,
        
        Inactive,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ASK_ParcelCustomerState {
        
        Active,
        
        Inactive,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ASK_ParcelState {
        
        Active,
        
        Inactive,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ASK_ProjectState {
        
        Active,
        
        Inactive,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ASK_StageState {
        
        Active,
        
        Inactive,
    }
    
    /// <summary>
    /// Flags enum in the CoreTypes namespace: each right is a distinct power of two so rights
    /// combine with bitwise OR, for example ReadAccess | WriteAccess | AppendAccess is 1 + 2 + 4 =
    /// 7, and XmlSerializer writes a combined value as the member names separated by spaces.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    [System.FlagsAttribute()]
    public enum AccessRights {
        
        /// <summary>
        /// Each later right doubles the previous one, ending at AssignAccess = 128, so all eight
        /// together sum to 255.
        /// </summary>
        ReadAccess = 1,
        
        WriteAccess = 2,
        
        AppendAccess = 4,
        
        AppendToAccess = 8,
        
        CreateAccess = 16,
        
        DeleteAccess = 32,
        
        ShareAccess = 64,
        
        AssignAccess = 128,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum AccountState {
        
        Active,
        
        Inactive,
    }
    
    /// <summary>
    /// Four-member activity state: as ints Open is 0, Completed 1, Canceled 2 and Scheduled 3;
    /// AppointmentState below repeats the same list.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ActivityPointerState {
        
        Open,
        
        Completed,
        
        Canceled,
        
        Scheduled,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum AppointmentState {
        
        Open,
        
        Completed,
        
        Canceled,
        
        Scheduled,
    }
    
    /// <summary>
    /// Three-member state where Closed, not Completed, is the finished value; CampaignActivityState
    /// and CampaignResponseState share this list.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum BulkOperationState {
        
        Open,
        
        Closed,
        
        Canceled,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum BusinessUnitState {
        
        Active,
        
        Inactive,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum CampaignActivityState {
        
        Open,
        
        Closed,
        
        Canceled,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum CampaignResponseState {
        
        Open,
        
        Closed,
        
        Canceled,
    }
    
    /// <summary>
    /// A single member, so Active is 0 and the only value this enum names.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum CampaignState {
        
        Active,
    }
    
    /// <summary>
    /// Query operators in the Query schema namespace, serialized by member name; the underlying
    /// ints follow declaration order, so Equal is 0, NotEqual 1 and NotEqualBusinessId 44, and
    /// inserting a member would shift every later number for code that casts ints.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public enum ConditionOperator {
        
        Equal,
        
        NotEqual,
        
        GreaterThan,
        
        LessThan,
        
        GreaterEqual,
        
        LessEqual,
        
        Like,
        
        NotLike,
        
        In,
        
        NotIn,
        
        Between,
        
        NotBetween,
        
        Null,
        
        NotNull,
        
        Yesterday,
        
        Today,
        
        Tomorrow,
        
        Last7Days,
        
        Next7Days,
        
        LastWeek,
        
        ThisWeek,
        
        NextWeek,
        
        LastMonth,
        
        ThisMonth,
        
        NextMonth,
        
        On,
        
        OnOrBefore,
        
        OnOrAfter,
        
        LastYear,
        
        ThisYear,
        
        NextYear,
        
        LastXHours,
        
        NextXHours,
        
        LastXDays,
        
        NextXDays,
        
        LastXWeeks,
        
        NextXWeeks,
        
        LastXMonths,
        
        NextXMonths,
        
        LastXYears,
        
        NextXYears,
        
        EqualUserId,
        
        NotEqualUserId,
        
        EqualBusinessId,
        
        NotEqualBusinessId,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ContactState {
        
        Active,
        
        Inactive,
    }
    
    /// <summary>
    /// Contract detail states use their own vocabulary, numbered Existing 0 through Expired 3.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ContractDetailState {
        
        Existing,
        
        Renewed,
        
        Canceled,
        
        Expired,
    }
    
    /// <summary>
    /// Six contract states numbered Draft 0 through Expired 5; one member needs a separate XML
    /// name, handled below.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ContractState {
        
        Draft,
        
        Invoiced,
        
        Active,
        
        /// <summary>
        /// The XML text is "On Hold" with a space, which a C# identifier cannot hold, so
        /// XmlEnumAttribute maps OnHold to it in both directions.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("On Hold")]
        OnHold,
        
        Canceled,
        
        Expired,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum DiscountTypeState {
        
        Active,
        
        Inactive,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum EmailState {
        
        Open,
        
        Completed,
        
        Canceled,
    }
}

namespace ASK.WebServiceWrapper
{
    /// <summary>
    /// Builds web service proxies from the stored URLs; each Authenticate call creates a fresh
    /// proxy and returns it to the caller.
    /// </summary>
    public class CrmWrapper
    {
        /// <summary>
        /// Public fields a caller can use to keep proxies; the Authenticate methods return proxies
        /// without assigning these.
        /// </summary>
        public CrmSdk.CrmService crmService;
        public CrmMetadata.MetadataService metaService;
        public ClientService.BeyondClientService clientService;

        private string sCrmUrl = string.Empty;
        /// <summary>
        /// Endpoint for CrmService proxies; copied into each proxy when it is built, so changing it
        /// later does not retarget proxies already returned.
        /// </summary>
        public string CRMUrl
        {
            get { return sCrmUrl; }
            set { sCrmUrl = value; }
        }

        private string sMetaCrmUrl = string.Empty;
        /// <summary>
        /// Separate endpoint for MetadataService proxies; AuthenticateMetadataCRM reads this, not
        /// CRMUrl, so both must be set when both kinds of proxy are needed.
        /// </summary>
        public string MetaCrmUrl
        {
            get { return sMetaCrmUrl; }
            set { sMetaCrmUrl = value; }
        }

        private string sWsUrl = string.Empty;
        public string WSUrl
        {
            get { return sWsUrl; }
            set { sWsUrl = value; }
        }

        /// <summary> 
        ///		Authenticate A User In CRM.
        ///		Will Use DefaultCredentials.
        /// </summary>
        public CrmSdk.CrmService AuthenticateCRM()
        {
            // The bare catch turns any exception from building or configuring the proxy into a
            // null return, so no exception reaches the caller and the result must be checked for
            // null.
            try
            {
                CrmSdk.CrmService service = new CrmSdk.CrmService();
                //auth through WebServer
                service.Url = CRMUrl;
                // DefaultCredentials are those of the security context the code runs under; the
                // credential overloads overwrite this value after the proxy is built.
                service.Credentials = System.Net.CredentialCache.DefaultCredentials;
                return service;
            }
            catch
            {
                return null;
            }
        }

        public CrmMetadata.MetadataService AuthenticateMetadataCRM()
        {
            try
            {
                // Same steps as the CrmService path, but the address comes from MetaCrmUrl.
                CrmMetadata.MetadataService metaService = new CrmMetadata.MetadataService();
                metaService.Url = MetaCrmUrl;
                metaService.Credentials = System.Net.CredentialCache.DefaultCredentials;
                return metaService;
            }
            catch
            {
                return null;
            }
        }

        /// <summary> 
        ///		Authenticate A User In CRM.
        ///		Allows You To Add A Caller Id That Will Tie The User To A Specific Record.
        /// </summary> 
        /// <param name="CallerId">Guid Usually Found In a SystemUsers table.</param>
        public CrmSdk.CrmService AuthenticateCRM(System.Guid CallerId)
        {
            try
            {
                // Reuses the parameterless overload, then adds the caller id; if that overload
                // returned null, the member access below throws NullReferenceException, which the
                // catch turns back into null.
                CrmSdk.CrmService service = AuthenticateCRM();
                // A new CallerId object is assigned before its Guid is set, replacing any object
                // the proxy held.
                service.CallerIdValue = new CrmSdk.CallerId();
                service.CallerIdValue.CallerGuid = CallerId;
                return service;
            }
            catch
            {
                return null;
            }

        }

        /// <summary> 
        ///		Authenticate A User In CRM.
        ///		Uses ICredentials.
        /// </summary> 
        /// <param name="credentials">An object of Type System.Net.ICredentials</param>
        public CrmSdk.CrmService AuthenticateCRM(System.Net.ICredentials credentials)
        {
            
            try
            {
                // Starts from the DefaultCredentials proxy and then overwrites its credentials, so
                // CRMUrl still supplies the address.
                CrmSdk.CrmService service = AuthenticateCRM();
                service.Credentials = credentials;
                return service;
            }
            catch
            {
                return null;
            }
        }

        /// <summary> 
        ///		Authenticate A User In CRM.
        ///		Uses ICredentials.
        /// </summary> 
        /// <param name="credentials">An object of Type System.Net.ICredentials</param>
        public CrmMetadata.MetadataService AuthenticateMetadataCRM(System.Net.ICredentials credentials)
        {
            try
            {
                // Starts from the DefaultCredentials metadata proxy and overwrites its
                // credentials, keeping MetaCrmUrl as the address.
                CrmMetadata.MetadataService service = AuthenticateMetadataCRM();
                service.Credentials = credentials;
                return service;
            }
            catch
            {
                return null;
            }
        }

        /// <summary> 
        ///		Authenticate A User In CRM.
        ///		Uses network username, password and domain.
        /// </summary> 
        ///<param name="username">Username to be used for the authentication.</param>
        ///<param name="password">Password to be used for the authentication.</param>
        ///<param name="domain">Domain of username.</param>
        public CrmSdk.CrmService AuthenticateCRM(string username, string password, string domain)
        {
            try
            {
                // NetworkCredential only stores the three strings; no logon happens here, so wrong
                // credentials surface only when the proxy makes its first call.
                System.Net.NetworkCredential netCredentials = new System.Net.NetworkCredential(username, password, domain);
                // The delegated overload already returns null instead of throwing, so this catch
                // in practice covers only the constructor above.
                return AuthenticateCRM(netCredentials);
            }
            catch
            {
                return null;
            }
        }
        
        /// <summary> 
        ///		Authenticate A User In CRM.
        ///		Uses network username, password and domain.
        /// </summary> 
        ///<param name="username">Username to be used for the authentication.</param>
        ///<param name="password">Password to be used for the authentication.</param>
        ///<param name="domain">Domain of username.</param>
        public CrmMetadata.MetadataService AuthenticateMetadataCRM(string username, string password, string domain)
        {
            try
            {
                System.Net.NetworkCredential netCredentials = new System.Net.NetworkCredential(username, password, domain);
                // Delegates to the ICredentials metadata overload, which already maps failures to
                // null.
                return AuthenticateMetadataCRM(netCredentials);
            }
            catch
            {
                return null;
            }
        }

        /// <summary> 
        ///		Authenticate A User In CRM.
        ///		Uses ICredentials.
        ///		Allows You To Add A Caller Id That Will Tie The User To A Specific Record.
        /// </summary> 
        ///<param name="credentials">An object of Type System.Net.ICredentials</param>
        ///<param name="CallerId">Guid Usually Found In a SystemUsers table.</param>
        public CrmSdk.CrmService AuthenticateCRM(System.Net.ICredentials credentials, System.Guid CallerId)
        {
            try
            {
                // Combines the ICredentials overload with the caller id steps; a null from it
                // makes the next line throw, which the catch maps to null.
                CrmSdk.CrmService service = AuthenticateCRM(credentials);
                service.CallerIdValue = new CrmSdk.CallerId();
                service.CallerIdValue.CallerGuid = CallerId;
                return service;
            }
            catch
            {
                return null;
            }
        }

        /// <summary> 
        ///		Authenticate A User In CRM.
        ///		Uses network username, password and domain.
        ///		Allows You To Add A Caller Id That Will Tie The User To A Specific Record.
        /// </summary> 
        ///<param name="username">Username to be used for the authentication.</param>
        ///<param name="password">Password to be used for the authentication.</param>
        ///<param name="domain">Domain of username.</param>
        ///<param name="CallerId">Guid Usually Found In a SystemUsers Table.</param>
        public CrmSdk.CrmService AuthenticateCRM(string username, string password, string domain, System.Guid CallerId)
        {
            try
            {
                // Builds the credential and caller id inline rather than calling the
                // credentials-and-CallerId overload; the resulting proxy is set up the same way.
                System.Net.NetworkCredential netCredentials = new System.Net.NetworkCredential(username, password, domain);
                CrmSdk.CrmService service = AuthenticateCRM(netCredentials);
                service.CallerIdValue = new CrmSdk.CallerId();
                service.CallerIdValue.CallerGuid = CallerId;
                return service;
            }
            catch
            {
                return null;
            }
        }
   }
}
namespace ASK.WebServiceWrapper.CrmMetadata {
    /// <summary>
    /// Metadata enums use the 2006 Metadata schema namespace; plain enums like this one number
    /// members from 0, so None is 0 and ReadOnly is 4.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    public enum AttributeRequiredLevel {
        
        None,
        
        SystemRequired,
        
        Required,
        
        Recommended,
        
        ReadOnly,
    }
    
    /// <summary>
    /// Twenty attribute kinds written by name; as ints Boolean is 0 and CalendarRules is 19.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    public enum AttributeType {
        
        Boolean,
        
        Customer,
        
        DateTime,
        
        Decimal,
        
        Float,
        
        Integer,
        
        Internal,
        
        Lookup,
        
        Memo,
        
        Money,
        
        Owner,
        
        PartyList,
        
        Picklist,
        
        PrimaryKey,
        
        State,
        
        Status,
        
        String,
        
        UniqueIdentifier,
        
        Virtual,
        
        CalendarRules,
    }
    
    /// <summary>
    /// Flags enum of separate bits: an attribute valid for both form and grid carries ValidForForm
    /// | ValidForGrid = 16 + 32 = 48, which XmlSerializer writes as the two names separated by a
    /// space.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    [System.FlagsAttribute()]
    public enum DisplayMasks {
        
        None = 1,
        
        PrimaryName = 2,
        
        ObjectTypeCode = 4,
        
        ValidForAdvancedFind = 8,
        
        ValidForForm = 16,
        
        ValidForGrid = 32,
        
        RequiredForForm = 64,
        
        RequiredForGrid = 128,
    }
    
    /// <summary>
    /// Ownership bits combine the same way, for example UserOwned | BusinessOwned = 2 + 4 = 6.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    [System.FlagsAttribute()]
    public enum OwnershipTypes {
        
        UnOwned = 1,
        
        UserOwned = 2,
        
        BusinessOwned = 4,
        
        OrgOwned = 8,
    }
    
    /// <summary>
    /// Not a flags enum: each value names one privilege, numbered 0 for None through 8 for
    /// AppendTo.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    public enum PrivilegeType {
        
        None,
        
        Create,
        
        Read,
        
        Write,
        
        Delete,
        
        Assign,
        
        Share,
        
        Append,
        
        AppendTo,
    }
    
    /// <summary>
    /// Sits in the CrmMetadata C# namespace but maps to the WebServices XML namespace; its bits
    /// combine, for example IncludeAttributes | IncludeRelationships = 2 + 4 = 6.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    [System.FlagsAttribute()]
    public enum EntityFlags {
        
        EntityOnly = 1,
        
        IncludeAttributes = 2,
        
        IncludeRelationships = 4,
        
        IncludePrivileges = 8,
        
        All = 16,
    }
    
    /// <summary>
    /// Same five values as EntityFlags under a separate type, so a value of one is not usable as
    /// the other without a cast.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    [System.FlagsAttribute()]
    public enum MetadataFlags {
        
        EntitiesOnly = 1,
        
        IncludeAttributes = 2,
        
        IncludeRelationships = 4,
        
        IncludePrivileges = 8,
        
        All = 16,
    }
}
