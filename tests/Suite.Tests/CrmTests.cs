using System;
using System.Net;
using ASK.WebServiceWrapper;
using ASK.WebServiceWrapper.CrmSdk;
using BeyondDuplicateCheck3;
using Xunit;

namespace Suite.Tests
{
	/// <summary>
	/// The CRM proxies that CrmWrapper builds, against the CRM service stand-in.
	/// </summary>
	[Collection("stack")]
	public class CrmTests
	{
		internal static QueryExpression Query(string entity, string[] columns, LogicalOperator op, params ConditionExpression[] conditions)
		{
			ColumnSet set = new ColumnSet();
			set.Attributes = columns;
			FilterExpression filter = new FilterExpression();
			filter.FilterOperator = op;
			filter.Conditions = conditions;
			QueryExpression query = new QueryExpression();
			query.EntityName = entity;
			query.ColumnSet = set;
			query.Criteria = filter;
			return query;
		}

		internal static ConditionExpression Condition(string attribute, ConditionOperator op, string value)
		{
			ConditionExpression condition = new ConditionExpression();
			condition.AttributeName = attribute;
			condition.Operator = op;
			condition.Values = new string[] { value };
			return condition;
		}

		[Fact]
		public void RetrieveMultipleEvaluatesLikeAndOrInTheRequestedOrderWithOnlyTheRequestedColumns()
		{
			// Like is anchored and ignores case: "%holdings%" matches any name containing it, and
			// "ibm" matches only a name equal to "IBM".
			QueryExpression query = Query("account", new string[] { "name", "modifiedon" }, LogicalOperator.Or,
				Condition("name", ConditionOperator.Like, "%holdings%"), Condition("name", ConditionOperator.Like, "ibm"));
			OrderExpression order = new OrderExpression();
			order.AttributeName = "modifiedon";
			order.OrderType = OrderType.Descending;
			query.Orders = new OrderExpression[] { order };

			BusinessEntityCollection found = Stack.Wrapper().crmService.RetrieveMultiple(query);

			string[] names = Array.ConvertAll(found.BusinessEntities, delegate(BusinessEntity e) { return ((account)e).name; });
			// Order follows modifiedon, newest first, compared as dates; both "Acme Holdings" are
			// separate records, and records with equal dates keep seed order.
			Assert.Equal(new string[] { "Acme Holdings", "ACME  holdings", "Acme Holdings Europe", "Acme Holdings", "IBM" }, names);
			// accountid was not in the column set, so ToEntity leaves that field unset even though
			// the record has a value.
			Assert.Null(((account)found.BusinessEntities[0]).accountid);
			Assert.Null(((account)found.BusinessEntities[0]).telephone1);

			// No name both contains "holdings" and equals "ibm", so And finds nothing.
			query.Criteria.FilterOperator = LogicalOperator.And;
			Assert.Empty(Stack.Wrapper().crmService.RetrieveMultiple(query).BusinessEntities);
		}

		[Fact]
		public void MergeAccountsMakesTheSubordinateInactiveMovesItsContactsAndFillsWhatTheMasterLacks()
		{
			Guid master = new Guid("a0000000-0000-0000-0000-00000000000c");
			Guid subordinate = new Guid("a0000000-0000-0000-0000-00000000000d");
			CrmService service = Stack.Wrapper().crmService;

			Assert.True(Merge.MergeAccounts(master, subordinate, service, true));

			// SameId strips braces and ignores case, so the braced upper-case id still matches the
			// subordinate.
			BusinessEntityCollection state = service.RetrieveMultiple(Query("account", new string[] { "name", "statecode", "fax" }, LogicalOperator.Or,
				Condition("accountid", ConditionOperator.Equal, master.ToString()), Condition("accountid", ConditionOperator.Equal, "{" + subordinate.ToString().ToUpper() + "}")));
			// No orders are given, so the two accounts arrive in seed order.
			Assert.Equal(AccountState.Active, ((account)state.BusinessEntities[0]).statecode.Value);
			// The expected fax is one the master only has after the merge.
			Assert.Equal("07 3000 5001", ((account)state.BusinessEntities[0]).fax);
			Assert.Equal(AccountState.Inactive, ((account)state.BusinessEntities[1]).statecode.Value);
			BusinessEntityCollection contacts = service.RetrieveMultiple(Query("contact", new string[] { "fullname" }, LogicalOperator.And,
				Condition("parentcustomerid", ConditionOperator.Equal, master.ToString())));
			Assert.Equal("Hank Scorpio", ((contact)contacts.BusinessEntities[0]).fullname);

			Assert.False(Merge.MergeAccounts(master, Guid.NewGuid(), service, true));
		}

