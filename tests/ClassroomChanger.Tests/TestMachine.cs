using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// Forms, the registry and the discovery port are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]

namespace ClassroomChanger.Tests
{
	/// <summary>
	/// What the tests arrange on this machine: a registry of their own, named processes,
	/// the service folder, and answers to message boxes.
	/// </summary>
	internal static class TestMachine
	{
		public const string TutorKey = "SOFTWARE\\Pridelio\\Study Tutor\\Settings";
		public const string StudentKey = "SOFTWARE\\Pridelio\\Study Student\\Settings";
		public const string ServerKey = "SOFTWARE\\Pridelio\\Shared Components\\Study Server";

		static TestMachine()
		{
			// Mono reads this on the registry's first use.
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", NewFolder());
		}

		public static string NewFolder()
		{
			string path = Path.Combine(Path.GetTempPath(), "classroom-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(path);
			return path;
		}

		/// <summary>
		/// Gives each part a stored name; null leaves that part uninstalled.
		/// </summary>
		public static void Install(string a_Tutor, string a_Student, string a_Server)
		{
			Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\Pridelio", false);
			if(a_Tutor != null)
				Registry.LocalMachine.CreateSubKey(TutorKey).SetValue("Server", a_Tutor);
			if(a_Student != null)
				Registry.LocalMachine.CreateSubKey(StudentKey).SetValue("Server name", a_Student);
			if(a_Server != null)
				Registry.LocalMachine.CreateSubKey(ServerKey).SetValue("ServerName", a_Server);
		}

		public static string Stored(string a_Key, string a_Value)
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey(a_Key);
			return key == null ? null : key.GetValue(a_Value) as string;
		}

		public static Form1 OpenForm1()
		{
			Form1 form = new Form1();
			form.Show();
			Application.DoEvents();
			return form;
		}

		public static T Find<T>(Form a_Form, string a_Name) where T : Control
		{
			return (T)a_Form.Controls.Find(a_Name, true)[0];
		}

		/// <summary>
		/// Raises a control's event the way Windows Forms does, through its On... method.
		/// </summary>
		public static void Raise(Control a_Control, string a_Event, EventArgs a_Args)
		{
			typeof(Control).GetMethod("On" + a_Event, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(a_Control, new object[] { a_Args });
		}

		/// <summary>
		/// Starts a process of that name: a copy of sleep under that file name.
		/// </summary>
		public static Process StartProcess(string a_Name)
		{
			string path = Path.Combine(NewFolder(), a_Name);
			File.Copy("/bin/sleep", path);
			Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
			return Process.Start(path, "60");
		}

		/// <summary>
		/// Runs the action and hands the first form of that type that shows to a_Answer, which
		/// closes it.
		/// </summary>
		public static void Answer(string a_FormType, Action<Form> a_Answer, Action a_Action)
		{
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach(Form open in Application.OpenForms)
				{
					if(open.GetType().Name == a_FormType)
					{
						timer.Stop();
						a_Answer(open);
						break;
					}
				}
			};
			timer.Start();
			try
			{
				a_Action();
			}
			finally
			{
				timer.Dispose();
			}
		}

		/// <summary>
		/// Runs the action, closes the message box it shows and gives the box's text (null when
		/// none showed).
		/// </summary>
		public static string AnswerMessageBox(Action a_Action)
		{
			string text = null;
			Answer("MessageBoxForm", delegate(Form a_Box)
			{
				text = (string)a_Box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(a_Box);
				a_Box.Close();
			}, a_Action);
			return text;
		}
	}
}
