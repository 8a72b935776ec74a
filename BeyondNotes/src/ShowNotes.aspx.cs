/*
 * Builds an HTML list of CRM notes for one record and for the records beneath it. Page_Load sets
 * up the CRM web service proxies and checks the product licence. It then reads a type code and a
 * record id from the query string by position. GetNotesForEntity and GetNotesForSubEntities call
 * each other to walk child accounts, contacts, cases, opportunities and activities, and
 * checkedItems records each visited id so that each record's notes are fetched once. SortNotes
 * puts the collected NoteItem objects newest first, and they are joined into htmlItems with the
 * first one highlighted through the static NoteItem.first flag.
 */
using System;

namespace BeyondNotes
{
	public class ShowNotes : System.Web.UI.Page
	{
		#region Variables (inc. enums)

		/// <summary>
		/// HTML fragment built by Page_Load. It holds the joined NoteItem strings, the no-notes
		/// markup, or the encoded error message. It stays null on a postback, when the licence
		/// check fails, or when the query string does not have exactly three values.
		/// </summary>
		protected string htmlItems;
		/// <summary>
		/// Title text from GetAccountName. It stays null when Page_Load skips the lookup or when
		/// int.Parse throws before it.
		/// </summary>
		protected string pageTitle;
			
		/// <summary>
		/// Page_Load casts the first query-string value straight to this enum, so callers must send
		/// one of these numbers. A number outside the list still casts without error and matches no
		/// branch in GetNotesForSubEntities or GetName. Such a record yields at most its own notes,
		/// labelled Unknown Entity with the bare number as the type suffix.
		/// </summary>
		public enum crmEntity : int
		{
			ACCOUNT = 1,
			CONTACT = 2,
			CASE = 112,
			OPPORTUNITY = 3,
			ACTIVITY = 4200
		};

		/// <summary>
		/// Holds the configured URLs and the service proxies. Page_Load fills any null proxy before
		/// the query methods below use crmService.
		/// </summary>
		private ASK.WebServiceWrapper.CrmWrapper serviceWrapper;

		/// <summary>
		/// Brace-free, upper-case ids already visited by GetNotesForEntity. This list is what stops
		/// the mutual recursion from looping or reading a record twice. It is created lazily and is
		/// never cleared.
		/// </summary>
		private System.Collections.ArrayList checkedItems;
		
		/// <summary>
		/// Passed both to the licence check and to the XML written when that check fails.
		/// </summary>
		private string productName = "BeyondNotes";
		#endregion

		#region Page events
		
		/// <summary>
		/// Order matters: the URLs and proxies must be in place before the licence check, because
		/// that check takes crmService and clientService. All note queries below also run through
		/// crmService.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{

			//Init
			if(serviceWrapper == null)
				serviceWrapper = new ASK.WebServiceWrapper.CrmWrapper();

			// Read on every load and before the null checks, so any proxy created in this call
			// gets the configured endpoint.
			serviceWrapper.MetaCrmUrl = System.Configuration.ConfigurationSettings.AppSettings["MetaUrl"];
			serviceWrapper.CRMUrl = System.Configuration.ConfigurationSettings.AppSettings["CRMUrl"];
			serviceWrapper.WSUrl = System.Configuration.ConfigurationSettings.AppSettings["WSUrl"];

			//Init the clientservice
			if(serviceWrapper.clientService == null)
			{
				serviceWrapper.clientService = new ASK.WebServiceWrapper.ClientService.BeyondClientService();
				// WSUrl was set just above from the WSUrl app setting.
				serviceWrapper.clientService.Url = serviceWrapper.WSUrl;
			}

			//Authenticate and Set the crmService
			if(serviceWrapper.crmService == null)
			{
				// DefaultCredentials is the security context the process runs under, or the
				// impersonated user. The endpoint is assigned after the proxy is returned, so it
				// always comes from CRMUrl.
				serviceWrapper.crmService = serviceWrapper.AuthenticateCRM(System.Net.CredentialCache.DefaultCredentials);
				serviceWrapper.crmService.Url = serviceWrapper.CRMUrl;
			}

