using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ClassroomChanger.GUI
{
	interface ILocalizable : ISynchronizeInvoke
	{
		void InitializeStrings();
	}

	internal class Strings
	{
		private delegate void delegateInitializeOne(ILocalizable a_Interface);

		#region static variables

		private static Localization m_Class = null;
		private static ArrayList m_Localizables = null;

		#endregion



		#region Static Methods

		/// <summary>
		/// Works before any culture is set: with no Localization assigned, the caller's default
		/// text is returned.
		/// </summary>
		public static string Get(string a_Id, string a_Default)
		{
			Localization localizationClass = m_Class;
			if(localizationClass == null)
				return a_Default;
			return localizationClass.GetString(a_Id, a_Default);
		}

		public static Localization LocalizationClass
		{
			set
			{
				m_Class = value;
				// Setting a culture re-applies strings to every registered UI object at once.
				InitializeAll();
			}
		}

		/// <summary>
		/// When UI-component is created, its interface needs to be added to Strings-class
		/// </summary>
		/// <param name="a_Interface">The interface</param>
		public static void AddLocalizationInterface(ILocalizable a_Interface)
		{
			if (m_Localizables == null)
			{				
				m_Localizables = new ArrayList();								
			}					

			// Each registered object stays referenced until RemoveLocalizationInterface is called;
			// adding the same object twice makes it initialize twice.
			m_Localizables.Add(a_Interface);			

			// Also initialize this interface so its ok.
			InitializeOne(a_Interface);
		}

		/// <summary>
		/// When UI-component is destroyed, its interface needs to be removed from 
		/// Stings-class (if it was added in the first place..). 
		/// </summary>
		/// <param name="a_Interface">The interface</param>
		public static void RemoveLocalizationInterface(ILocalizable a_Interface)
		{
			if (m_Localizables != null)
				m_Localizables.Remove(a_Interface);
		}

		private static void InitializeAll()
		{
			// Go through every object and initialize it
			if (m_Localizables != null)
			{
				IEnumerator enu = m_Localizables.GetEnumerator();
				if (enu.MoveNext())
				{
					do
					{
						InitializeOne(enu.Current as ILocalizable);
					}
					while(enu.MoveNext());
				}
			}
		}

		private static void InitializeOne(ILocalizable a_Interface)
		{
			// InitializeStrings must run on the thread that owns the control, so calls from other
			// threads are queued there with BeginInvoke and return before it runs.
			if (a_Interface.InvokeRequired)
			{
				a_Interface.BeginInvoke(new delegateInitializeOne(InitializeOne), new object[]{a_Interface});				
				return;
			}

			a_Interface.InitializeStrings();
		}

		#endregion
	}
}
