/*
 * Static helpers for the pages: look up an entity's display name through the metadata service,
 * pull the host out of a CRM URL, read search word lengths from app settings, and append lines to
 * a log file; all except the logger return a fallback value instead of throwing.
 */
using System;
using ASK.WebServiceWrapper.CrmMetadata;
using System.Configuration;
using System.Reflection;
using System.IO;

namespace BeyondDuplicateCheck3
{
	/// <summary>
	/// Summary description for Functions.
	/// </summary>
	//This is the class we use to write static funtions that any one of 
	//our pages may need to use.
	public class Functions
	{
		#region Methods
	public static string GetActivityType(string id, MetadataService meta) 
		{
			try
			{
				// Any failure in the metadata call yields an empty string.
				EntityMetadata entityMetadata = meta.RetrieveEntityMetadata(id, EntityFlags.All); 
				return (entityMetadata.DisplayName);
			}
			catch
			{
				return String.Empty;
			}
		}
		public static string CRMServer(string CRMUrl) 
		{
			try
			{
				int start = CRMUrl.IndexOf("//") + 2;
				int length = CRMUrl.IndexOf("/", start) - start;
				return (CRMUrl.Substring(start, length)); 
			}
			catch
			{
				return String.Empty;
			}
		}
		public static int SearchWordLength() 
		{
			try
			{
				return (int.Parse(ConfigurationSettings.AppSettings.Get("SingleSearchWordLength")));
			}
			catch
			{
				// Used when the setting is missing or isn't a number.
				return 5;
			}
		}
		
		public static int DoubleSearchWordLength() 
		{
			try
			{
				return (int.Parse(ConfigurationSettings.AppSettings.Get("DoubleSearchWordLength")));
			}
			catch
			{
				return 7;
			}
		}
		public static bool WriteLog(string line) 
		{
			String strcurDirectory = Assembly.GetExecutingAssembly().CodeBase.Substring(8).Replace("/", "\\");
			strcurDirectory = strcurDirectory.Substring(0, strcurDirectory.LastIndexOf("\\"));

			StreamWriter sw = new StreamWriter(strcurDirectory + "\\log.txt", true);
			sw.WriteLine(line);
			sw.Close();
			return true;
		}

		#endregion Methods
	}
}