			//Authenticate and Set the metaService:
			if(serviceWrapper.metaService == null)
			{
				serviceWrapper.metaService = serviceWrapper.AuthenticateMetadataCRM(System.Net.CredentialCache.DefaultCredentials);
				serviceWrapper.metaService.Url = serviceWrapper.MetaCrmUrl;
			}

			// Only the first GET builds the list. A postback leaves htmlItems and pageTitle unset.
			if(!this.Page.IsPostBack)
			{
				//First check for a valid licence
				if (ASK.CompanyAuthentication.Authentication.isAuthorised(this.productName, serviceWrapper.crmService,serviceWrapper.clientService))
				{
					// Values are read by position, not by key: index 0 is the type code and index
					// 2 is the record id. Index 1 is not read. Any other parameter count loads
					// nothing.
					if(Request.QueryString.Count == 3)
					{
						try
						{
							System.Collections.ArrayList noteItems = new System.Collections.ArrayList();
						
							// May still carry braces or lower-case letters. GetNotesForEntity
							// normalises it, but the title lookup and the second sub-entity walk
							// below use it as given.
							string id = Request.QueryString[2];
							// A non-numeric type throws here, and the catch below shows the error in
							// place of the notes.
							crmEntity entityType = (crmEntity)int.Parse(Request.QueryString[0].ToString());

							// GetAccountName treats the id as an account id whatever the type code
							// says.
							this.pageTitle = this.GetAccountName(id);

							noteItems.AddRange(this.GetNotesForEntity(id, entityType));
							// GetNotesForEntity has already walked the sub-entities and marked
							// them in checkedItems. The recursion in this second walk therefore
							// returns empty lists for every child it already reached, and only
							// runs the child queries again.
							noteItems.AddRange(this.GetNotesForSubEntities(id, entityType));
				
							// SortNotes empties the list it is given and returns a new one, hence
							// the reassignment.
							noteItems = this.SortNotes(noteItems);
				
							this.htmlItems = string.Empty;
				
							if(noteItems.Count == 0)
							{
								// Also reached when every query failed, because the helper methods
								// swallow their exceptions and return empty results.
								htmlItems += NoteItem.NoneFoundHTML();
							}
							else
							{
								//Build the html String, highlighting this request's first item:
								NoteItem.first = true;
								foreach(NoteItem item in noteItems)
								{
									htmlItems += item.ToString();

									//Switch off the highlight color in Noteitem Class
									if(NoteItem.first == true)
										NoteItem.first = false;
								}
							}
							// first is read through the type name, so it is static and shared by
							// every request. Setting it back to true leaves it ready to highlight
							// the next request's first item.
							NoteItem.first = true;
						}
						catch(Exception ex)
						{
							// Replaces anything built so far. The message is HTML-encoded so that
							// it shows as text.
							this.htmlItems = System.Web.HttpUtility.HtmlEncode(ex.Message);
						}
					}
				}
				else
				{
					// The licence-failure XML goes straight into the response and no notes are
					// loaded.
					Response.Write(ASK.CompanyAuthentication.Authentication.UnAuthorisedXML(this.productName).OuterXml );
				}
			}
		}
		#endregion

		#region Methods
		
