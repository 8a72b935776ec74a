/*
 * Defines a SOAP client for a metadata service, together with the data classes XmlSerializer fills
 * from its responses. MetadataService methods put their arguments into an array in order, send
 * them through the inherited Invoke or BeginInvoke, and cast the first result to Metadata,
 * EntityMetadata, AttributeMetadata or string. A Metadata result holds EntityMetadata entries, and
 * each entry holds arrays of attributes, relationships and privileges. Attribute entries may
 * arrive as subclasses carrying type-specific detail such as options, maximum length or numeric
 * bounds. The XmlInclude attributes let the serializer map xsi:type values in a response onto
 * those subclasses, so a new subclass needs a matching XmlInclude on its base.
 */
namespace ASK.WebServiceWrapper.CrmMetadata {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Registers the two array types with the serializer for this client, so values of those array
    /// types can be read or written where the schema declares a more general type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MetadataServiceSoap", Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AttributeMetadata[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EntityMetadata[]))]
    public class MetadataService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Sets a fixed default endpoint, including host and port. Assign Url before calling if the
        /// service lives elsewhere.
        /// </summary>
        public MetadataService() {
            this.Url = "http://192.168.11.102:5555/mscrmservices/2006/metadataservice.asmx";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/crm/2006/WebServices/RetrieveMetadata", RequestNamespace="http://schemas.microsoft.com/crm/2006/WebServices", ResponseNamespace="http://schemas.microsoft.com/crm/2006/WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Metadata RetrieveMetadata(MetadataFlags flags) {
            // The whole response is deserialized into one Metadata graph before the cast. The call
            // returns only after every entity and attribute in it has been read.
            object[] results = this.Invoke("RetrieveMetadata", new object[] {
                        flags});
            return ((Metadata)(results[0]));
        }
        
