using System;
using System.Web.UI.WebControls;
using ASK.WebServiceWrapper.CrmSdk;

namespace BeyondDuplicateCheck3
{
    public partial class DuplicateItems
    {
        /// <summary>
        /// Fills tblSubs from mergeAccounts, the group found by the last Next, and shows the Merge
        /// button. As on the search page, the controls take their ids from the account ids.
        /// </summary>
        private void BuildTable()
        {
            tblSubs.Rows.Clear();
            tblSubs.Rows.Add(DuplicateTable.HeaderRow());

            foreach (BusinessEntity entity in mergeAccounts.BusinessEntities)
            {
                account acc = entity as account;
                // GetAccount gives null when the account being checked cannot be read again.
                if (acc == null)
                    continue;
                string accountId = acc.accountid.Value.ToString();

                BAnthemRadioButton master = new BAnthemRadioButton();
                master.ID = "rdo" + acc.accountid.Value.ToString("N");
                master.GroupName = "Master";
                master.TAG = accountId;
                master.AutoPostBack = true;
                master.CheckedChanged += new EventHandler(rdo_CheckedChanged);

                BAnthemCheckBox duplicate = new BAnthemCheckBox();
                duplicate.ID = "chk" + acc.accountid.Value.ToString("N");
                duplicate.TAG = accountId;
                duplicate.AutoPostBack = true;
                duplicate.CheckedChanged += new EventHandler(chk_CheckedChanged);

                tblSubs.Rows.Add(DuplicateTable.AccountRow(acc, master, duplicate,
                    acc.ownerid == null ? string.Empty : GetOwnerName(acc.ownerid.Value.ToString()),
                    GetNumberOfContacts(accountId)));
            }
            btnMerge.Visible = true;
        }
    }
}