		/// <summary>
		/// Returns this record's notes followed by those of everything reachable beneath it. For an
		/// id that was already visited it returns an empty list. It and GetNotesForSubEntities
		/// recurse into each other, and checkedItems is the only thing that ends the recursion.
		/// </summary>
		private System.Collections.ArrayList GetNotesForEntity(string id, ShowNotes.crmEntity type)
		{
			//Clean up the string
			id = id.Trim("{}".ToCharArray());
			// Normalising makes the visited check match whatever format the caller used, e.g.
			// "{abc}" and "ABC" both become "ABC".
			id = id.ToUpper();

			if(checkedItems == null)
				checkedItems = new System.Collections.ArrayList();


			if(checkedItems.Contains(id) == false)
			{
				// Marked before any recursion, so a cycle, such as an account that is its own
				// ancestor, stops at the second visit.
				checkedItems.Add(id);

				System.Collections.ArrayList tmpNotes = new System.Collections.ArrayList();

				// Any exception is swallowed and the notes gathered up to that point are returned.
				// A failure inside the note loop also skips the sub-entity walk that follows it.
				try
				{
					//Build up the entities to display:
					ASK.WebServiceWrapper.CrmSdk.BusinessEntity[] items = this.GetNotes(id, type);
			
					//Build the real note item for display:
					foreach(ASK.WebServiceWrapper.CrmSdk.annotation item in items)
					{
						// GetName runs one CRM query per note to build the HTML "from" label. An
						// entity with five notes therefore costs five identical name lookups.
						NoteItem ni = new NoteItem(item, type, GetName(id, type));
						tmpNotes.Add(ni);
					}

					//Calls GetNotesForEntity() for each sub entity
					tmpNotes.AddRange(this.GetNotesForSubEntities(id, type));
				
				}
				catch
				{
				}

				return tmpNotes;
			}
			else
				return new System.Collections.ArrayList();

		}

