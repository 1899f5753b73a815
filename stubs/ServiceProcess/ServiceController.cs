// Stand-in for the Windows service manager's System.ServiceProcess.ServiceController, whose Mono
// version throws NotImplementedException here. Services are files in the folder that the
// environment variable SERVICES_DIR names: the file's name is the service's name, its first line
// Running or Stopped, and each further line names a service it depends on.
using System;
using System.Collections;
using System.IO;
using System.Threading;

namespace System.ServiceProcess
{
	public enum ServiceControllerStatus
	{
		Stopped,
		Running
	}

	public class ServiceController
	{
		private string m_Name;

		public ServiceController(string a_Name)
		{
			m_Name = a_Name;
		}

		public string ServiceName
		{
			get
			{
				return m_Name;
			}
		}

		public ServiceControllerStatus Status
		{
			get
			{
				return ReadLines()[0].Trim() == "Running" ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
			}
		}

		/// <summary>
		/// The services whose files name this one as a service they depend on.
		/// </summary>
		public ServiceController[] DependentServices
		{
			get
			{
				// A service with no file throws here, as it does for every other member.
				ReadLines();
				ArrayList dependents = new ArrayList();
				foreach(string file in Directory.GetFiles(Folder()))
				{
					string[] lines = File.ReadAllLines(file);
					for(int i=1; i<lines.Length; i++)
					{
						if(lines[i].Trim() == m_Name)
						{
							dependents.Add(new ServiceController(Path.GetFileName(file)));
							break;
						}
					}
				}
				return (ServiceController[])dependents.ToArray(typeof(ServiceController));
			}
		}

		/// <summary>
		/// Stops the running services that depend on this one first, then this one.
		/// </summary>
		public void Stop()
		{
			foreach(ServiceController dependent in DependentServices)
			{
				if(dependent.Status == ServiceControllerStatus.Running)
					dependent.Stop();
			}
			Write(ServiceControllerStatus.Stopped);
		}

		public void Start()
		{
			Write(ServiceControllerStatus.Running);
		}

		public void WaitForStatus(ServiceControllerStatus a_Status)
		{
			while(Status != a_Status)
				Thread.Sleep(250);
		}

		private static string Folder()
		{
			return Environment.GetEnvironmentVariable("SERVICES_DIR") ?? ".";
		}

		private string[] ReadLines()
		{
			string path = Path.Combine(Folder(), m_Name);
			if(!File.Exists(path))
				throw new InvalidOperationException("Service " + m_Name + " was not found on computer '.'.");
			return File.ReadAllLines(path);
		}

		private void Write(ServiceControllerStatus a_Status)
		{
			string[] lines = ReadLines();
			lines[0] = a_Status.ToString();
			File.WriteAllLines(Path.Combine(Folder(), m_Name), lines);
		}
	}
}
