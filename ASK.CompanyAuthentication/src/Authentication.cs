using System;
using System.Collections;
using System.Xml;
using ASK.WebServiceWrapper.CrmSdk;
using ASK.WebServiceWrapper.ClientService;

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

        /// <summary>
        /// The licence check: asks CRM who the user is and which organisation they belong to, and
        /// asks the client service whether that organisation may use the product. Any failure
        /// answers false.
        /// </summary>
        public static bool isAuthorised(string productName, CrmService crmService, BeyondClientService clientService)
        {
            try
            {
                WhoAmIResponse who = (WhoAmIResponse)crmService.Execute(new WhoAmIRequest());
                string organisationName = GetOrganisationName(crmService, who.OrganizationId);

                XmlNode reply = clientService.CompanyAuthentication(who.OrganizationId.ToString(), who.UserId.ToString(), organisationName, productName);
                return reply != null && !IsUnAuthorisedXML(reply, productName);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// As above; when authorised, the three word lists the duplicate search needs are put in
        /// anyValues under the names of the operations that give them.
        /// </summary>
        public static bool isAuthorised(string productName, CrmService crmService, BeyondClientService clientService, ref Hashtable anyValues)
        {
            if (!isAuthorised(productName, crmService, clientService))
            {
                return false;
            }
            try
            {
                anyValues["GetShorthandList"] = clientService.GetShorthandList().InnerText;
                anyValues["GetAliasNames"] = clientService.GetAliasNames().InnerText;
                anyValues["GetIgnoredWordList"] = clientService.GetIgnoredWordList().InnerText;
                return true;
            }
            catch
            {
                anyValues.Clear();
                return false;
            }
        }

        /// <summary>
        /// A refusal is the shape UnAuthorisedXML builds: an element named after the product with
        /// an Error child, found at the reply itself or anywhere inside it.
        /// </summary>
        private static bool IsUnAuthorisedXML(XmlNode reply, string productName)
        {
            return reply.SelectSingleNode("descendant-or-self::*[local-name()='" + productName + "']/*[local-name()='Error']") != null;
        }

        internal static string GetOrganisationName(CrmService crmService, Guid organisationId)
        {
            ColumnSet columns = new ColumnSet();
            columns.Attributes = new string[] { "name" };

            ConditionExpression condition = new ConditionExpression();
            condition.AttributeName = "organizationid";
            condition.Operator = ConditionOperator.Equal;
            condition.Values = new string[] { organisationId.ToString() };

            FilterExpression filter = new FilterExpression();
            filter.FilterOperator = LogicalOperator.And;
            filter.Conditions = new ConditionExpression[] { condition };

            QueryExpression query = new QueryExpression();
            query.EntityName = EntityName.organization.ToString();
            query.ColumnSet = columns;
            query.Criteria = filter;

            BusinessEntityCollection bec = crmService.RetrieveMultiple(query);
            if (bec.BusinessEntities.Length > 0)
                return (bec.BusinessEntities[0] as organization).name;
            else
                return string.Empty;
        }
    }
}
