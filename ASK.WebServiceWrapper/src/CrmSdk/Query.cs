namespace ASK.WebServiceWrapper.CrmSdk {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The query classes share the Query namespace with the query enums.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ColumnSet))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AllColumns))]
    public abstract class ColumnSetBase {
    }
    
    /// <summary>
    /// Only the attributes named here come back.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public class ColumnSet : ColumnSetBase {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Attribute", IsNullable=false)]
        public string[] Attributes;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public class AllColumns : ColumnSetBase {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryExpression))]
    public abstract class QueryBase {
        
        public ColumnSetBase ColumnSet;
        
        public string EntityName;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public class QueryExpression : QueryBase {
        
        /// <summary>
        /// Left null, every record of the entity matches.
        /// </summary>
        public FilterExpression Criteria;
        
        /// <summary>
        /// Applied in array order, so the first order is the main sort key.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Order", IsNullable=false)]
        public OrderExpression[] Orders;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public class FilterExpression {
        
        /// <summary>
        /// And is the zero value, so an unset operator needs every condition to match.
        /// </summary>
        public LogicalOperator FilterOperator;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Condition", IsNullable=false)]
        public ConditionExpression[] Conditions;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public class ConditionExpression {
        
        public string AttributeName;
        
        public ConditionOperator Operator;
        
        /// <summary>
        /// Values are sent as text: ids as Guid strings, states by name, Like patterns with %.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Value", IsNullable=false)]
        public string[] Values;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public class OrderExpression {
        
        public string AttributeName;
        
        public OrderType OrderType;
    }
}
