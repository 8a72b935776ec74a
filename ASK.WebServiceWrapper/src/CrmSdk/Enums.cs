/*
 * Declares the fixed value sets that the web service wrapper exchanges with the CRM service. Each
 * set is tagged with an XML schema namespace, so XmlSerializer maps it to the matching service
 * type. XmlSerializer writes and reads each member by its identifier text, so the spelling and
 * case of every name are part of the wire format. Incoming text with no matching member makes
 * deserialization throw. No enum sets explicit numbers, so each member's integer value is its
 * position counting from zero, and the first member is what an unassigned field of that type
 * holds.
 */
namespace ASK.WebServiceWrapper.CrmSdk {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The Namespace argument qualifies the XML type that XmlSerializer reads and writes for
    /// EntityName, so it has to agree with the namespace the service's schema uses for this type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum EntityName {
        
        /// <summary>
        /// none is declared first, so its value is 0 and it is the value of any EntityName field
        /// that was never assigned.
        /// </summary>
        none,
        
        /// <summary>
        /// Each member's integer value is its index, so account is 1 and activitymimeattachment is
        /// 2. Inserting a name shifts every later value up by one. That leaves the XML text
        /// unchanged but changes any value stored or compared as an integer.
        /// </summary>
        account,
        
        activitymimeattachment,
        
        activityparty,
        
        activitypointer,
        
        annotation,
        
        annualfiscalcalendar,
        
        appointment,
        
        /// <summary>
        /// The ask_ names keep their lowercase prefix exactly as written because the serializer
        /// emits the identifier itself. Counting from none at 0, ask_enquiry lands at 8 and
        /// ask_stage at 13.
        /// </summary>
        ask_enquiry,
        
        ask_lot,
        
        ask_parcel,
        
        ask_parcelcustomer,
        
        ask_project,
        
        ask_stage,
        
        bulkoperation,
        
        bulkoperationlog,
        
        businessunit,
        
        businessunitnewsarticle,
        
        calendar,
        
        calendarrule,
        
        campaign,
        
        campaignactivity,
        
        campaignactivityitem,
        
        campaignitem,
        
        campaignresponse,
        
        competitor,
        
        constraintbasedgroup,
        
        contact,
        
        contract,
        
        contractdetail,
        
        contracttemplate,
        
        customeraddress,
        
        customeropportunityrole,
        
        customerrelationship,
        
        discount,
        
        discounttype,
        
        displaystring,
        
        email,
        
        equipment,
        
        fax,
        
        fixedmonthlyfiscalcalendar,
        
        incident,
        
        incidentresolution,
        
        invoice,
        
        invoicedetail,
        
        kbarticle,
        
        kbarticlecomment,
        
        kbarticletemplate,
        
        lead,
        
        letter,
        
        license,
        
        list,
        
        listmember,
        
        monthlyfiscalcalendar,
        
        opportunity,
        
        opportunityclose,
        
        opportunityproduct,
        
        orderclose,
        
        organization,
        
        phonecall,
        
        plugintype,
        
        pricelevel,
        
        privilege,
        
        product,
        
        productpricelevel,
        
        quarterlyfiscalcalendar,
        
        queue,
        
        queueitem,
        
        quote,
        
        quoteclose,
        
        quotedetail,
        
        relationshiprole,
        
        relationshiprolemap,
        
        resource,
        
        resourcegroup,
        
        resourcespec,
        
        role,
        
        salesliterature,
        
        salesliteratureitem,
        
        salesorder,
        
        salesorderdetail,
        
        savedquery,
        
        semiannualfiscalcalendar,
        
        service,
        
        serviceappointment,
        
        site,
        
        subject,
        
        systemuser,
        
        task,
        
        team,
        
        template,
        
        territory,
        
        uom,
        
        uomschedule,
        
        userquery,
        
        usersettings,
        
        wfprocess,
        
