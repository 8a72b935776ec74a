// Stand-in for the CRM server's records: they load from App_Data/seed.xml when the stand-in starts
// and change only in memory. Queries, retrieves, merges and WhoAmI are really carried out on them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Services.Protocols;
using System.Xml;
using ASK.WebServiceWrapper.CrmSdk;

namespace CrmServer
{
	/// <summary>
	/// What the stand-in knows of each entity it holds.
	/// </summary>
	public class EntityInfo
	{
		public string Name;
		public string DisplayName;
		public int TypeCode;
		public string PrimaryKey;
		public string PrimaryField;

		private EntityInfo(string name, string displayName, int typeCode, string primaryKey, string primaryField)
		{
			Name = name;
			DisplayName = displayName;
			TypeCode = typeCode;
			PrimaryKey = primaryKey;
			PrimaryField = primaryField;
		}

		public static readonly EntityInfo[] All = new EntityInfo[] {
			new EntityInfo("account", "Account", 1, "accountid", "name"),
			new EntityInfo("contact", "Contact", 2, "contactid", "fullname"),
			new EntityInfo("opportunity", "Opportunity", 3, "opportunityid", "name"),
			new EntityInfo("annotation", "Note", 5, "annotationid", "subject"),
			new EntityInfo("systemuser", "User", 8, "systemuserid", "fullname"),
			new EntityInfo("incident", "Case", 112, "incidentid", "title"),
			new EntityInfo("organization", "Organization", 1019, "organizationid", "name"),
			new EntityInfo("activitypointer", "Activity", 4200, "activityid", "subject")
		};

		/// <summary>
		/// Names compare case-insensitively; an unknown name gives null.
		/// </summary>
		public static EntityInfo Find(string name)
		{
			foreach (EntityInfo info in All)
			{
				if (string.Equals(info.Name, name, StringComparison.OrdinalIgnoreCase))
					return info;
			}
			return null;
		}
	}

	/// <summary>
	/// One record: its entity and its values as text, by attribute name.
	/// </summary>
	public class Record
	{
		public EntityInfo Entity;
		public Dictionary<string, string> Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public string Id
		{
			get { return Get(Entity.PrimaryKey); }
		}

		public string Get(string attribute)
		{
			string value;
			return Values.TryGetValue(attribute, out value) ? value : null;
		}
	}

	public class CrmStore
	{
		private static readonly string[] Lookups = new string[] { "parentaccountid", "primarycontactid", "parentcustomerid", "customerid", "regardingobjectid", "objectid", "businessunitid", "organizationid" };
		private const string DateFormat = "yyyy-MM-ddTHH:mm:ss";

		private static CrmStore current;
		private static readonly object sync = new object();

		private readonly List<Record> records = new List<Record>();
		private Guid defaultUserId;

		/// <summary>
		/// The records of this run of the stand-in, loaded from the seed file on first use.
		/// </summary>
		public static CrmStore Current
		{
			get
			{
				lock (sync)
				{
					if (current == null)
						current = Load(HttpRuntime.AppDomainAppPath + "App_Data/seed.xml");
					return current;
				}
			}
		}

		/// <summary>
		/// The seed file holds one element per record, named after its entity, with its values as
		/// attributes; the root's defaultuser is the user WhoAmI answers without a caller id.
		/// </summary>
		public static CrmStore Load(string seedPath)
		{
			XmlDocument seed = new XmlDocument();
			seed.Load(seedPath);

			CrmStore store = new CrmStore();
			store.defaultUserId = new Guid(seed.DocumentElement.GetAttribute("defaultuser"));
			foreach (XmlNode node in seed.DocumentElement.ChildNodes)
			{
				if (node.NodeType != XmlNodeType.Element)
					continue;
				Record record = new Record();
				record.Entity = EntityInfo.Find(node.Name);
				if (record.Entity == null)
					throw new InvalidOperationException("The seed names an unknown entity: " + node.Name);
				foreach (XmlAttribute attribute in node.Attributes)
				{
					record.Values[attribute.Name] = attribute.Value;
				}
				store.records.Add(record);
			}
			return store;
		}

