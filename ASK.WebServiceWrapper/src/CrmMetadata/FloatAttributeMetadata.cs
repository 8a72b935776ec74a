/*
 * Gives AttributeMetadata a float minimum and maximum plus an integer precision, as public fields
 * that XmlSerializer writes under the declared XML namespace.
 */
namespace ASK.WebServiceWrapper.CrmMetadata
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class FloatAttributeMetadata : AttributeMetadata
    {
        public float MinValue;
        public float MaxValue;
        public int Precision;
    }
}