        wfprocessinstance,
    }
    
    /// <summary>
    /// FaxState and the other three-member Open, Completed, Canceled enums give Open 0, Completed 1
    /// and Canceled 2. Each is still a separate type, so moving a value from one to another needs a
    /// cast even though the names and numbers agree.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum FaxState {
        
        Open,
        
        Completed,
        
        Canceled,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum IncidentResolutionState {
        
        Open,
        
        Completed,
        
        Canceled,
    }
    
    /// <summary>
    /// IncidentState uses Resolved rather than Completed for its second member, so value 1 means
    /// Resolved here but Completed in IncidentResolutionState.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum IncidentState {
        
        Active,
        
        Resolved,
        
        Canceled,
    }
    
    /// <summary>
    /// InvoiceState has four members, so Canceled is 3 here but 2 in the three-member state enums.
    /// Converting between state types by number would therefore mismatch them.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum InvoiceState {
        
        Active,
        
        Closed,
        
        Paid,
        
        Canceled,
    }
    
    /// <summary>
    /// JoinOperator, LogicalOperator and OrderType carry the Query namespace instead of
    /// WebServices, so their XML type names are qualified differently from the state enums around
    /// them.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public enum JoinOperator {
        
        Inner,
        
        LeftOuter,
        
        Natural,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum KbArticleState {
        
        Draft,
        
        Unapproved,
        
        Published,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum LeadState {
        
        Open,
        
        Qualified,
        
        Disqualified,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum LetterState {
        
        Open,
        
        Completed,
        
        Canceled,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ListState {
        
        Active,
        
        Inactive,
    }
    
    /// <summary>
    /// With no FlagsAttribute, the serializer writes exactly one token, And or Or, never a
    /// space-separated combination.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public enum LogicalOperator {
        
        And,
        
        Or,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum OpportunityCloseState {
        
        Open,
        
        Completed,
        
        Canceled,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum OpportunityState {
        
        Open,
        
        Won,
        
        Lost,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum OrderCloseState {
        
        Open,
        
        Completed,
        
        Canceled,
    }
    
    /// <summary>
    /// Ascending is 0, so a sort order left unassigned serializes as Ascending.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public enum OrderType {
        
        Ascending,
        
        Descending,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum PhoneCallState {
        
        Open,
        
        Completed,
        
        Canceled,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum PriceLevelState {
        
        Active,
        
        Inactive,
    }
    
    /// <summary>
    /// PrivilegeDepth numbers Basic 0, Local 1, Deep 2 and Global 3. Comparisons with &lt; or &gt;
    /// follow that declaration order and would change if the members were reordered.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public enum PrivilegeDepth {
        
        Basic,
        
        Local,
        
        Deep,
        
        Global,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ProductState {
        
        Active,
        
        Inactive,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public enum PropagationOwnershipOptions {
        
        Caller,
        
        ListMemberOwner,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum QuoteCloseState {
        
        Open,
        
        Completed,
        
        Canceled,
    }
    
    /// <summary>
    /// QuoteState is not alphabetical: Draft 0, Active 1, Won 2, Closed 3. The names, not these
    /// positions, are what travel in the XML.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum QuoteState {
        
        Draft,
        
        Active,
        
        Won,
        
        Closed,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum RelationshipRoleState {
        
        Active,
        
        Inactive,
    }
    
    /// <summary>
    /// RollupType starts at None, so an unassigned RollupType is None (0), with Related 1 and
    /// Extended 2.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public enum RollupType {
        
        None,
        
        Related,
        
        Extended,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public enum RouteType {
        
        Auto,
        
        User,
        
        Queue,
    }
    
    /// <summary>
    /// SalesOrderState runs from Active 0 to Invoiced 4, with Fulfilled at 3 declared before
    /// Invoiced.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum SalesOrderState {
        
        Active,
        
        Submitted,
        
        Canceled,
        
        Fulfilled,
        
        Invoiced,
    }
    
    /// <summary>
    /// SearchDirection, SubCode and TimeCode share the Scheduling namespace, the fourth schema
    /// namespace used in this file.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Scheduling")]
    public enum SearchDirection {
        
        Forward,
        
        Backward,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public enum SecurityPrincipalType {
        
        User,
        
        Team,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ServiceAppointmentState {
        
        Open,
        
        Closed,
        
        Canceled,
        
        Scheduled,
    }
    
    /// <summary>
    /// SubCode has thirteen members, from Unspecified 0 to ServiceCost 12. A received code not in
    /// this list makes deserialization fail rather than map to Unspecified.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Scheduling")]
    public enum SubCode {
        
        Unspecified,
        
        Schedulable,
        
        Committed,
        
        Uncommitted,
        
        Break,
        
        Holiday,
        
        Vacation,
        
        Appointment,
        
        ResourceStartTime,
        
        ResourceServiceRestriction,
        
        ResourceCapacity,
        
        ServiceRestriction,
        
        ServiceCost,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum SystemUserState {
        
        Active,
        
        Inactive,
    }
    
    /// <summary>
    /// All is declared first, so the default TargetFieldType is All (0), and the three ValidFor
    /// members follow as 1, 2 and 3.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum TargetFieldType {
        
        All,
        
        ValidForCreate,
        
        ValidForUpdate,
        
        ValidForRead,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum TaskState {
        
        Open,
        
        Completed,
        
        Canceled,
    }
    
    /// <summary>
    /// TimeCode numbers Available 0, Busy 1, Unavailable 2 and Filter 3, so an unassigned value
    /// reads as Available.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Scheduling")]
    public enum TimeCode {
        
        Available,
        
        Busy,
        
        Unavailable,
        
        Filter,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum UserQueryState {
        
        Active,
        
        Inactive,
    }
    
    /// <summary>
    /// WFProcessInstanceState has seven members, Initial 0 through Failure 6. Completed sits at 4
    /// here, unlike the 1 it has in the three-member activity state enums.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum WFProcessInstanceState {
        
        Initial,
        
        Active,
        
        Waiting,
        
        Paused,
        
        Completed,
        
        Aborted,
        
        Failure,
    }
    
    /// <summary>
    /// Unlike ListState and the other two-member Active/Inactive enums, WFProcessState adds
    /// Disabled as a third value, numbered 2.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum WFProcessState {
        
        Active,
        
        Inactive,
        
        Disabled,
    }
}