		/// <summary>
		/// Walks one level of related records by the parent's type and hands each child to
		/// GetNotesForEntity, which recurses further. An ACCOUNT visits child accounts, contacts,
		/// cases, opportunities and activities. A CONTACT visits accounts naming it as primary
		/// contact, plus the same contact, case, opportunity and activity sets. CASE and
		/// OPPORTUNITY visit only activities. ACTIVITY visits nothing, so the walk stops there.
		/// </summary>
		private System.Collections.ArrayList GetNotesForSubEntities(string parentid, ShowNotes.crmEntity parentType)
		{
			System.Collections.ArrayList tmpNotes = new System.Collections.ArrayList();

			// One try covers every block, so an exception in an early query abandons all later
			// blocks and returns only what was collected before it.
			try
			{
				//build up child accounts:
				if(parentType == crmEntity.ACCOUNT)
				{
					#region build accounts

					//build up columnset
					ASK.WebServiceWrapper.CrmSdk.ColumnSet columns = new ASK.WebServiceWrapper.CrmSdk.ColumnSet();
					columns.Attributes = new string[] {"accountid","parentaccountid"};
					//build up ConditionExpression

					ASK.WebServiceWrapper.CrmSdk.ConditionExpression condition = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression();
					// Child accounts are those whose parentaccountid is the parent.
					condition.AttributeName = "parentaccountid";
					condition.Operator = ASK.WebServiceWrapper.CrmSdk.ConditionOperator.Equal;
					condition.Values = new string[] {parentid};
        					
					//build up the filter:
					ASK.WebServiceWrapper.CrmSdk.FilterExpression filter = new ASK.WebServiceWrapper.CrmSdk.FilterExpression();
					filter.FilterOperator = ASK.WebServiceWrapper.CrmSdk.LogicalOperator.And;
					filter.Conditions = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression[] { condition };
					
					//build up the query:
					ASK.WebServiceWrapper.CrmSdk.QueryExpression query = new ASK.WebServiceWrapper.CrmSdk.QueryExpression();
					query.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.account.ToString();
					query.ColumnSet = columns;
					query.Criteria = filter;
					
					//execute the query:
					ASK.WebServiceWrapper.CrmSdk.BusinessEntityCollection result = serviceWrapper.crmService.RetrieveMultiple(query);

					//loop through the accounts:
					foreach(ASK.WebServiceWrapper.CrmSdk.account account in result.BusinessEntities)
					{
						// GetNotesForEntity trims and upper-cases whatever string this produces,
						// so the visited check still matches.
						tmpNotes.AddRange(this.GetNotesForEntity(account.accountid.Value.ToString(), ShowNotes.crmEntity.ACCOUNT));
					}

					#endregion
				}
				
				// For a contact, the related accounts are those that name it as primary contact.
				// They are walked as ACCOUNT, so their own children follow.
				if(parentType == crmEntity.CONTACT)
				{
					#region Contacts

					//build up columnset
					ASK.WebServiceWrapper.CrmSdk.ColumnSet columns = new ASK.WebServiceWrapper.CrmSdk.ColumnSet();
					columns.Attributes = new string[] {"accountid","primarycontactid"};
					//build up ConditionExpression

					ASK.WebServiceWrapper.CrmSdk.ConditionExpression condition = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression();
					condition.AttributeName = "primarycontactid";
					condition.Operator = ASK.WebServiceWrapper.CrmSdk.ConditionOperator.Equal;
					condition.Values = new string[] {parentid};
        					
					//build up the filter:
					ASK.WebServiceWrapper.CrmSdk.FilterExpression filter = new ASK.WebServiceWrapper.CrmSdk.FilterExpression();
					filter.FilterOperator = ASK.WebServiceWrapper.CrmSdk.LogicalOperator.And;
					filter.Conditions = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression[] { condition };
					
					//build up the query:
					ASK.WebServiceWrapper.CrmSdk.QueryExpression query = new ASK.WebServiceWrapper.CrmSdk.QueryExpression();
					query.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.account.ToString();
					query.ColumnSet = columns;
					query.Criteria = filter;
					
					//execute the query:
					ASK.WebServiceWrapper.CrmSdk.BusinessEntityCollection result = serviceWrapper.crmService.RetrieveMultiple(query);

					//loop through the accounts:
					foreach(ASK.WebServiceWrapper.CrmSdk.account account in result.BusinessEntities)
					{
						tmpNotes.AddRange(this.GetNotesForEntity(account.accountid.Value.ToString(), ShowNotes.crmEntity.ACCOUNT));
					}

					#endregion
				}

				// Contacts, cases and opportunities are all matched on the parent being their
				// customer, whether the parent is an account or a contact.
				if((parentType == crmEntity.ACCOUNT) || (parentType == crmEntity.CONTACT))
				{
					#region contacts
					//build up columnset
					ASK.WebServiceWrapper.CrmSdk.ColumnSet columns = new ASK.WebServiceWrapper.CrmSdk.ColumnSet();
					columns.Attributes = new string[] {"contactid","parentcustomerid"};
					//build up ConditionExpression

					ASK.WebServiceWrapper.CrmSdk.ConditionExpression condition = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression();
					condition.AttributeName = "parentcustomerid";
					condition.Operator = ASK.WebServiceWrapper.CrmSdk.ConditionOperator.Equal;
					condition.Values = new string[] {parentid};
        					
					//build up the filter:
					ASK.WebServiceWrapper.CrmSdk.FilterExpression filter = new ASK.WebServiceWrapper.CrmSdk.FilterExpression();
					filter.FilterOperator = ASK.WebServiceWrapper.CrmSdk.LogicalOperator.And;
					filter.Conditions = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression[] { condition };
					
					//build up the query:
					ASK.WebServiceWrapper.CrmSdk.QueryExpression query = new ASK.WebServiceWrapper.CrmSdk.QueryExpression();
					query.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.contact.ToString();
					query.ColumnSet = columns;
					query.Criteria = filter;
					
					//execute the query:
					ASK.WebServiceWrapper.CrmSdk.BusinessEntityCollection result = serviceWrapper.crmService.RetrieveMultiple(query);
					
					//loop through the contacts:
					foreach(ASK.WebServiceWrapper.CrmSdk.contact contact in result.BusinessEntities)
					{
						tmpNotes.AddRange(this.GetNotesForEntity(contact.contactid.Value.ToString(), ShowNotes.crmEntity.CONTACT));
					}
					#endregion

					#region build cases
					//build up columnset
					columns = new ASK.WebServiceWrapper.CrmSdk.ColumnSet();
					// Cases whose customerid is the parent. A case under a child contact is
					// reached through that contact's own walk instead.
					columns.Attributes = new string[] {"incidentid","customerid"};
					//build up ConditionExpression
					
					condition = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression();
					condition.AttributeName = "customerid";
					condition.Operator = ASK.WebServiceWrapper.CrmSdk.ConditionOperator.Equal;
					condition.Values = new string[] {parentid};
        					
					//build up the filter:
					filter = new ASK.WebServiceWrapper.CrmSdk.FilterExpression();
					filter.FilterOperator = ASK.WebServiceWrapper.CrmSdk.LogicalOperator.And;
					filter.Conditions = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression[] { condition };
					
					//build up the query:
					query = new ASK.WebServiceWrapper.CrmSdk.QueryExpression();
					query.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.incident.ToString();
					query.ColumnSet = columns;
					query.Criteria = filter;
					
					//execute the query:
					result = serviceWrapper.crmService.RetrieveMultiple(query);

					//loop through the cases:
					foreach(ASK.WebServiceWrapper.CrmSdk.incident incident in result.BusinessEntities)
					{
						tmpNotes.AddRange(this.GetNotesForEntity(incident.incidentid.Value.ToString(), ShowNotes.crmEntity.CASE));
					}

					#endregion
					
					#region opportunities
					//build up columnset
					columns = new ASK.WebServiceWrapper.CrmSdk.ColumnSet();
					// Opportunities whose customerid is the parent.
					columns.Attributes = new string[] {"opportunityid","customerid"};
					//build up ConditionExpression
					
					condition = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression();
					condition.AttributeName = "customerid";
					condition.Operator = ASK.WebServiceWrapper.CrmSdk.ConditionOperator.Equal;
					condition.Values = new string[] {parentid};
        					
					//build up the filter:
					filter = new ASK.WebServiceWrapper.CrmSdk.FilterExpression();
					filter.FilterOperator = ASK.WebServiceWrapper.CrmSdk.LogicalOperator.And;
					filter.Conditions = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression[] { condition };
					
					//build up the query:
					query = new ASK.WebServiceWrapper.CrmSdk.QueryExpression();
					query.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.opportunity.ToString();
					query.ColumnSet = columns;
					query.Criteria = filter;
					
					//execute the query:
					result = serviceWrapper.crmService.RetrieveMultiple(query);

					//loop through the opportunities:
					foreach(ASK.WebServiceWrapper.CrmSdk.opportunity opportunity in result.BusinessEntities)
					{
						tmpNotes.AddRange(this.GetNotesForEntity(opportunity.opportunityid.Value.ToString(), ShowNotes.crmEntity.OPPORTUNITY));
					}
					#endregion

				}
				
				// Activities are matched by regardingobjectid for every type except ACTIVITY
				// itself.
				if((parentType == crmEntity.ACCOUNT) || (parentType == crmEntity.CASE) ||
					(parentType == crmEntity.CONTACT) || (parentType == crmEntity.OPPORTUNITY))
				{
					#region build Activities
					//build up columnset
					ASK.WebServiceWrapper.CrmSdk.ColumnSet columns = new ASK.WebServiceWrapper.CrmSdk.ColumnSet();
					columns.Attributes = new string[] {"activityid","regardingobjectid"};
					//build up ConditionExpression
					
					ASK.WebServiceWrapper.CrmSdk.ConditionExpression condition = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression();
					condition.AttributeName = "regardingobjectid";
					condition.Operator = ASK.WebServiceWrapper.CrmSdk.ConditionOperator.Equal;
					condition.Values = new string[] {parentid};
        					
					//build up the filter:
					ASK.WebServiceWrapper.CrmSdk.FilterExpression filter = new ASK.WebServiceWrapper.CrmSdk.FilterExpression();
					filter.FilterOperator = ASK.WebServiceWrapper.CrmSdk.LogicalOperator.And;
					filter.Conditions = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression[] { condition };
					
					//build up the query:
					ASK.WebServiceWrapper.CrmSdk.QueryExpression query = new ASK.WebServiceWrapper.CrmSdk.QueryExpression();
					query.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.activitypointer.ToString();
					query.ColumnSet = columns;
					query.Criteria = filter;
					
					//execute the query:
					ASK.WebServiceWrapper.CrmSdk.BusinessEntityCollection result = serviceWrapper.crmService.RetrieveMultiple(query);

					//loop through the activities:
					foreach(ASK.WebServiceWrapper.CrmSdk.activitypointer activity in result.BusinessEntities)
					{
						tmpNotes.AddRange(this.GetNotesForEntity(activity.activityid.Value.ToString(), ShowNotes.crmEntity.ACTIVITY));
					}
					#endregion
				}
			}
			catch
			{
				
			}

			// Notes from all children, in the order the blocks ran. Final ordering is left to
			// SortNotes.
			return tmpNotes;
		}
		
