/*
 * Registers the web application on the local IIS server during setup and removes it again on
 * uninstall. Install uses the IIS ADSI provider to find the first site whose ServerComment
 * contains "CRM", in any letter case. If no "BeyondSms" virtual directory exists under that site's
 * root, it adds one as an application pointing at the "dst" folder, then writes a Web.config there
 * that holds the service URLs. Uninstall finds the same site, deletes the directory, then reads
 * the install path from the registry and deletes Web.config.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ServiceProcess;
using System.Configuration.Install;
using System.DirectoryServices;
using System.IO;
using System.Security.Principal;
using System.DirectoryServices.Protocols;
using System.DirectoryServices.ActiveDirectory;
using Microsoft.Win32;

namespace BeyondSms
{
	/// <summary>
	/// Summary description for BeyondSmsInstaller.
	/// </summary>
	[RunInstaller(true)]
	
	public class BeyondSmsInstaller : System.Configuration.Install.Installer
	{
		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Used both as the name of the created directory and for a case-insensitive match against
		/// the root's existing children.
		/// </summary>
		private string virtualDirName = "BeyondSms";
        /// <summary>
        /// Names the subkey under SOFTWARE\ASK whose InstallationPath value Uninstall reads.
        /// </summary>
        private string registryName = "BeyondSms";

		public BeyondSmsInstaller()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Needs the "dst" and "crm" install parameters. "dst" is joined directly to "Web.config",
		/// so it must end in a separator: "C:\Apps\BeyondSms\" gives
		/// "C:\Apps\BeyondSms\Web.config".
		/// </summary>
		public override void Install(System.Collections.IDictionary stateSaver)
		{
			base.Install(stateSaver);

			DirectoryEntry iisService = new DirectoryEntry("IIS://localhost/w3svc");
			try
			{
				string instance = string.Empty;
				bool crmDetected =  false;
				bool virtualDirDetected = false;

				foreach (DirectoryEntry server in iisService.Children)
				{
					try
					{
						// A site with no ServerComment has a null Value, so ToString throws; the
						// empty catch skips that site, and the first match stops the search.
						if( server.Properties["ServerComment"].Value.ToString().ToUpper().IndexOf("CRM") >= 0)
						{
							instance = server.Name.ToString();
							crmDetected = true;
							break;
						}
					}
					catch
					{
					}
				}

				if(crmDetected)
				{
					DirectoryEntry siteRoot = new DirectoryEntry("IIS://localhost/w3svc/" + instance + "/root");									

					foreach(DirectoryEntry entry in siteRoot.Children)
					{
						if(entry.Name.ToString().ToUpper()==virtualDirName.ToUpper())
						{
							virtualDirDetected = true;
							break;
						}						
					}

					if(!virtualDirDetected)
					{
						try
						{	
							// The new directory takes the same schema class as the site root it is
							// added under.
							DirectoryEntry appVDir = siteRoot.Children.Add( virtualDirName , 
								siteRoot.SchemaClassName.ToString() );

							appVDir.Properties["Path"].Insert(0, Context.Parameters["dst"].ToString() );
							appVDir.CommitChanges();

							// Invoked only after the Path is committed, turning the directory into
							// an IIS application.
							appVDir.Invoke("AppCreate"	, new object[] {true});

							appVDir.CommitChanges();
							appVDir.Close();
							siteRoot.Close();
						}
						catch(Exception ex)
						{
							throw new InstallException(ex.Message);
						}
					}
				}
				else
				{
					// The outer catch rewraps this into a new InstallException carrying the same
					// message.
					throw new InstallException("Microsoft CRM website not found. Installation abort.");
				}
							
				iisService.Close();			

				// Passing false overwrites any existing Web.config instead of appending to it.
				TextWriter tw = new StreamWriter(Context.Parameters["dst"].ToString()  + "Web.config",false); 
				tw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
				tw.WriteLine("<configuration>");
				tw.WriteLine("<system.web>");
				tw.WriteLine("</system.web>");
				tw.WriteLine("<appSettings>");
				tw.WriteLine("<add key=\"CRMServer\" value=\"http://" + Context.Parameters["crm"].ToString() +  "/mscrmservices/2006/crmservice.asmx\"/>");
				tw.WriteLine("<add key=\"BeyondClientService\" value=\"http://203.0.113.10/BeyondWebService/BeyondClientService.asmx\" />");
				tw.WriteLine("</appSettings>");
				tw.WriteLine("</configuration>");
				tw.Close();
			}
			catch(Exception ex)
			{
				throw new InstallException(ex.Message);
			}	  
			finally
			{
				// Released on every path, also when no CRM site is found or a step above throws.
				iisService.Close();
			}

		}
		/// <summary>
		/// Each phase has its own try block that ignores failures, so Web.config is still deleted
		/// when the IIS step fails.
		/// </summary>
		public override void Uninstall(System.Collections.IDictionary savedState)
		{
			base.Uninstall(savedState);

			// Remove Virtual Directory
			try
			{
				DirectoryEntry iisService = new DirectoryEntry("IIS://localhost/w3svc");
			
				string instance = string.Empty;
				bool crmDetected =  false;
				bool virtualDirDetected = false;

				foreach (DirectoryEntry server in iisService.Children)
				{
					try
					{
						if( server.Properties["ServerComment"].Value.ToString().ToUpper().IndexOf("CRM") >= 0)
						{
							instance = server.Name.ToString();
							crmDetected = true;
							break;
						}
					}
					catch
					{
					}
				}

				if(crmDetected)
				{
					DirectoryEntry siteRoot = new DirectoryEntry("IIS://localhost/w3svc/" + instance + "/root");									

					string schemaClass = string.Empty;
					
					foreach(DirectoryEntry entry in siteRoot.Children)
					{
						if(entry.Name.ToString().ToUpper()==virtualDirName.ToUpper())
						{
							virtualDirDetected = true;
							// Kept because the Delete call on the parent needs both the child's
							// class and its name.
							schemaClass = entry.SchemaClassName.ToString() ;
							break;
						}
					}

					if(virtualDirDetected)
					{
						try
						{									
							siteRoot.Invoke("Delete", new string[] {schemaClass, virtualDirName});
							siteRoot.CommitChanges();

							siteRoot.Close();
						}
						catch
						{
						}
					}
				}				
				iisService.Close();
			}
			catch 
			{}
			// Delete Web.config File
			try
			{
				string installationPath;
				RegistryKey localkey = Registry.LocalMachine;
				// If the key is missing, OpenSubKey returns null and the next line throws; the
				// empty catch then leaves the file in place.
				localkey = localkey.OpenSubKey("SOFTWARE\\ASK\\" + registryName + "\\");
				installationPath = (string)localkey.GetValue("InstallationPath");
				localkey.Close();

				File.Delete(installationPath  + "Web.config");
			}
			catch
			{}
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
