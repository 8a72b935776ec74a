/*
 * Registers the page as a virtual directory under the IIS site whose ServerComment contains "CRM"
 * and writes its Web.config during setup, then removes both on uninstall. Install and Uninstall
 * each pick the first site in the metabase whose comment contains "CRM" in any case. Install adds
 * a directory named by virtualDirName that points at the "dst" install parameter, makes it an
 * application, and writes a Web.config holding the service URLs that Page_Load reads. Uninstall
 * deletes that directory and the Web.config found through the registry, ignoring every failure so
 * removal carries on.
 */
namespace BeyondDuplicateCheck3
{
	using System;
	using System.Configuration;
	using System.Configuration.Install;
	using System.ComponentModel;
	using System.DirectoryServices;
	using System.IO;
	using System.Collections;
	using Microsoft.Win32;

	[RunInstaller(true)]
	public class DuplicateCheckInstaller : System.Configuration.Install.Installer
	{
		private string virtualDirName = "BeyondDuplicateCheck";
		private string registryName = "BeyondDuplicateCheck";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public DuplicateCheckInstaller()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public override void Install(System.Collections.IDictionary stateSaver) 
		{

			base.Install(stateSaver);

			try 
			{
				DirectoryEntry rootEntry = new DirectoryEntry("IIS://localhost/w3svc");

				string ServerNumber = string.Empty;
				bool foundCRM = false;
				bool found = false;

				foreach (DirectoryEntry dEntry in rootEntry.Children) 
				{
					try 
					{
						// A site whose ServerComment cannot be read throws inside this try and is
						// skipped.
						if(dEntry.Properties["ServerComment"].Value.ToString().ToUpper().IndexOf("CRM") >=0 ) 
						{
							ServerNumber = dEntry.Name.ToString();
							foundCRM = true;
							break;
						}
					} 
					catch
					{
					}	
				}

				if (foundCRM) 
				{
					DirectoryEntry crmEntry = new DirectoryEntry("IIS://localhost/w3svc/" + ServerNumber + "/root");
					foreach (DirectoryEntry dEntry in crmEntry.Children) 
					{
						// Names are compared case-insensitively. An existing directory is left
						// untouched, but Web.config is still rewritten below.
						if (dEntry.Name.ToString().ToUpper() == virtualDirName.ToUpper()) 
						{
							found = true;
							break;
						}
					}
					if (!found) 
					{
						try 
						{
							DirectoryEntry newVDir = crmEntry.Children.Add(virtualDirName, crmEntry.SchemaClassName.ToString());
							// The "dst" parameter is the physical path. It must end with a path
							// separator because "Web.config" is appended to it directly when the
							// file is written; for example, App\ gives App\Web.config.
							newVDir.Properties["Path"].Insert(0, Context.Parameters["dst"].ToString());
							newVDir.CommitChanges();
							// AppCreate with true makes the directory an in-process application,
							// and the second commit saves that change.
							newVDir.Invoke("AppCreate", new Object[] {true });
							newVDir.CommitChanges();
							newVDir.Close();
							crmEntry.Close();
						}
						catch (Exception e) 
						{
							throw new InstallException(e.Message);
						}
					}
				}
				else 
				{
					// Without a matching site, no directory or config is written and setup fails.
					throw new InstallException("Microsoft CRM website not found. Installation abort.");
				}
				rootEntry.Close();

				
				// Passing false overwrites any existing Web.config.
				TextWriter tw = new StreamWriter(Context.Parameters["dst"].ToString() + "Web.config", false);
				tw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
				tw.WriteLine("<configuration>");
				tw.WriteLine("<system.web>");
				tw.WriteLine("    <sessionState mode=\"InProc\" stateConnectionString=\"tcpip=127.0.0.1:42424\" sqlConnectionString=\"data source=127.0.0.1;Trusted_Connection=yes\" cookieless=\"false\" timeout=\"20\"/>");
				tw.WriteLine("</system.web>");
				tw.WriteLine("<appSettings>");
				// The "crm" install parameter becomes the host of both the CRM service URL and the
				// metadata service URL.
				tw.WriteLine("<add key=\"CRMUrl\" value=\"http://" + Context.Parameters["crm"].ToString() + "/mscrmservices/2006/crmservice.asmx\"/>");
                tw.WriteLine("<add key=\"WSUrl\" value=\"http://203.0.113.10/BeyondWebService/BeyondClientService.asmx\" />");
                tw.WriteLine("<add key=\"MetaUrl\" value=\"http://" + Context.Parameters["crm"].ToString() + "/mscrmservices/2006/MetadataService.asmx\"/>");
				tw.WriteLine("<add key=\"IsDebug\" value=\"false\"/>");
				tw.WriteLine("<add key=\"SingleSearchWordLength\" value=\"5\"/>");
				tw.WriteLine("<add key=\"DoubleSearchWordLength\" value=\"7\"/>");
				tw.WriteLine("</appSettings>");
				tw.WriteLine("</configuration>");

				tw.Close();
			}
			catch (Exception e) 
			{
				throw new InstallException(e.Message);
			}
		}


		public override void Uninstall(IDictionary savedState) 
		{
			base.Uninstall(savedState);
			
			try 
			{
				DirectoryEntry rootEntry = new DirectoryEntry("IIS://localhost/w3svc");

				string ServerNumber = string.Empty;
				bool foundCRM = false;
				bool found = false;

				foreach (DirectoryEntry dEntry in rootEntry.Children) {
					try 
					{
						if(dEntry.Properties["ServerComment"].Value.ToString().ToUpper().IndexOf("CRM") >=0 ) 
						{
							ServerNumber = dEntry.Name.ToString();
							foundCRM = true;
							break;
						}
						
					} 
					catch {}	
				}

				if (foundCRM) 
				{
					DirectoryEntry crmEntry = new DirectoryEntry("IIS://localhost/w3svc/" + ServerNumber + "/root");

					string childclass = string.Empty;
					foreach (DirectoryEntry dEntry in crmEntry.Children) 
					{
						if (dEntry.Name.ToString().ToUpper() == virtualDirName.ToUpper()) 
						{
							found = true;
							childclass = dEntry.SchemaClassName.ToString();
							break;
						}
					}
					if (found) 
					{
						try 
						{
							// Deletion goes through the parent site root, naming the child's
							// schema class and the directory name.
							crmEntry.Invoke("Delete", new string[2] {childclass, virtualDirName});
							crmEntry.CommitChanges();
							crmEntry.Close();
						}
						catch 
						{
						}
					}
				}
				rootEntry.Close();
			}
			catch 
			{
			}

			try 
			{
				// InstallationPath must end with a separator, as "dst" must. A missing key or
				// value throws and is ignored, which leaves the file in place.
				RegistryKey key = Registry.LocalMachine;
				key = key.OpenSubKey(@"SOFTWARE\ASK\" + registryName + @"\");
				string PATH = (string)key.GetValue("InstallationPath");
				key.Close();
				File.Delete(PATH + "Web.config");
			}
			catch
			{
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