		public BusinessEntityCollection RetrieveMultiple(QueryBase query)
		{
			QueryExpression expression = query as QueryExpression;
			EntityInfo entity = EntityInfo.Find(query.EntityName);
			if (expression == null || entity == null)
				throw new SoapException("Only a QueryExpression on a known entity can be run.", SoapException.ClientFaultCode);

			lock (sync)
			{
				List<Record> found = new List<Record>();
				foreach (Record record in records)
				{
					if (record.Entity == entity && Matches(record, expression.Criteria))
						found.Add(record);
				}
				if (expression.Orders != null && expression.Orders.Length > 0)
					found = Sort(found, expression.Orders);

				BusinessEntityCollection result = new BusinessEntityCollection();
				result.BusinessEntities = new BusinessEntity[found.Count];
				for (int i = 0; i < found.Count; i++)
				{
					result.BusinessEntities[i] = ToEntity(found[i], query.ColumnSet);
				}
				return result;
			}
		}

		public Response Execute(Request request, CallerId caller)
		{
			lock (sync)
			{
				if (request is RetrieveRequest)
					return Retrieve((RetrieveRequest)request);
				if (request is MergeRequest)
					return Merge((MergeRequest)request);
				if (request is WhoAmIRequest)
					return WhoAmI(caller);
				throw new SoapException("The stand-in does not carry out " + request.GetType().Name + ".", SoapException.ClientFaultCode);
			}
		}

		private Response Retrieve(RetrieveRequest request)
		{
			TargetRetrieveDynamic target = request.Target as TargetRetrieveDynamic;
			if (target == null)
				throw new SoapException("The retrieve needs a TargetRetrieveDynamic.", SoapException.ClientFaultCode);
			Record record = Find(target.EntityName, target.EntityId);

			RetrieveResponse response = new RetrieveResponse();
			if (request.ReturnDynamicEntities)
				response.BusinessEntity = ToDynamicEntity(record, request.ColumnSet);
			else
				response.BusinessEntity = ToEntity(record, request.ColumnSet);
			return response;
		}

		/// <summary>
		/// The master takes the values of UpdateContent; the subordinate's contacts move to the
		/// master, and the subordinate becomes Inactive. Both count as changed now.
		/// </summary>
		private Response Merge(MergeRequest request)
		{
			TargetMergeAccount target = request.Target as TargetMergeAccount;
			if (target == null)
				throw new SoapException("The stand-in merges accounts only.", SoapException.ClientFaultCode);
			if (target.EntityId == request.SubordinateId)
				throw new SoapException("A record cannot be merged into itself.", SoapException.ClientFaultCode);
			Record master = Find("account", target.EntityId);
			Record subordinate = Find("account", request.SubordinateId);

			DynamicEntity update = request.UpdateContent as DynamicEntity;
			if (update != null && update.Properties != null)
			{
				foreach (Property property in update.Properties)
				{
					if (!(property is KeyProperty))
						master.Values[property.Name] = ValueOf(property);
				}
			}

			foreach (Record record in records)
			{
				if (record.Entity.Name == "contact" && SameId(record.Get("parentcustomerid"), subordinate.Id))
					record.Values["parentcustomerid"] = master.Id;
			}
			subordinate.Values["statecode"] = "Inactive";
			string now = DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture);
			master.Values["modifiedon"] = now;
			subordinate.Values["modifiedon"] = now;
			return new MergeResponse();
		}

		/// <summary>
		/// The caller id's user when one is sent, else the seed's default user.
		/// </summary>
		private Response WhoAmI(CallerId caller)
		{
			Guid userId = (caller != null && caller.CallerGuid != Guid.Empty) ? caller.CallerGuid : defaultUserId;
			Record user = Find("systemuser", userId);

			WhoAmIResponse response = new WhoAmIResponse();
			response.UserId = userId;
			response.BusinessUnitId = new Guid(user.Get("businessunitid"));
			response.OrganizationId = new Guid(user.Get("organizationid"));
			return response;
		}

		private Record Find(string entityName, Guid id)
		{
			foreach (Record record in records)
			{
				if (string.Equals(record.Entity.Name, entityName, StringComparison.OrdinalIgnoreCase) && SameId(record.Id, id.ToString()))
					return record;
			}
			throw new SoapException("No " + entityName + " with the id " + id + ".", SoapException.ClientFaultCode);
		}