		/// <summary>
		/// Fetches the annotations attached to one record by objectid. On any exception it returns
		/// an empty array, so the caller's loop simply adds nothing.
		/// </summary>
		private ASK.WebServiceWrapper.CrmSdk.BusinessEntity[] GetNotes(string id, ShowNotes.crmEntity type)
		{
			try
			{
				//First build the columnset:
				ASK.WebServiceWrapper.CrmSdk.ColumnSet columns = new ASK.WebServiceWrapper.CrmSdk.ColumnSet();
				// createdon has to stay in this column set, because SortNotes compares it on every
				// note.
				columns.Attributes = new string[] {"annotationid","subject","notetext","isdocument","filename","filesize","createdon","objectid","objecttypecode"};
							
				//build up ConditionExpression
				ASK.WebServiceWrapper.CrmSdk.ConditionExpression condition = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression();
				// Only the id is matched; the type code plays no part in this query.
				condition.AttributeName = "objectid";
				condition.Operator = ASK.WebServiceWrapper.CrmSdk.ConditionOperator.Equal;
				condition.Values = new string[] {id};
        					
				//build up the filter:
				ASK.WebServiceWrapper.CrmSdk.FilterExpression filter = new ASK.WebServiceWrapper.CrmSdk.FilterExpression();
				filter.FilterOperator = ASK.WebServiceWrapper.CrmSdk.LogicalOperator.And;
				filter.Conditions = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression[] { condition };
					
				// Add an order
				ASK.WebServiceWrapper.CrmSdk.OrderExpression descOrder = new ASK.WebServiceWrapper.CrmSdk.OrderExpression();
				descOrder.AttributeName = "createdon";
				descOrder.OrderType = ASK.WebServiceWrapper.CrmSdk.OrderType.Descending;

				//build up the query:
				ASK.WebServiceWrapper.CrmSdk.QueryExpression query = new ASK.WebServiceWrapper.CrmSdk.QueryExpression();
				query.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.annotation.ToString();
				query.ColumnSet = columns;
				query.Criteria = filter;
				// The final order comes from SortNotes, which re-sorts the notes from all records
				// together.
				query.Orders = new ASK.WebServiceWrapper.CrmSdk.OrderExpression[] { descOrder };

				//execute the query:
				ASK.WebServiceWrapper.CrmSdk.BusinessEntityCollection result = serviceWrapper.crmService.RetrieveMultiple(query);

				return result.BusinessEntities;
			}
			catch
			{
				return new ASK.WebServiceWrapper.CrmSdk.BusinessEntity[0];
			}
		}
		
