using System;
using ASK.WebServiceWrapper.CrmSdk;
using System.Collections;

namespace BeyondDuplicateCheck3
{
	/// <summary>
	/// Summary description for Merge.
	/// </summary>
	public class Merge
	{
		#region Constructors
		public Merge() 
		{
		}
		#endregion Constructors

		#region Methods
		public static bool MergeAccounts(Guid MasterID, Guid SubordinateID, CrmService crmService, bool AutoSetFields)
		{
			//This section gets the master and subordinate accounts and
			//merges the subordinate into the master, keeping the master's fields
			try
			{
				TargetRetrieveDynamic masterTarget = new TargetRetrieveDynamic();
				masterTarget.EntityId = MasterID;
				masterTarget.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.account.ToString();
				RetrieveRequest masterRetrieve = new RetrieveRequest();
				masterRetrieve.Target = masterTarget;
				masterRetrieve.ColumnSet = new AllColumns();
				masterRetrieve.ReturnDynamicEntities = true;
				RetrieveResponse masterRetrieved = (RetrieveResponse) crmService.Execute(masterRetrieve);
				DynamicEntity DEMaster = (DynamicEntity) masterRetrieved.BusinessEntity;
				TargetRetrieveDynamic subordinateTarget = new TargetRetrieveDynamic();
				subordinateTarget.EntityId = SubordinateID;
				subordinateTarget.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.account.ToString();
				RetrieveRequest subordinateRetrieve = new RetrieveRequest();
				subordinateRetrieve.Target = subordinateTarget;
				subordinateRetrieve.ColumnSet = new AllColumns();
				subordinateRetrieve.ReturnDynamicEntities = true;
				RetrieveResponse subordinateRetrieved = (RetrieveResponse) crmService.Execute(subordinateRetrieve);

				DynamicEntity DESubordinate = (DynamicEntity) subordinateRetrieved.BusinessEntity;
				TargetMergeAccount targetMergeAccount = new TargetMergeAccount();
				targetMergeAccount.EntityId = MasterID;
				MergeRequest merge = new MergeRequest();
				merge.SubordinateId = SubordinateID;
				merge.Target = targetMergeAccount;
				// Parenting checks are turned off for this merge.
				merge.PerformParentingChecks = false;

				DynamicEntity UpdatedEntity = new DynamicEntity();
				UpdatedEntity.Name = EntityName.account.ToString();

				Hashtable PropertiesEx = new Hashtable();
				foreach (Property property in DEMaster.Properties)
				{
					// Key and owner properties are left out so the update content never carries
					// the record's id or owner.
					if (property.GetType() != typeof(KeyProperty) && property.GetType() != typeof(OwnerProperty))
					{
						// The master's properties go in first, so its values win over any the
						// subordinate also has.
						PropertiesEx.Add(property.Name, property);
					}
				}
				//This is where we decide weather or not we toggle the autoset values
				//if on then we check to see if the master contains those fields, if
				//it does then we continue on, if not then we add it
				if (AutoSetFields == true) 
				{
					foreach (Property property in DESubordinate.Properties)
					{
						// With auto-set on, a subordinate property is added only when the master
						// lacks that name. For example, if the master has no fax but the
						// subordinate does, the subordinate's fax is kept.
						if (property.GetType() != typeof(KeyProperty) && property.GetType() != typeof(OwnerProperty) && !PropertiesEx.ContainsKey(property.Name))
						{
							PropertiesEx.Add(property.Name, property);
						}
					}
				}
				// The update content needs a Property array, so the table's values are copied out.
				// Their order follows the Hashtable, not the record.
				Property[] updatedProperty = new Property[PropertiesEx.Count];
				PropertiesEx.Values.CopyTo(updatedProperty, 0);

				UpdatedEntity.Properties = updatedProperty;
				merge.UpdateContent = UpdatedEntity;

				MergeResponse mergeResponse = (MergeResponse) crmService.Execute(merge);

				return true;
			}
			catch
			{
				// Any failure, whether in a retrieve, the merge or a duplicate key, is reported
				// only as false.
				return false;
			}
			
		}
		#endregion Methods
	}
}
