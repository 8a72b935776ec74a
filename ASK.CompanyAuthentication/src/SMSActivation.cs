/*
 * Sends a first name, last name, company and email to the client service's SMS activation once
 * GetValues has run against CRM; any exception ends the call silently.
 */
using ASK.WebServiceWrapper.CrmSdk;
using ASK.WebServiceWrapper.ClientService;

namespace ASK.CompanyAuthentication
{
    public partial class SMSActivation
    {
        /// <summary>
        /// Static fields are shared by every call, so each Activate sends whatever values they hold
        /// after GetValues.
        /// </summary>
        private static string firstname = string.Empty;
        private static string lastname = string.Empty;
        private static string company = string.Empty;
        private static string email = string.Empty;

        public static void Activate(CrmService myService, BeyondClientService wService)
        {
            try
            {
                GetValues(myService);

                wService.ProcessSMSActivation(firstname, lastname, company, email);
            }
            catch
            {
            }
        }
    }
}