		#region Queries
		/// <summary>
		/// No filter matches every record. And needs every condition, Or any one.
		/// </summary>
		private static bool Matches(Record record, FilterExpression filter)
		{
			if (filter == null || filter.Conditions == null || filter.Conditions.Length == 0)
				return true;
			bool any = false;
			bool all = true;
			foreach (ConditionExpression condition in filter.Conditions)
			{
				bool match = Matches(record, condition);
				any = any || match;
				all = all && match;
			}
			return filter.FilterOperator == LogicalOperator.Or ? any : all;
		}

		/// <summary>
		/// Text compares without regard to case, as the CRM database does; ids compare with or
		/// without braces. A record without the attribute matches neither Equal nor Like.
		/// </summary>
		private static bool Matches(Record record, ConditionExpression condition)
		{
			string value = record.Get(condition.AttributeName);
			string[] values = condition.Values == null ? new string[0] : condition.Values;
			switch (condition.Operator)
			{
				case ConditionOperator.Equal:
					return value != null && values.Length > 0 && SameId(value, values[0]);
				case ConditionOperator.Like:
					return value != null && values.Length > 0 && Like(value, values[0]);
				default:
					throw new SoapException("The stand-in does not evaluate " + condition.Operator + ".", SoapException.ClientFaultCode);
			}
		}