		[Fact]
		public void RetrieveGivesTheRecordAsADynamicEntityWithKeyOwnerAndValues()
		{
			TargetRetrieveDynamic target = new TargetRetrieveDynamic();
			target.EntityName = "account";
			target.EntityId = new Guid("a0000000-0000-0000-0000-000000000010");
			RetrieveRequest retrieve = new RetrieveRequest();
			retrieve.Target = target;
			// AllColumns is not a ColumnSet, so Wanted passes every attribute through.
			retrieve.ColumnSet = new AllColumns();
			retrieve.ReturnDynamicEntities = true;

			DynamicEntity zenith = (DynamicEntity)((RetrieveResponse)Stack.Wrapper().crmService.Execute(retrieve)).BusinessEntity;

			Assert.Equal("account", zenith.Name);
			Assert.Equal(target.EntityId, ((KeyProperty)Array.Find(zenith.Properties, delegate(Property p) { return p.Name == "accountid"; })).Value.Value);
			// EntityOf finds the owner's id among the systemuser records and puts that entity name
			// in the owner's type field.
			Assert.Equal("systemuser", ((OwnerProperty)Array.Find(zenith.Properties, delegate(Property p) { return p.Name == "ownerid"; })).Value.type);
			Assert.Equal("Zenith Logistics", ((StringProperty)Array.Find(zenith.Properties, delegate(Property p) { return p.Name == "name"; })).Value);
		}

		[Fact]
		public void EveryAuthenticateOverloadReachesTheServiceAndSendsItsCallerId()
		{
			CrmWrapper wrapper = Stack.Wrapper();
			Guid lee = new Guid("5e000000-0000-0000-0000-000000000003");

			// Without a caller id, WhoAmI answers the seed's default user.
			Assert.Equal(new Guid("5e000000-0000-0000-0000-000000000001"), ((WhoAmIResponse)wrapper.AuthenticateCRM().Execute(new WhoAmIRequest())).UserId);
			Assert.Equal(lee, ((WhoAmIResponse)wrapper.AuthenticateCRM(lee).Execute(new WhoAmIRequest())).UserId);
			CrmService named = wrapper.AuthenticateCRM("dana", "secret", "NORTHWIND", lee);
			Assert.Equal("dana", ((NetworkCredential)named.Credentials).UserName);
			WhoAmIResponse who = (WhoAmIResponse)named.Execute(new WhoAmIRequest());
			Assert.Equal(lee, who.UserId);
			// The organization id comes from the organizationid attribute of lee's systemuser
			// record.
			Assert.Equal(new Guid("0f000000-0000-0000-0000-000000000001"), who.OrganizationId);
			Assert.Equal(lee, ((WhoAmIResponse)wrapper.AuthenticateCRM(CredentialCache.DefaultCredentials, lee).Execute(new WhoAmIRequest())).UserId);
			Assert.Equal(Stack.CrmUrl, wrapper.AuthenticateCRM("dana", "secret", "NORTHWIND").Url);
			Assert.Equal(Stack.MetaUrl, wrapper.AuthenticateMetadataCRM("dana", "secret", "NORTHWIND").Url);
		}

		[Fact]
		public void ActivityTypeReadsTheGivenEntitysDisplayNameAndIsEmptyWhenTheServiceCannotBeReached()
		{
			CrmWrapper wrapper = Stack.Wrapper();
			// The display names come from EntityInfo: "account" is "Account" and "incident" is
			// "Case".
			Assert.Equal("Account", Functions.GetActivityType("account", wrapper.AuthenticateMetadataCRM()));
			Assert.Equal("Case", Functions.GetActivityType("incident", wrapper.AuthenticateMetadataCRM()));

			// Points the metadata proxy at a service that does not exist, so the call fails and an
			// empty string is expected.
			wrapper.MetaCrmUrl = Stack.Base + "/mscrmservices/2006/NoSuchService.asmx";
			Assert.Equal(string.Empty, Functions.GetActivityType("account", wrapper.AuthenticateMetadataCRM()));
		}
	}
}
