/*
 * Each test builds a machine state, opens Form1 and acts on it through its named controls.
 * TestMachine.Install writes the registry values, StartProcess starts processes under a given
 * name, and WriteService puts service files into a folder that SERVICES_DIR names. Apply shows a
 * message box, which TestMachine.AnswerMessageBox closes, so the click returns and the test can
 * check the registry, the processes and the service files. Dispose kills leftover processes,
 * disposes the form and clears SERVICES_DIR before the next test.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ClassroomChanger.Tests
{
	public class Form1Tests : IDisposable
	{
		private Form1 m_Form;
		/// <summary>
		/// Starts empty so that Dispose can loop over it in tests that start no process.
		/// </summary>
		private Process[] m_Processes = new Process[0];

		public void Dispose()
		{
			foreach(Process process in m_Processes)
			{
				if(!process.HasExited)
					process.Kill();
			}
			if(m_Form != null && !m_Form.IsDisposed)
				m_Form.Dispose();
			// With the variable cleared, ServiceController looks in "." again, not in the last
			// test's folder.
			Environment.SetEnvironmentVariable("SERVICES_DIR", null);
		}

		private TextBox Input
		{
			get
			{
				return TestMachine.Find<TextBox>(m_Form, "textName");
			}
		}

		/// <summary>
		/// Clicks Apply and gives the text of the message box it shows.
		/// </summary>
		private string ClickApply()
		{
			return TestMachine.AnswerMessageBox(delegate { TestMachine.Find<Button>(m_Form, "buttonApply").PerformClick(); });
		}

		/// <summary>
		/// The first line is the status, Running or Stopped, and each further line names a service
		/// this one depends on. The path is returned so the test can read the status back.
		/// </summary>
		private static string WriteService(string a_Folder, string a_Name, params string[] a_Lines)
		{
			File.WriteAllLines(Path.Combine(a_Folder, a_Name), a_Lines);
			return Path.Combine(a_Folder, a_Name);
		}

		[Fact]
		public void OpensWithCaptionAndTheStudyServersName()
		{
			TestMachine.Install("tutor room", "student room", "server room");
			m_Form = TestMachine.OpenForm1();

			Assert.Equal("Classroom changer", TestMachine.Find<Label>(m_Form, "labelCaption").Text);
			// The Study Server's stored name wins and is shown upper-cased: "server room" becomes
			// "SERVER ROOM".
			Assert.Equal("SERVER ROOM", Input.Text);
			Assert.True(Input.Visible);
			// No server announces itself, so the list stays hidden and the text box is shown
			// instead.
			Assert.False(TestMachine.Find<ComboBox>(m_Form, "comboName").Visible);
		}

		/// <summary>
		/// When both are installed the student's name is used; when the student part is missing,
		/// the tutor's is used.
		/// </summary>
		[Theory]
		[InlineData("tutor room", "student room", "STUDENT ROOM")]
		[InlineData("tutor room", null, "TUTOR ROOM")]
		public void StoredNameIsTheStudentsOverTheTutors(string a_Tutor, string a_Student, string a_Expected)
		{
			TestMachine.Install(a_Tutor, a_Student, null);
			m_Form = TestMachine.OpenForm1();

			Assert.Equal(a_Expected, Input.Text);
		}

		[Fact]
		public void ListsTheAnnouncedServers()
		{
			TestMachine.Install("tutor room", null, null);
			// Climbs five folders from the test's output directory to reach the script.
			string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/study-server.sh"));
			// Each script sends its name to the discovery port, and Dispose kills both.
			m_Processes = new Process[] { Process.Start("bash", script + " ALPHA"), Process.Start("bash", script + " BETA") };
			m_Form = TestMachine.OpenForm1();

			ComboBox list = TestMachine.Find<ComboBox>(m_Form, "comboName");
			Assert.True(list.Items.Contains("ALPHA") && list.Items.Contains("BETA"));
			Assert.True(list.Visible);
			Assert.False(Input.Visible);
		}

		[Fact]
		public void ApplyWritesTheInstalledPartsAndRestartsTheStudyServer()
		{
			TestMachine.Install("tutor room", null, "server room");
			string services = TestMachine.NewFolder();
			string server = WriteService(services, "StudyServer", "Running");
			// Relay depends on StudyServer, so stopping StudyServer stops Relay too. Reading
			// Running in both files afterwards shows that Apply started both again.
			string relay = WriteService(services, "Relay", "Running", "StudyServer");
			Environment.SetEnvironmentVariable("SERVICES_DIR", services);
			// A copy of sleep named StudyServer, so the server counts as running.
			m_Processes = new Process[] { TestMachine.StartProcess("StudyServer") };
			m_Form = TestMachine.OpenForm1();
			Input.Text = "new room";

			string message = ClickApply();

			Assert.Equal("Classroom name changed succesfully!", message);
			Assert.True(m_Form.IsDisposed);
			Assert.Equal("NEW ROOM", TestMachine.Stored(TestMachine.TutorKey, "Server"));
			Assert.Equal("NEW ROOM", TestMachine.Stored(TestMachine.ServerKey, "ServerName"));
			// The student part was never installed, so Apply must not create its key.
			Assert.Null(TestMachine.Stored(TestMachine.StudentKey, "Server name"));
			Assert.Equal("Running", File.ReadAllLines(server)[0]);
			Assert.Equal("Running", File.ReadAllLines(relay)[0]);
		}

		[Fact]
		public void ApplyEndsStudentProcessesAndAsksToRestartTheTutor()
		{
			TestMachine.Install("tutor room", "student room", null);
			m_Processes = new Process[] { TestMachine.StartProcess("Student"), TestMachine.StartProcess("Tutor") };
			m_Form = TestMachine.OpenForm1();

			string message = ClickApply();

			Assert.Contains("You must restart Study Tutor", message);
			// The Student process must end within five seconds, while Tutor is left running and
			// the user is asked to restart it.
			Assert.True(m_Processes[0].WaitForExit(5000));
			Assert.False(m_Processes[1].HasExited);
		}

		[Fact]
		public void ApplyShowsTheAdministratorErrorWhenTheServiceManagerRefuses()
		{
			TestMachine.Install(null, null, "server room");
			// The folder is empty, so StudyServer has no file and every ServiceController call on
			// it throws InvalidOperationException. The window stays open.
			Environment.SetEnvironmentVariable("SERVICES_DIR", TestMachine.NewFolder());
			m_Processes = new Process[] { TestMachine.StartProcess("StudyServer") };
			m_Form = TestMachine.OpenForm1();

			string message = ClickApply();

			Assert.Contains("Administrator rights", message);
			Assert.False(m_Form.IsDisposed);
		}

		[Fact]
		public void EnterApplies()
		{
			TestMachine.Install("tutor room", null, null);
			m_Form = TestMachine.OpenForm1();
			Input.Text = "enter room";

			// Character 13 is carriage return, the key Enter sends.
			string message = TestMachine.AnswerMessageBox(delegate { TestMachine.Raise(Input, "KeyPress", new KeyPressEventArgs((char)13)); });

			Assert.NotNull(message);
			Assert.Equal("ENTER ROOM", TestMachine.Stored(TestMachine.TutorKey, "Server"));
			Assert.True(m_Form.IsDisposed);
		}

		[Fact]
		public void EscapePutsBackTheStoredName()
		{
			TestMachine.Install("tutor room", null, null);
			m_Form = TestMachine.OpenForm1();
			Input.Text = "typed";

			// Character 27 is Escape.
			TestMachine.Raise(Input, "KeyPress", new KeyPressEventArgs((char)27));

			Assert.Equal("TUTOR ROOM", Input.Text);
		}

		[Fact]
		public void DraggingTheTitleBarMovesTheWindow()
		{
			TestMachine.Install("tutor room", null, null);
			m_Form = TestMachine.OpenForm1();
			Control title = TestMachine.Find<Panel>(m_Form, "panelTop");
			Point start = m_Form.Location;

			// The grab is at (100,10) and the move at (130,30), so GrabControl moves the form by
			// (30,20). After MouseUp, the move to (200,50) must do nothing.
			TestMachine.Raise(title, "MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 10, 0));
			TestMachine.Raise(title, "MouseMove", new MouseEventArgs(MouseButtons.Left, 0, 130, 30, 0));
			TestMachine.Raise(title, "MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 130, 30, 0));
			TestMachine.Raise(title, "MouseMove", new MouseEventArgs(MouseButtons.None, 0, 200, 50, 0));

			Assert.Equal(new Point(start.X + 30, start.Y + 20), m_Form.Location);
		}

		[Fact]
		public void CloseButtonClosesTheWindow()
		{
			TestMachine.Install("tutor room", null, null);
			m_Form = TestMachine.OpenForm1();

			TestMachine.Raise(TestMachine.Find<PictureBox>(m_Form, "pictureBoxClose"), "Click", EventArgs.Empty);

			Assert.True(m_Form.IsDisposed);
		}
	}
}