		private static bool SameId(string a, string b)
		{
			if (a == null || b == null)
				return false;
			return string.Equals(a.Trim().Trim('{', '}'), b.Trim().Trim('{', '}'), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// SQL LIKE: % stands for any run of characters and _ for any one character.
		/// </summary>
		public static bool Like(string value, string pattern)
		{
			StringBuilder regex = new StringBuilder("^");
			foreach (char c in pattern)
			{
				if (c == '%')
					regex.Append(".*");
				else if (c == '_')
					regex.Append('.');
				else
					regex.Append(Regex.Escape(c.ToString()));
			}
			regex.Append('$');
			return Regex.IsMatch(value, regex.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
		}

		/// <summary>
		/// The first order is the main key. Dates compare as dates, other values as text; a
		/// missing value comes before any other.
		/// </summary>
		private static List<Record> Sort(List<Record> found, OrderExpression[] orders)
		{
			List<Record> sorted = new List<Record>(found);
			// Insertion sort keeps records that compare equal in store order.
			for (int i = 1; i < sorted.Count; i++)
			{
				Record item = sorted[i];
				int j = i - 1;
				while (j >= 0 && Compare(sorted[j], item, orders) > 0)
				{
					sorted[j + 1] = sorted[j];
					j--;
				}
				sorted[j + 1] = item;
			}
			return sorted;
		}

		private static int Compare(Record a, Record b, OrderExpression[] orders)
		{
			foreach (OrderExpression order in orders)
			{
				int result = CompareValues(a.Get(order.AttributeName), b.Get(order.AttributeName));
				if (result != 0)
					return order.OrderType == OrderType.Descending ? -result : result;
			}
			return 0;
		}

		private static int CompareValues(string a, string b)
		{
			if (a == null || b == null)
				return (a == null ? 0 : 1) - (b == null ? 0 : 1);
			DateTime da, db;
			if (DateTime.TryParse(a, CultureInfo.InvariantCulture, DateTimeStyles.None, out da) && DateTime.TryParse(b, CultureInfo.InvariantCulture, DateTimeStyles.None, out db))
				return da.CompareTo(db);
			return string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
		}
		#endregion

		#region Records to entities
		private static bool Wanted(string attribute, ColumnSetBase columns)
		{
			ColumnSet set = columns as ColumnSet;
			if (set == null)
				return true;
			foreach (string name in set.Attributes == null ? new string[0] : set.Attributes)
			{
				if (string.Equals(name, attribute, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		/// <summary>
		/// The record as its typed class, with the requested values that the class has a field
		/// for.
		/// </summary>
		private BusinessEntity ToEntity(Record record, ColumnSetBase columns)
		{
			Type type = typeof(BusinessEntity).Assembly.GetType("ASK.WebServiceWrapper.CrmSdk." + record.Entity.Name, true);
			BusinessEntity entity = (BusinessEntity)Activator.CreateInstance(type);
			foreach (KeyValuePair<string, string> pair in record.Values)
			{
				FieldInfo field = type.GetField(pair.Key);
				if (field != null && Wanted(pair.Key, columns))
					field.SetValue(entity, ToValue(pair.Key, pair.Value, field.FieldType));
			}
			return entity;
		}

		/// <summary>
		/// Plain text for a string field; otherwise a value class whose Value field holds the
		/// converted text, with the referred entity's name in its type field where it has one.
		/// </summary>
		private object ToValue(string attribute, string text, Type type)
		{
			if (type == typeof(string))
				return text;
			object value = Activator.CreateInstance(type);
			FieldInfo valueField = type.GetField("Value");
			Type valueType = valueField.FieldType;
			object converted;
			if (valueType == typeof(Guid))
				converted = new Guid(text);
			else if (valueType == typeof(bool))
				converted = text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
			else if (valueType.IsEnum)
				converted = Enum.Parse(valueType, text, true);
			else if (valueType == typeof(string))
				converted = text;
			else
				converted = Convert.ChangeType(text, valueType, CultureInfo.InvariantCulture);
			valueField.SetValue(value, converted);

			FieldInfo typeField = type.GetField("type");
			if (typeField != null)
				typeField.SetValue(value, EntityOf(text));
			return value;
		}

		/// <summary>
		/// The name of the entity that holds a record with this id, or null.
		/// </summary>
		private string EntityOf(string id)
		{
			foreach (Record record in records)
			{
				if (SameId(record.Id, id))
					return record.Entity.Name;
			}
			return null;
		}

		private DynamicEntity ToDynamicEntity(Record record, ColumnSetBase columns)
		{
			List<Property> properties = new List<Property>();
			foreach (KeyValuePair<string, string> pair in record.Values)
			{
				if (Wanted(pair.Key, columns))
					properties.Add(ToProperty(record, pair.Key, pair.Value));
			}
			DynamicEntity entity = new DynamicEntity();
			entity.Name = record.Entity.Name;
			entity.Properties = properties.ToArray();
			return entity;
		}

		private Property ToProperty(Record record, string name, string text)
		{
			Property property;
			if (string.Equals(name, record.Entity.PrimaryKey, StringComparison.OrdinalIgnoreCase))
			{
				KeyProperty key = new KeyProperty();
				key.Value = (Key)ToValue(name, text, typeof(Key));
				property = key;
			}
			else if (name == "ownerid")
			{
				OwnerProperty owner = new OwnerProperty();
				owner.Value = (Owner)ToValue(name, text, typeof(Owner));
				property = owner;
			}
			else if (name == "statecode")
			{
				StateProperty state = new StateProperty();
				state.Value = text;
				property = state;
			}
			else if (name == "createdon" || name == "modifiedon")
			{
				CrmDateTimeProperty date = new CrmDateTimeProperty();
				date.Value = (CrmDateTime)ToValue(name, text, typeof(CrmDateTime));
				property = date;
			}
			else if (Array.IndexOf(Lookups, name) >= 0)
			{
				LookupProperty lookup = new LookupProperty();
				lookup.Value = (Lookup)ToValue(name, text, typeof(Lookup));
				property = lookup;
			}
			else
			{
				StringProperty plain = new StringProperty();
				plain.Value = text;
				property = plain;
			}
			property.Name = name;
			return property;
		}

		private static string ValueOf(Property property)
		{
			if (property is OwnerProperty)
				return ((OwnerProperty)property).Value.Value.ToString();
			if (property is StringProperty)
				return ((StringProperty)property).Value;
			if (property is StateProperty)
				return ((StateProperty)property).Value;
			if (property is CrmDateTimeProperty)
				return ((CrmDateTimeProperty)property).Value.Value;
			if (property is LookupProperty)
				return ((LookupProperty)property).Value.Value.ToString();
			throw new SoapException("The stand-in cannot store a " + property.GetType().Name + ".", SoapException.ClientFaultCode);
		}
		#endregion
	}
}