        public System.IAsyncResult BeginRetrieveMetadata(MetadataFlags flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveMetadata", new object[] {
                        flags}, callback, asyncState);
        }
        
        public Metadata EndRetrieveMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Metadata)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/crm/2006/WebServices/RetrieveEntityMetadata", RequestNamespace="http://schemas.microsoft.com/crm/2006/WebServices", ResponseNamespace="http://schemas.microsoft.com/crm/2006/WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EntityMetadata RetrieveEntityMetadata(string entityName, EntityFlags flags) {
            // entityName goes in before flags, matching the parameter order that Invoke maps by
            // position.
            object[] results = this.Invoke("RetrieveEntityMetadata", new object[] {
                        entityName,
                        flags});
            // The result carries the entity's attribute, relationship and privilege arrays,
            // populated as far as flags asked for.
            return ((EntityMetadata)(results[0]));
        }
        
        public System.IAsyncResult BeginRetrieveEntityMetadata(string entityName, EntityFlags flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveEntityMetadata", new object[] {
                        entityName,
                        flags}, callback, asyncState);
        }
        
        public EntityMetadata EndRetrieveEntityMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EntityMetadata)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/crm/2006/WebServices/RetrieveAttributeMetadata", RequestNamespace="http://schemas.microsoft.com/crm/2006/WebServices", ResponseNamespace="http://schemas.microsoft.com/crm/2006/WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AttributeMetadata RetrieveAttributeMetadata(string entityName, string attributeName) {
            // The declared result is AttributeMetadata, but the object may be one of the included
            // subclasses. Test its runtime type before reading options, length or bounds.
            object[] results = this.Invoke("RetrieveAttributeMetadata", new object[] {
                        entityName,
                        attributeName});
            return ((AttributeMetadata)(results[0]));
        }
        
        public System.IAsyncResult BeginRetrieveAttributeMetadata(string entityName, string attributeName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveAttributeMetadata", new object[] {
                        entityName,
                        attributeName}, callback, asyncState);
        }
        
        public AttributeMetadata EndRetrieveAttributeMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AttributeMetadata)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/crm/2006/WebServices/GetTimestamp", RequestNamespace="http://schemas.microsoft.com/crm/2006/WebServices", ResponseNamespace="http://schemas.microsoft.com/crm/2006/WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTimestamp() {
            // The timestamp is kept as a string, with no date parsing here.
            object[] results = this.Invoke("GetTimestamp", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetTimestamp(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTimestamp", new object[0], callback, asyncState);
        }
        
        public string EndGetTimestamp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
    
    /// <summary>
    /// Root object of a full metadata response: the entity list plus a timestamp string.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    public class Metadata {
        
        /// <summary>
        /// Serialized as an Entities wrapper with one Entity element per entry. Because IsNullable
        /// is false, entries are written without xsi:nil, so a null slot has no element of its own.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Entity", IsNullable=false)]
        public EntityMetadata[] Entities;
        
        public string Timestamp;
    }
    
    /// <summary>
    /// Each XmlInclude lets an element of declared type AttributeMetadata come back as that
    /// subclass when the response carries its xsi:type. Without the include, the serializer cannot
    /// build that subtype.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PicklistAttributeMetadata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StateAttributeMetadata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DecimalAttributeMetadata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FloatAttributeMetadata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MoneyAttributeMetadata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntegerAttributeMetadata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StatusAttributeMetadata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringAttributeMetadata))]
    public class AttributeMetadata {
        
        public string Name;
        
        public AttributeType Type;
        
        public string DisplayName;
        
        public string Description;
        
        public bool IsCustomField;
        
        public AttributeRequiredLevel RequiredLevel;
        
        /// <summary>
        /// Typed as object, so the runtime type comes from the serializer's reading of the element,
        /// such as an xsi:type. Callers must type-test before using it.
        /// </summary>
        public object DefaultValue;
        
        public bool ValidForCreate;
        
        public bool ValidForRead;
        
        public bool ValidForUpdate;
        
        public DisplayMasks DisplayMask;
        
        public string AttributeOf;
    }
    
    /// <summary>
    /// The includes let an Option-typed slot, such as a picklist's options, hold a StatusOption or
    /// StateOption when the XML names that type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StatusOption))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StateOption))]
    public class Option {
        
        public int OptionValue;
        
        public string Description;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    public class StateOption : Option {
        
        /// <summary>
        /// The state option's extra integer, serialized alongside OptionValue and Description.
        /// </summary>
        public int DefaultStatus;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    public class StatusOption : Option {
        
        /// <summary>
        /// The status option's extra integer, serialized alongside the inherited option fields.
        /// </summary>
        public int State;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    public class SecurityPrivilege {
        
        /// <summary>
        /// Serialized as the standard Guid string form; Guid.Empty results if the element is
        /// missing.
        /// </summary>
        public System.Guid PrivilegeId;
        
        public PrivilegeType PrivilegeType;
        
        public string Name;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    public class RelationshipMetadata {
        
        public string Name;
        
        public string ReferencingEntity;
        
        public string ReferencedEntity;
        
        public string ReferencingAttribute;
        
        public string ReferencedAttribute;
        
        public bool IsCustomRelationship;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    public class EntityMetadata {
        
        public string Name;
        
        /// <summary>
        /// Plain int, so a missing element reads as 0, which looks the same as an explicit zero.
        /// </summary>
        public int ObjectTypeCode;
        
        public string DisplayName;
        
        public string DisplayCollectionName;
        
        public string Description;
        
        public bool IsCustomEntity;
        
        /// <summary>
        /// XmlSerializer writes IsCustomEntity only when this is true, and sets this to true when
        /// the element is present on read. While it is false, IsCustomEntity's false means absent,
        /// not known false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsCustomEntitySpecified;
        
        public bool IsCustomizable;
        
        /// <summary>
        /// Plays the same Specified role for IsCustomizable: check it before trusting
        /// IsCustomizable's value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsCustomizableSpecified;
        
        public string ReportViewName;
        
        public string PrimaryField;
        
        public string PrimaryKey;
        
        public OwnershipTypes OwnershipType;
        
        /// <summary>
        /// Items are Attribute elements, and each may deserialize into any AttributeMetadata
        /// subclass included on the base.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Attribute", IsNullable=false)]
        public AttributeMetadata[] Attributes;
        
        /// <summary>
        /// The two relationship arrays share one element type but use different item element names,
        /// From here and To below. That name is how the serializer tells them apart.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("From", IsNullable=false)]
        public RelationshipMetadata[] ReferencesFrom;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("To", IsNullable=false)]
        public RelationshipMetadata[] ReferencesTo;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Privilege", IsNullable=false)]
        public SecurityPrivilege[] Privileges;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    public class StatusAttributeMetadata : AttributeMetadata {
        
        /// <summary>
        /// Numeric companion to the options list; the value comes from the server and is not
        /// maintained on the client.
        /// </summary>
        public int NextValue;
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public StatusOption[] Options;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    public class PicklistAttributeMetadata : AttributeMetadata {
        
        public int NextValue;
        
        /// <summary>
        /// Declared as the base Option, so the list can mix plain options with included subclasses
        /// that appear by xsi:type.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Option[] Options;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    public class StateAttributeMetadata : AttributeMetadata {
        
        /// <summary>
        /// Options typed to StateOption, each carrying a DefaultStatus integer.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public StateOption[] Options;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Metadata")]
    public class StringAttributeMetadata : AttributeMetadata {
        
        /// <summary>
        /// Maximum length as the server reports it; the client does not enforce it.
        /// </summary>
        public int MaxLength;
    }
    
    /// <summary>
    /// This class and IntegerAttributeMetadata are declared in the web-services XML namespace,
    /// unlike the metadata namespace of their base. Their xsi:type in a response must carry that
    /// namespace to match.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class MoneyAttributeMetadata : AttributeMetadata {
        
        /// <summary>
        /// The money bounds are doubles, so very large values may not round-trip exactly; Precision
        /// is a separate integer.
        /// </summary>
        public double MinValue;
        
        public double MaxValue;
        
        public int Precision;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class IntegerAttributeMetadata : AttributeMetadata {
        
        /// <summary>
        /// Integer bounds read directly from the response; a missing element leaves 0.
        /// </summary>
        public int MinValue;
        
        public int MaxValue;
    }
}
