using System.Xml;

namespace ASK.CompanyAuthentication
{
    /// <summary>
    /// Builds the XML reply sent to callers who fail the security check; the root element is named
    /// after the product.
    /// </summary>
    public class Authentication
    {
        public static XmlDocument UnAuthorisedXML(string ProductName)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement FailedSecurityCheck;

            // ProductName must be a valid XML name, or CreateElement throws.
            FailedSecurityCheck = doc.CreateElement(ProductName);
            doc.AppendChild(FailedSecurityCheck);

            XmlElement Error = doc.CreateElement("Error");
            Error.InnerText = "You are unauthorised to use this service.";
            FailedSecurityCheck.AppendChild(Error);

            return doc;
        }
    }
}
