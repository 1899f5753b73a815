// Stand-in for the suite's common library CMCCommon: only the registry roots that
// src/ClassroomChanger/Settings/Registry.cs reads under HKEY_LOCAL_MACHINE.
namespace CMCCommon
{
	public class CMCCommonDefs
	{
		public static string GetTutorRegistryRoot()
		{
			return "SOFTWARE\\Pridelio\\Study Tutor";
		}

		public static string GetStudentRegistryRoot()
		{
			return "SOFTWARE\\Pridelio\\Study Student";
		}

		public static string GetSharedComponentsRegistryRoot()
		{
			return "SOFTWARE\\Pridelio\\Shared Components";
		}
	}
}
