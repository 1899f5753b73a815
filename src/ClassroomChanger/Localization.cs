/*
 * Supplies translated UI texts from compiled .resources files in the Localization folder, one per
 * language, named ClassroomChangerLanguage.<id>.resources. GetAvailable scans that folder and
 * builds one instance per file; GetString returns the translation or the caller's default.
 */
using System;
using System.Collections;
using System.IO;

namespace ClassroomChanger
{
	internal class Localization
	{
		private const string ResourceBaseName = "ClassroomChangerLanguage.";
		private const string ResourceExtension = ".resources";
		internal const string CultureDir = ".\\Localization\\";

		private System.Resources.ResourceManager m_Res = null;
		private string m_Culture = null;

		public Localization()
		{
		}

		#region Pub var's

		public string Culture
		{
			get
			{
				return m_Culture;		
			}
		}

		#endregion

		#region Pub Methods

		public static Localization GetCulture(string a_CultureId)
		{
			Localization instance = new Localization();

			instance.LoadResources(a_CultureId);

			return instance;
		}

		public static SortedList GetAvailable()
		{
			SortedList availableCultures = null;
			// The folder path is relative, so it resolves against the current working directory.
			FileInfo[] files = new DirectoryInfo(CultureDir).GetFiles(ResourceBaseName + "*" + ResourceExtension);

			for (int i=0; i<files.Length; i++)
			{
				string cultureId = files[i].Name;
				// For "ClassroomChangerLanguage.fi.resources" both removals leave "fi", the key
				// Main matches against the UI language; an id left empty is skipped.
				cultureId = cultureId.Replace(ResourceBaseName, "");
				cultureId = cultureId.Replace(ResourceExtension, "");
				// Do not add default culture
				if (cultureId.Length > 0)
				{
					Localization loc = new Localization();
					loc.LoadResources(cultureId);

					if (availableCultures == null)
						availableCultures = new SortedList();

					availableCultures.Add(cultureId, loc);
				}
			}

			// Null, not an empty list, when no language file is found.
			return availableCultures;
		}

		public string GetString(string a_Id, string a_Default)
		{
			System.Resources.ResourceManager res = m_Res;
			if (res != null)
			{
				// The resource manager returns null for an unknown id, which falls through to the
				// default.
				string str = res.GetString(a_Id);

				if (str != null)
					return str;
			}

			return a_Default;
		}

		public void LoadResources(string a_CultureId)
		{
			m_Culture = a_CultureId;	
			string resFileName = ResourceBaseName + a_CultureId;
			m_Res = System.Resources.ResourceManager.CreateFileBasedResourceManager(resFileName, CultureDir, null);
		}

		#endregion
	}
}
