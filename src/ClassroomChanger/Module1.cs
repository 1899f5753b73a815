using System;
using System.Collections;
using System.Diagnostics;
using System.ServiceProcess;

namespace ClassroomChanger
{
	/// <summary>
	/// Process and service helpers for restarting the parts that use the classroom name.
	/// </summary>
	internal class Module1
	{
		public static bool IsProcessRunning(string a_Name)
		{
			return Process.GetProcessesByName(a_Name).Length > 0;
		}

		/// <summary>
		/// Adds the services to start again once a_Name is stopped: a_Name itself first, then each
		/// running service that depends on it, directly or through another, once each.
		/// </summary>
		public static void GenerateStartServices(string a_Name, ref ArrayList a_List)
		{
			a_List.Add(a_Name);
			ServiceController[] dependents = new ServiceController(a_Name).DependentServices;
			for(int i=0; i<dependents.Length; i++)
			{
				if(dependents[i].Status == ServiceControllerStatus.Running && !a_List.Contains(dependents[i].ServiceName))
					GenerateStartServices(dependents[i].ServiceName, ref a_List);
			}
		}

		public static void StopService(string a_Name)
		{
			ServiceController service = new ServiceController(a_Name);
			service.Stop();
			service.WaitForStatus(ServiceControllerStatus.Stopped);
		}

		public static void StartService(string a_Name)
		{
			ServiceController service = new ServiceController(a_Name);
			service.Start();
			service.WaitForStatus(ServiceControllerStatus.Running);
		}
	}
}
