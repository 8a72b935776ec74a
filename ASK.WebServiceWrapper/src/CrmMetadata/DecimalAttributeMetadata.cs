/*
 * Extends AttributeMetadata with a decimal minimum, maximum and precision, held as public fields
 * so XML serialization can read and write them.
 */
namespace ASK.WebServiceWrapper.CrmMetadata
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class DecimalAttributeMetadata : AttributeMetadata
    {
        public decimal MinValue;
        public decimal MaxValue;
        public int Precision;
    }
}