		/// <summary>
		/// Builds the HTML "from" label shown with a note. Given an account named "X &amp; Y", it
		/// returns &lt;strong&gt;&lt;font color="#970000"&gt; from X &amp;amp; Y
		/// (ACCOUNT)&lt;/font&gt;&lt;/strong&gt;.
		/// </summary>
		private string GetName(string id, ShowNotes.crmEntity type)
		{
			// Kept when the lookup throws or when it does not find exactly one record.
			string returnValue = "Unknown Entity";

			try
			{

				//First build the columnset:
				ASK.WebServiceWrapper.CrmSdk.ColumnSet columns = new ASK.WebServiceWrapper.CrmSdk.ColumnSet();
				ASK.WebServiceWrapper.CrmSdk.ConditionExpression condition = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression();

				// This switch picks the column set and key attribute, and the switch further down
				// picks the entity name. The two must list the same types with matching
				// attributes.
				switch(type)
				{
					case crmEntity.ACCOUNT:
						columns.Attributes = new string[] {"accountid","name"};
						condition.AttributeName = "accountid";
						break;
					
					case crmEntity.CASE:
						columns.Attributes = new string[] {"incidentid","title"};
						condition.AttributeName = "incidentid";
						break;

					case crmEntity.CONTACT:
						columns.Attributes = new string[] {"contactid","fullname"};
						condition.AttributeName = "contactid";
						break;

					case crmEntity.OPPORTUNITY:
						columns.Attributes = new string[] {"opportunityid","name"};
						condition.AttributeName = "opportunityid";
						break;

					case crmEntity.ACTIVITY:
						columns.Attributes = new string[] {"activityid","description"};
						condition.AttributeName = "activityid";
						break;
				}
							
				//build up ConditionExpression
				
				condition.Operator = ASK.WebServiceWrapper.CrmSdk.ConditionOperator.Equal;
				condition.Values = new string[] {id};
        					
				//build up the filter:
				ASK.WebServiceWrapper.CrmSdk.FilterExpression filter = new ASK.WebServiceWrapper.CrmSdk.FilterExpression();
				filter.FilterOperator = ASK.WebServiceWrapper.CrmSdk.LogicalOperator.And;
				filter.Conditions = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression[] { condition };
					
				//build up the query:
				ASK.WebServiceWrapper.CrmSdk.QueryExpression query = new ASK.WebServiceWrapper.CrmSdk.QueryExpression();

				switch(type)
				{
					case crmEntity.ACCOUNT:
						query.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.account.ToString();
						break;
					
					case crmEntity.CASE:
						query.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.incident.ToString();
						break;

					case crmEntity.CONTACT:
						query.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.contact.ToString();
						break;

					case crmEntity.OPPORTUNITY:
						query.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.opportunity.ToString();
						break;

					case crmEntity.ACTIVITY:
						query.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.activitypointer.ToString();
						break;
				}
				
				query.ColumnSet = columns;
				query.Criteria = filter;

				//execute the query:
				ASK.WebServiceWrapper.CrmSdk.BusinessEntityCollection result = serviceWrapper.crmService.RetrieveMultiple(query);

				// Zero or several matches leave the default name.
				if(result.BusinessEntities.GetLength(0) == 1)
				{
					switch(type)
					{
						case crmEntity.ACCOUNT:
							// If the as-cast yields null, reading the name throws. The empty catch
							// below then keeps the default "Unknown Entity".
							returnValue = (result.BusinessEntities.GetValue(0) as ASK.WebServiceWrapper.CrmSdk.account).name;
							break;
					
						case crmEntity.CASE:
							returnValue = (result.BusinessEntities.GetValue(0) as ASK.WebServiceWrapper.CrmSdk.incident).title;
							break;

						case crmEntity.CONTACT:
							returnValue = (result.BusinessEntities.GetValue(0) as ASK.WebServiceWrapper.CrmSdk.contact).fullname;
							break;

						case crmEntity.OPPORTUNITY:
							returnValue = (result.BusinessEntities.GetValue(0) as ASK.WebServiceWrapper.CrmSdk.opportunity).name;
							break;

						case crmEntity.ACTIVITY:
							returnValue = (result.BusinessEntities.GetValue(0) as ASK.WebServiceWrapper.CrmSdk.activitypointer).description;
							break;
					}
				}

			}
			catch
			{
			}

			//Display for NoteItem

			returnValue = System.Web.HttpUtility.HtmlEncode(returnValue);

			// Activities get the literal suffix (<activitytype>). Every other type shows its enum
			// name, e.g. "(CASE)".
			if(type == crmEntity.ACTIVITY)
				return "<strong><font color=\"#970000\"> from " + returnValue + " (<activitytype>)</font></strong>";
			else
				return "<strong><font color=\"#970000\"> from " + returnValue + " (" + type.ToString() + ")</font></strong>";

		}

