/*
 * Maps CRM records to classes that XmlSerializer reads and writes in the WebServices namespace.
 * Typed classes such as account and systemuser carry one field per attribute, and the field name
 * is the element name; DynamicEntity carries a list of Property objects instead. Small wrapper
 * classes (Key, Owner, Lookup, CrmDateTime and the like) hold the value as element text and any
 * qualifier as an XML attribute. A RetrieveMultiple reply fills a BusinessEntityCollection, and
 * callers cast its items to the kind they queried. Attributes that were not asked for stay null.
 */
namespace ASK.WebServiceWrapper.CrmSdk {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Base of every record. A record travels with its class name as xsi:type, so each kind that
    /// the service returns must be registered here.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DynamicEntity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(account))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(contact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(systemuser))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(organization))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(annotation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(incident))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(opportunity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(activitypointer))]
    public abstract class BusinessEntity {
    }
    
    /// <summary>
    /// Items come back as the subclass their xsi:type names, so one collection can mix kinds.
    /// Callers cast each item with as, and the DuplicateItems table skips any item that is not an
    /// account.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class BusinessEntityCollection {
        
        /// <summary>
        /// Never null after a RetrieveMultiple: no match gives an empty array.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public BusinessEntity[] BusinessEntities = new BusinessEntity[0];
    }
    
    /// <summary>
    /// A record of any entity as a list of named properties; Name is the entity's name.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class DynamicEntity : BusinessEntity {
        
        /// <summary>
        /// Each item is written as a Property element that carries its subclass as xsi:type, so
        /// string, key and lookup properties can share one array.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Property[] Properties;
        
        /// <summary>
        /// Written as an XML attribute on the entity element, not as a child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name;
    }
    
    /// <summary>
    /// A Property subclass that is not listed here cannot be serialized through Properties, so any
    /// new kind needs its own XmlInclude.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(KeyProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OwnerProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StateProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CrmDateTimeProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LookupProperty))]
    public abstract class Property {
        
        /// <summary>
        /// An XML attribute shared by every kind; only the type of Value differs between the
        /// subclasses.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class KeyProperty : Property {
        
        public Key Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class OwnerProperty : Property {
        
        /// <summary>
        /// Carries the owner's type attribute along with the Guid.
        /// </summary>
        public Owner Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class StringProperty : Property {
        
        /// <summary>
        /// Plain text with no wrapper, unlike the key, owner and lookup kinds.
        /// </summary>
        public string Value;
    }
    
    /// <summary>
    /// A record's state by name, such as Active or Inactive.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class StateProperty : Property {
        
        public string Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CrmDateTimeProperty : Property {
        
        public CrmDateTime Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class LookupProperty : Property {
        
        public Lookup Value;
    }
    
    /// <summary>
    /// A record's own id.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class Key {
        
        /// <summary>
        /// XmlText makes the Guid the element's own text, for example the body of accountid, with
        /// no child element around it.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public System.Guid Value;
    }
    
    /// <summary>
    /// The owning user's id; type names the owner's entity.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class Owner {
        
        /// <summary>
        /// The attribute takes the field's name, type, so renaming the field changes the XML the
        /// service sees.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
        
        /// <summary>
        /// Default.BuildTable passes this Guid, as a string, to GetOwnerName.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public System.Guid Value;
    }
    
    /// <summary>
    /// A reference to another record; type names that record's entity.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class Lookup {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public System.Guid Value;
    }
    
    /// <summary>
    /// Date and time as the service writes it, for example 2024-05-01T09:30:00; callers parse it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CrmDateTime {
        
        /// <summary>
        /// Nothing parses this value: AccountRow HTML-encodes it and shows the text as received.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
    
    /// <summary>
    /// IsNull is true when the record holds no value; Value then reads false.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CrmBoolean {
        
        /// <summary>
        /// An XML attribute beside the text value. Check it before Value to tell a stored false
        /// from no value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsNull;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public bool Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CrmNumber {
        
        /// <summary>
        /// A 32-bit int, so element text beyond Int32's range cannot be read into it. The
        /// annotation class uses it for filesize.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public int Value;
    }
    
    /// <summary>
    /// The name of an entity, such as the kind of record a note is attached to.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class EntityNameReference {
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class AccountStateInfo {
        
        /// <summary>
        /// The element text maps to an AccountState member, which AccountRow shows through
        /// ToString.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public AccountState Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class account : BusinessEntity {
        
        /// <summary>
        /// Both BuildTable methods read accountid.Value without a null check, so any account query
        /// shown in those tables must request accountid. The same id, formatted with ToString("N")
        /// as 32 hex digits, names each row's rdo and chk controls.
        /// </summary>
        public Key accountid;
        
        public string name;
        
        /// <summary>
        /// AccountRow joins the non-blank lines among line1 to line3 with a br tag. For example,
        /// lines "A", null and "B" give the cell "A", a br tag, then "B".
        /// </summary>
        public string address1_line1;
        
        public string address1_line2;
        
        public string address1_line3;
        
        public string address1_city;
        
        public string telephone1;
        
        public string fax;
        
        /// <summary>
        /// This field can be null when it is not requested or not returned. Both BuildTable methods
        /// check it before reading Value.
        /// </summary>
        public Owner ownerid;
        
        /// <summary>
        /// modifiedon and statecode can also be null, and AccountRow then shows an empty cell for
        /// them.
        /// </summary>
        public CrmDateTime modifiedon;
        
        public AccountStateInfo statecode;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class contact : BusinessEntity {
        
        public Key contactid;
        
        public string fullname;
        
        public string mobilephone;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class systemuser : BusinessEntity {
        
        /// <summary>
        /// GetValues asks only for firstname, lastname and internalemailaddress, so fullname stays
        /// null on that path.
        /// </summary>
        public string fullname;
        
        public string firstname;
        
        public string lastname;
        
        public string internalemailaddress;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class organization : BusinessEntity {
        
        public string name;
    }
    
    /// <summary>
    /// A note; objecttypecode names the kind of record it is attached to.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class annotation : BusinessEntity {
        
        public Key annotationid;
        
        public string subject;
        
        public string notetext;
        
        /// <summary>
        /// A CrmBoolean rather than a bool, so IsNull can tell a note with no stored value apart
        /// from one that holds false.
        /// </summary>
        public CrmBoolean isdocument;
        
        public string filename;
        
        public CrmNumber filesize;
        
        public CrmDateTime createdon;
        
        public EntityNameReference objecttypecode;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class incident : BusinessEntity {
        
        /// <summary>
        /// incident, opportunity and activitypointer map only their key and one text attribute. Any
        /// other attribute in a reply is not read into these classes.
        /// </summary>
        public Key incidentid;
        
        public string title;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class opportunity : BusinessEntity {
        
        public Key opportunityid;
        
        public string name;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class activitypointer : BusinessEntity {
        
        public Key activityid;
        
        public string description;
    }
    
    // Named by create targets that nothing here sends; declared so that they compile.
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class service : BusinessEntity {
    }
    
    /// <summary>
    /// Declares no fields and, unlike the record classes above, is not in BusinessEntity's
    /// XmlInclude list.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class ask_parcelcustomer : BusinessEntity {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class quotedetail : BusinessEntity {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class calendar : BusinessEntity {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class quoteclose : BusinessEntity {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class opportunityproduct : BusinessEntity {
    }
}
