/*
 * Sends a WhoAmI request for the caller's user and organisation ids, then queries the systemuser
 * record with that user id. It copies that record's first name, last name and email, and the
 * organisation's name, into the static fields that Activate reads.
 */
using ASK.WebServiceWrapper.CrmSdk;

namespace ASK.CompanyAuthentication
{
    public partial class SMSActivation
    {
        /// <summary>
        /// Reads the calling user's first name, last name and email, and the name of their
        /// organisation as the company, into the four fields that Activate sends.
        /// </summary>
        private static void GetValues(CrmService myService)
        {
            // This call must come first, because its UserId feeds the query's condition and its
            // OrganizationId feeds the company lookup.
            WhoAmIResponse who = (WhoAmIResponse)myService.Execute(new WhoAmIRequest());

            ColumnSet columns = new ColumnSet();
            columns.Attributes = new string[] { "firstname", "lastname", "internalemailaddress" };

            ConditionExpression condition = new ConditionExpression();
            condition.AttributeName = "systemuserid";
            condition.Operator = ConditionOperator.Equal;
            condition.Values = new string[] { who.UserId.ToString() };

            FilterExpression filter = new FilterExpression();
            filter.FilterOperator = LogicalOperator.And;
            filter.Conditions = new ConditionExpression[] { condition };

            QueryExpression query = new QueryExpression();
            query.EntityName = EntityName.systemuser.ToString();
            query.ColumnSet = columns;
            query.Criteria = filter;

            BusinessEntityCollection bec = myService.RetrieveMultiple(query);
            // This relies on the query matching the caller's own record: with no match,
            // BusinessEntities is an empty array and index 0 throws.
            systemuser user = bec.BusinessEntities[0] as systemuser;

            firstname = user.firstname;
            lastname = user.lastname;
            email = user.internalemailaddress;
            company = Authentication.GetOrganisationName(myService, who.OrganizationId);
        }
    }
}