		/// <summary>
		/// Selection sort, newest first. Each pass scans the remaining items, takes the one with
		/// the latest createdon, moves it to the result and removes it from the input, so it costs
		/// about n² comparisons. The caller's list is left empty.
		/// </summary>
		private System.Collections.ArrayList SortNotes(System.Collections.ArrayList unsorteditems)
		{
			System.Collections.ArrayList returnValue = new System.Collections.ArrayList();
			
			NoteItem tmpItem = null;

			// Worked case, with times [t2, t5, t3]: pass one picks t5 at index 1, pass two picks
			// t3, pass three picks t2. The result is [t5, t3, t2].
			while(unsorteditems.Count > 0)
			{
				int index = 0;

				for(int i = 0; i<unsorteditems.Count;i++)
				{
					if(tmpItem == null)
					{
						//First time
						tmpItem = unsorteditems[i] as NoteItem;
					}
					else if(this.IsAEarlierThanB(tmpItem.TheNote.createdon,(unsorteditems[i] as NoteItem).TheNote.createdon))
					{
						// Only a strictly later time replaces the current pick, so among equal
						// times the item nearest the front wins.
						tmpItem = unsorteditems[i] as NoteItem;
						index = i;
					}
				}

				// index stays 0 when the first item is already the latest, which matches how
				// tmpItem was seeded at i = 0.
				unsorteditems.RemoveAt(index);

				returnValue.Add(tmpItem);

				// Cleared so that the next pass seeds from the first remaining item.
				tmpItem = null;
					
			}


			return returnValue;
		}

