/*
 * Sets up and removes the web application inside the Microsoft CRM site on the local IIS, and
 * renders CRM notes as HTML blocks. Install finds the CRM site through the IIS metabase, adds a
 * virtual directory that points at the setup's dst folder, and writes a Web.config whose service
 * URLs are built from the crm parameter. Uninstall removes both. CRMServer reads CRMUrl back out
 * of that config to get the host, which NoteItem puts into attachment links and double-click
 * handlers. Callers set NoteItem.first before rendering so the first block gets the larger top
 * gap.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Collections;
using System.Configuration.Install;
using System.DirectoryServices;
using System.ComponentModel;
using Microsoft.Win32;
using ASK.WebServiceWrapper;
using ASK.WebServiceWrapper.CrmSdk;

namespace BeyondNotes {
	#region Installer
	/// <summary>
	/// RunInstaller(true) lets installer tools find and run this class as a custom action.
	/// </summary>
	[RunInstaller(true)]
	public class BeyondNotesInstaller : System.Configuration.Install.Installer {
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Name of the IIS virtual directory; Install and Uninstall both compare it
		/// case-insensitively.
		/// </summary>
		private string virtualDirName = "BeyondNotes";
		/// <summary>
		/// Last segment of the HKLM key under SOFTWARE\ASK that Uninstall reads the installation
		/// path from.
		/// </summary>
		private string registryName = "BeyondNotes";

		public BeyondNotesInstaller() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		public override void Install(System.Collections.IDictionary stateSaver) {
			base.Install( stateSaver );
			try {
				DirectoryEntry oDirRoot = new DirectoryEntry("IIS://localhost/w3svc");
				string strNodeName = string.Empty;
				bool bCRMFound = false;
				bool bNameOccupied = false;
				// Picks the first site whose ServerComment contains "CRM" in any case; a site with
				// no ServerComment throws here and is skipped by the empty catch.
				foreach (DirectoryEntry oChildNode in oDirRoot.Children) {
					try {
						if (oChildNode.Properties["ServerComment"].Value.ToString().ToUpper().IndexOf("CRM") >= 0) {
							strNodeName = oChildNode.Name.ToString();
							bCRMFound = true;
							break;
						}
					}
					catch {}
				}
				if (bCRMFound) {
					DirectoryEntry oDirVirtualRoot = new DirectoryEntry("IIS://localhost/w3svc/" + strNodeName + "/root");
					foreach (DirectoryEntry oChildNode in oDirVirtualRoot.Children) {
						if (oChildNode.Name.ToString().ToUpper() == virtualDirName.ToUpper()) {
							bNameOccupied = true;
							break;
						}
					}
					// If the name is already taken, nothing is created, but Web.config is still
					// rewritten below.
					if (!bNameOccupied) {
						try {
							// The new entry reuses the root's schema class, so it is created as
							// the same kind of node as the site root.
							DirectoryEntry newVirtualDir = oDirVirtualRoot.Children.Add(virtualDirName, oDirVirtualRoot.SchemaClassName.ToString());
							newVirtualDir.Properties["Path"].Insert(0, Context.Parameters["dst"].ToString());
							newVirtualDir.CommitChanges();
							// AppCreate(true) turns the directory into an application; the second
							// commit saves that change.
							newVirtualDir.Invoke("AppCreate", new object[] { true });
							newVirtualDir.CommitChanges();
							newVirtualDir.Close();
							oDirVirtualRoot.Close();
						}
						catch (Exception ex) {
							throw new InstallException(ex.Message);
						}
					}
				}
				else {
					throw new InstallException("Microsoft CRM website not found. Installation abort.");
				}
				oDirRoot.Close();
				// Add Config file
				TextWriter tw = new StreamWriter(Context.Parameters["dst"].ToString() + "Web.config", false);
				tw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
				tw.WriteLine("<configuration>");
				tw.WriteLine("<system.web>");
				tw.WriteLine("</system.web>");
				tw.WriteLine("<appSettings>");
				tw.WriteLine("<add key=\"CRMUrl\" value=\"http://" + Context.Parameters["crm"].ToString() + "/mscrmservices/2006/crmservice.asmx\"/>");
				tw.WriteLine("<add key=\"WSUrl\" value=\"http://203.0.113.10/BeyondWebService/BeyondClientService.asmx\" />");
				tw.WriteLine("<add key=\"MetaUrl\" value=\"http://" + Context.Parameters["crm"].ToString() + "/mscrmservices/2006/MetadataService.asmx\"/>");
				tw.WriteLine("<add key=\"IsDebug\" value=\"false\"/>");
				tw.WriteLine("</appSettings>");
				tw.WriteLine("</configuration>");
				tw.Close();
			}
			catch (Exception ex) {
				// Any failure, including a missing dst or crm parameter, surfaces as an
				// InstallException that carries the original message.
				throw new InstallException(ex.Message);
			}
			
		}
		
		public override void Uninstall(System.Collections.IDictionary savedState) {
			base.Uninstall(savedState);
			try {
				DirectoryEntry oDirRoot = new DirectoryEntry("IIS://localhost/w3svc");
				string strNodeName = string.Empty;
				bool bCRMFound = false;
				bool bNameOccupied = false;
				foreach (DirectoryEntry oChildNode in oDirRoot.Children) {
					try {
						if (oChildNode.Properties["ServerComment"].Value.ToString().ToUpper().IndexOf("CRM") >= 0) {
							strNodeName = oChildNode.Name.ToString();
							bCRMFound = true;
							break;
						}
					}
					catch {}
				}
				if (bCRMFound) {
					DirectoryEntry oDirVirtualRoot = new DirectoryEntry("IIS://localhost/w3svc/" + strNodeName + "/root");
					string strType = string.Empty;
					foreach (DirectoryEntry oChildNode in oDirVirtualRoot.Children) {
						if (oChildNode.Name.ToString().ToUpper() == virtualDirName.ToUpper()) {
							bNameOccupied = true;
							strType = oChildNode.SchemaClassName.ToString();
							break;
						}
					}
					if (bNameOccupied) {
						try {
							// The parent's Delete method needs the child's class and name, which
							// is why strType was taken from the matching child.
							oDirVirtualRoot.Invoke("Delete", new string[] { strType, virtualDirName });
							oDirVirtualRoot.CommitChanges();
							oDirVirtualRoot.Close();
						}
						catch {}
					}
				}
				oDirRoot.Close();
			}
			catch {}
			
			try {
				RegistryKey oReg = Microsoft.Win32.Registry.LocalMachine;
				// If the key is missing, OpenSubKey returns null and the next call throws; the
				// empty catch then leaves Web.config in place.
				oReg = oReg.OpenSubKey("SOFTWARE\\ASK\\" + registryName + "\\");
				string strPath = (string)oReg.GetValue("InstallationPath");
				oReg.Close();
				File.Delete(strPath + "Web.config");
			}
			catch {}
		}
		
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
	}
	#endregion
	
	#region Functions
	public class Functions {
		public Functions() {}

		public static string CRMServer() {
			try {
				string strSvr = System.Configuration.ConfigurationSettings.AppSettings["CRMUrl"];
				int index = strSvr.IndexOf("//") + 2;
				int length = strSvr.IndexOf("/", index) - index;
				return strSvr.Substring(index, length);
			}
			catch { return ""; }
		}
	}
	#endregion
	/// <summary>
	/// One CRM annotation rendered as an HTML table whose block opens the note on a double-click.
	/// </summary>
	public class NoteItem {
		private annotation	note		= null;
		private string		noteid		= null;
		private ShowNotes.crmEntity	entityType;
		private string		name		= null;
		// Kept per thread, so pages rendering at once do not share it; each page sets it first.
		[ThreadStatic]
		public	static bool	first		= true;
		// Line segment for display
		private static string bottomline	= "</DIV></TD><TD width=\"15\"></TD></TR><TR><TD height=\"7.5\"></TD></TR></table>";
		private static string firstline	= "<table cellSpacing=\"0\" cellPadding=\"0\" width=\"100%\"><TR><TD height=\"15\"></TD></TR><TR><TD width=\"15\"></TD><TD><DIV class=\"tab\" style=\"DISPLAY: inline; POSITION: relative\" MS_POSITIONING=\"GridLayout\" ondblclick='ShowNoteItem(\"<noteid>\",\"<serverurl>\")' onmouseover='this.style.cursor = \"hand\"'>";
		private static string topline		= "<table cellSpacing=\"0\" cellPadding=\"0\" width=\"100%\"><TR><TD height=\"7.5\"></TD></TR><TR><TD width=\"15\"></TD><TD><DIV class=\"tab\" style=\"DISPLAY: inline; POSITION: relative\" MS_POSITIONING=\"GridLayout\" ondblclick='ShowNoteItem(\"<noteid>\",\"<serverurl>\")' onmouseover='this.style.cursor = \"hand\"'>";
		
		public NoteItem() {}
        /// <summary>
        /// Takes the id from the annotation. The string-id constructor leaves note null, and
        /// ToString then returns an empty string until TheNote is set.
        /// </summary>
        public NoteItem(annotation argNote, ShowNotes.crmEntity argEntityType, string argName) {
            this.note = argNote;
            this.noteid = argNote.annotationid.Value.ToString();
            this.entityType = argEntityType;
            this.name = argName;
        }
        public NoteItem(string argNoteId, ShowNotes.crmEntity argEntityType, string argName) {
            this.noteid = argNoteId;
            this.entityType = argEntityType;
            this.name = argName;
        }
        public override string ToString() {
            string line = string.Empty;
            string content = string.Empty;
            try {
                // The result is stored back into name, so a later call finds no placeholder left.
                this.name = this.name.Replace("<activitytype>", "ACTIVITY : " + this.note.objecttypecode.Value.ToUpper());
                // Subject and note text only have < and > escaped. The date is reparsed and
                // printed in the server's culture.
                content = "<strong>Title : " + (note.subject == null ? string.Empty : note.subject.Replace("<", "&lt;").Replace(">", "&gt;")) + "</strong><br>" + this.name + " <strong>(" + DateTime.Parse(this.note.createdon.Value.ToString()).ToString() + ")</strong></br><hr>";
                if (this.note.notetext != null) content += note.notetext.Replace("<", "&lt;").Replace(">", "&gt;");
                else content += "<font color=\"#FF0000\">This note does not contain any content.</font>";
                if (!this.note.isdocument.IsNull) {
                    if (this.note.isdocument.Value) {
                        // Format "#,###" turns 12345 into "12,345" and a size of 0 into an empty
                        // string.
                        content += "<hr><strong>Attachment : </strong><a href='http://" + Functions.CRMServer() + "/Activities/Attachment/download.aspx?AttachmentType=5&AttachmentId=" + this.note.annotationid.Value + "'>" + System.Web.HttpUtility.HtmlEncode(this.note.filename) + "</a> (" + this.note.filesize.Value.ToString("#,###") + " Byte(s))";
                    }
                }
                // firstline differs from topline only in its top spacer height, 15 instead of 7.5.
                // ToString never resets first, so the caller does that.
                line = first ? firstline : topline;
                line = line.Replace("<noteid>", this.note.annotationid.Value.ToString());
                line = line.Replace("<serverurl>", Functions.CRMServer());
            }
            catch { return string.Empty; }
            return line + content + bottomline;
        }
        /// <summary>
        /// Uses firstline as it is, so its placeholders stay in the output.
        /// </summary>
        public static string NoneFoundHTML() {
            return firstline + "<strong>No Notes Found.</strong>" + bottomline;
        }
		public annotation TheNote {
			get{return this.note;}
			set{this.note = value;}
		}
	}
}
