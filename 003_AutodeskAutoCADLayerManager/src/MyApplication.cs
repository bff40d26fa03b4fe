using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using Microsoft.Win32;

using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Internal;

namespace Autodesk.AutoCAD.LayerManager
{
	/// <summary>
	/// AutoCAD calls Initialize on load. It does the costly first-time work here so the first LAYER
	/// command opens faster.
	/// </summary>
	public class MyApplication : IExtensionApplication
	{
		public void Terminate()
		{
		}

		public void Initialize()
		{
			//> Preload the WinForms Assembly when AutoCAD loads
			using(Form f = new Form());
			
			//> Preload resources for UI strings
			ResourceManager rm = new ResourceManager(typeof(MainForm));
			// The value is discarded; the call loads the satellite resources for the product's
			// culture up front.
			String resourceString = rm.GetString("panel_.AccessibleDescription", new CultureInfo(AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid, true));

			//> Preload Utils to allow access to low-level database routines
			ResourceUtil test = new ResourceUtil();
			Utils preloadtest = new Utils();
		}
	}
	
	public class Commands
	{
		/// <summary>
		/// Static, so extensions load once per session even though AutoCAD may create Commands per
		/// document.
		/// </summary>
		private static bool firstInvoke_ = true;
		PropertyDescriptor sortProperty_;
		ListSortDirection direction_;
		
		public  PropertyDescriptor SortProperty
		{
			get
			{
				return sortProperty_;
			}
			set
			{
				sortProperty_ = value;
			}
		}

		public ListSortDirection SortDirection
		{
			get
			{
				return direction_;
			}
			set
			{
				direction_ = value;
			}
		}

		/// <summary>
		/// Each value under the key names one extension to load. Failures are swallowed so one
		/// broken extension cannot stop the others or the command. A missing key means no
		/// extensions.
		/// </summary>
		private void LoadExtensions()
		{
			string key = HostApplicationServices.Current.RegistryProductRootKey + "\\Applications\\AcLayer\\Extensions";
			using (RegistryKey rootKey = Registry.LocalMachine.OpenSubKey(key, false))
			{
				if (rootKey != null)
				{
					string[] valueNames = rootKey.GetValueNames();
					for (int i = 0; i < valueNames.Length; i++)
					{
						try
						{
							ExtensionLoader.Load((string)rootKey.GetValue(valueNames[i]));
						}
						catch (System.Exception)
						{
						}
					}
				}
			}
		}

        private static Commands current_;
		/// <summary>
		/// This is set only while a command runs and reset to null in finally, so code reached from
		/// the dialog can find the invoking instance; at other times it is null.
		/// </summary>
		public static Commands Current
		{
			get
			{
				return current_;
			}
		}

#region Commands for AutoCAD

		[CommandMethod("AcLayerCommands", "layer", "layer", CommandFlags.Session)]
		public void Layer()
		{
			current_ = this;
			try
			{
				if (firstInvoke_)
				{
					LoadExtensions();
					firstInvoke_ = false;
				}
				Application.DocumentManager.MdiActiveDocument.TransactionManager.EnableGraphicsFlush(true);
				MainForm.RunForm(Application.MainWindow, Application.DocumentManager.MdiActiveDocument.Database, null);
				AutoCAD.Internal.LayerUtilities.UseCurrentLayerFilter = true;
			}
			finally
			{
				current_ = null;
			}
			// Collects twice around WaitForPendingFinalizers so objects freed by finalizers from
			// the closed dialog are also reclaimed before control returns.
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
			System.GC.Collect();
		}

		[CommandMethod("AcLayerCommands", "+layer", "+layer", CommandFlags.Session)]
		public void LayerPlus()
		{
			current_ = this;
			try
			{
				if (firstInvoke_)
				{
					LoadExtensions();
					firstInvoke_ = false;
				}

				// Builds a slash-separated list of filter names for the prompt. sc[0] is the
				// default, so CollectNames must add at least one name or the indexing throws.
				LayerFilterTree tree = Application.DocumentManager.MdiActiveDocument.Database.LayerFilters;
				StringCollection sc = new StringCollection();
				MainForm.CollectNames(tree.Root, sc);
				StringBuilder str = new StringBuilder();
				foreach (string s in sc)
				{
					str.Append(str.Length > 0 ? "/" + s : s);
				}

				PromptStringOptions p = new PromptStringOptions(string.Format(LocalResources.GetString("LayerEx_CLI_Prompt"), str, sc[0]));
				p.AllowSpaces = true;

				PromptResult r = Application.DocumentManager.MdiActiveDocument.Editor.GetString(p);
					{
					switch (r.Status)
					{
						case PromptStatus.OK:
							string layerName;
							// An empty reply takes the default filter. Any other reply is trimmed,
							// because AllowSpaces lets names contain inner spaces.
							if (r.StringResult == "")
								layerName = sc[0];
							else
								layerName = r.StringResult.Trim();

							LayerFilter layerFilter = LayerViewManager.FindFilterWorker(layerName, tree.Root);
							if (layerFilter != null)
							{
								Application.DocumentManager.MdiActiveDocument.TransactionManager.EnableGraphicsFlush(true);
								MainForm.RunForm(Application.MainWindow, Application.DocumentManager.MdiActiveDocument.Database, layerFilter);
								AutoCAD.Internal.LayerUtilities.UseCurrentLayerFilter = true;
							}
							else
							{
								Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(LocalResources.GetString("Invalid_FilterName"));
							}
							break;
						// Cancel and other statuses exit without opening the dialog.
						default:
							break;
					}
				}
			}
			finally
			{
				current_ = null;
			}
		}
#endregion
	}
		/// <summary>
		/// GlobalResources - a class to handle access to resources stored in the global
		/// location. Resources stored in the location are for use by the tool and do not
		/// require localization.
		/// </summary>
	public class GlobalResources
	{
		private static ResourceManager rm_;

		/// <summary>
		/// GetObject - given a string name of a resource, this function returns the
		/// non-localizable resource.
		/// </summary>
		/// <param name="name">
		/// resource name
		/// </param>
		/// <returns>
		/// object
		/// </returns>
		public static object GetObject(string name)
		{
			// Created lazily on first use. This is not synchronized, but it is only called from
			// the UI thread. The invariant culture is used because these resources are not
			// localized.
			if (rm_ == null)
			{
				rm_ = new ResourceManager(typeof(GlobalResources));
			}
			return rm_.GetObject(name, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// LocalResources - a class to handle access to resources stored in the local
	/// location. Resources stored in the location are SATELLITE resources and are
	/// intended to be localized.
	/// </summary>
	public class LocalResources
	{
		private static ResourceManager rm_;

		/// <summary>
		/// GetString - given a string name of a resource, this function returns the 
		/// string value stored as the resource.
		/// </summary>
		/// <param name="name">
		/// resource name
		/// </param>
		/// <returns>
		/// string
		/// </returns>
		public static string GetString(string name)
		{
			// Created lazily. Lookups use the current UI culture so satellite assemblies apply.
			if (rm_ == null) 
			{
				rm_ = new ResourceManager(typeof(LocalResources));
			}
			return rm_.GetString(name);
		}
	}
}