		/// <summary>
		/// Both values are parsed from the CRM date strings on every comparison. A value that does
		/// not parse throws, and the catch in Page_Load then shows its message in place of the notes.
		/// </summary>
		private bool IsAEarlierThanB(ASK.WebServiceWrapper.CrmSdk.CrmDateTime a, ASK.WebServiceWrapper.CrmSdk.CrmDateTime b)
		{
			// DateTime.Parse uses the current thread culture to read the string.
			DateTime aTime = System.DateTime.Parse(a.Value);
			DateTime bTime = System.DateTime.Parse(b.Value);

			// Equal times return false, which is what keeps ties in their original order in
			// SortNotes.
			if(aTime < bTime)
				return true;
			else
				return false;

		}

		/// <summary>
		/// Builds the page title by looking the id up as an account. "X &amp; Y" gives "Show All
		/// Notes for X &amp;amp; Y".
		/// </summary>
		private string GetAccountName(string id)
		{
			try
			{
				//First build the columnset:
				ASK.WebServiceWrapper.CrmSdk.ColumnSet columns = new ASK.WebServiceWrapper.CrmSdk.ColumnSet();
				columns.Attributes = new string[] {"accountid","name"};
							
				//build up ConditionExpression
				ASK.WebServiceWrapper.CrmSdk.ConditionExpression condition = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression();
				condition.AttributeName = "accountid";
				condition.Operator = ASK.WebServiceWrapper.CrmSdk.ConditionOperator.Equal;
				condition.Values = new string[] {id};
        					
				//build up the filter:
				ASK.WebServiceWrapper.CrmSdk.FilterExpression filter = new ASK.WebServiceWrapper.CrmSdk.FilterExpression();
				filter.FilterOperator = ASK.WebServiceWrapper.CrmSdk.LogicalOperator.And;
				filter.Conditions = new ASK.WebServiceWrapper.CrmSdk.ConditionExpression[] { condition };
					
				//build up the query:
				ASK.WebServiceWrapper.CrmSdk.QueryExpression query = new ASK.WebServiceWrapper.CrmSdk.QueryExpression();
				query.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.account.ToString();
				query.ColumnSet = columns;
				query.Criteria = filter;

				//execute the query:
				ASK.WebServiceWrapper.CrmSdk.BusinessEntityCollection result = serviceWrapper.crmService.RetrieveMultiple(query);

				// Anything other than exactly one match gives the plain title.
				if(result.BusinessEntities.Length == 1)
				{
					string returnValue = "Show All Notes";
					returnValue += " for " + System.Web.HttpUtility.HtmlEncode((result.BusinessEntities.GetValue(0) as ASK.WebServiceWrapper.CrmSdk.account).name);
					return returnValue;
				}
				else
				{
					return "Show All Notes";
				}

			}
			catch
			{
				// An exception gives an empty title, unlike the plain "Show All Notes" for no
				// match.
				return string.Empty;
			}
		}
		#endregion
		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent attaches Page_Load before base.OnInit runs, so the handler is
		/// registered before the Load event fires.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
