/*
 * Lets an administrator view and change the classroom (server) name stored for the tutor, student
 * and study-server products, then restarts whatever uses it. At construction, ReadAddress loads
 * the current name and sets the static SetTutor/SetStudent/SetRound flags for each product whose
 * registry value exists. FillCrossroadList then fills the drop-down with server names found on the
 * network. buttonApply_Click writes the new name only to the flagged products, restarts the
 * running ones, and disposes the form, which ends the program. Enter and Escape in either name box
 * apply or reload through textName_KeyPress.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using Roundabout;

using ClassroomChanger.GUI;
using Pridelio;
using ClassroomChanger.Settings;

namespace ClassroomChanger
{
	public class Form1 : PridelioFormTemplate, ILocalizable
	{
		private System.ComponentModel.IContainer components;
		private System.Resources.ResourceManager m_ImgRes = null;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.ProgressBar progressRestart;
		private System.Windows.Forms.ComboBox comboName;
		private System.Windows.Forms.TextBox textName;
		
		private bool m_MoveWindow = false;
		private bool m_ResizeWindow = false;
		private System.Drawing.Point m_MouseDownPoint = new Point();
		private bool m_Raise;		
		private bool m_Close = false;		

		private bool m_AppClosing = false;
		
		/// <summary>
		/// Set by ReadAddress when the product's server value exists in the registry;
		/// buttonApply_Click writes and restarts only the products whose flag is true.
		/// </summary>
		public static bool SetTutor;
		public static bool SetStudent;
		public static bool SetRound;

		public Form1()
		{
			// Stays false only if a step below throws, so the finally block disposes the partly
			// built form just in that case.
			bool disposing = false;
			try
			{
				m_MoveWindow = false;
				m_ResizeWindow = false;
				//Setup form visual appearance
				this.InitializeComponent();
				
				//Initialize any components needed manually.
				this.InitializeComponents();
				// Show caption buttons
				labelCaption.Visible = true;

				// Add this form components to getstring-methods
				Strings.AddLocalizationInterface(this);

				// The text box is filled first so that both controls show the stored name,
				// whichever of them stays visible.
				textName.Text = ReadAddress();
				comboName.Text = textName.Text;
				FillCrossroadList();

				// The combo box and the text box share one position, so exactly one is shown: the
				// combo when any server was found, otherwise the plain text box.
				if(comboName.Items.Count > 0)
					textName.Visible = false;
				else
					comboName.Visible = false;
				
				// Resets the client area to the designer's 400x140 after InitializeComponents.
				ClientSize = new System.Drawing.Size(400, 140);

				disposing = true;
			}
			finally
			{
				if(!disposing)
					base.Dispose(true);
			}
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// The language file for the user's UI language, when one is installed, gives the texts.
			if(System.IO.Directory.Exists(Localization.CultureDir))
			{
				SortedList available = Localization.GetAvailable();
				// Only the two-letter language code is matched, so "fi-FI" and "fi" both select a
				// file named with "fi"; without a match, every Strings.Get returns its built-in
				// default.
				string cultureId = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
				if(available != null && available.ContainsKey(cultureId))
					Strings.LocalizationClass = (Localization)available[cultureId];
			}
			Application.Run(new Form1());
		}

		#region Dispose

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				try
				{
					// Unregistering first keeps a later LocalizationClass change from calling
					// InitializeStrings on this disposed form.
					Strings.RemoveLocalizationInterface(this);
					DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
		
		private void DisposeComponents()
		{
			System.ComponentModel.IContainer components = this.components;
			if(components != null)
				components.Dispose();
			System.GC.SuppressFinalize(this);
		}

		
		#endregion
		#region ILocalizable Members

		//Localization class makes sure that initialization is done on window thread		
		public virtual void InitializeStrings()
		{
			this.setText = Strings.Get("MAIN_CAPTION","Classroom changer");
			
			labelInfo.Text = Strings.Get( "MAIN_INFO_NAME","Fill in the name of that classroom which this computer will be using");
			this.buttonApply.Text = Strings.Get( "BTN_APPLY", "Apply" );
		}
		#endregion
	
		#region GetData/Save Data
		private bool EnableResizeWindow
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return this.m_ResizeWindow;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				this.m_ResizeWindow = value;
			}
		}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.labelInfo = new System.Windows.Forms.Label();
			this.buttonApply = new System.Windows.Forms.Button();
			this.progressRestart = new System.Windows.Forms.ProgressBar();
			this.comboName = new System.Windows.Forms.ComboBox();
			this.textName = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// labelInfo
			// 
			this.labelInfo.AutoSize = true;
			this.labelInfo.Location = new System.Drawing.Point(12, 56);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(304, 13);
			this.labelInfo.TabIndex = 0;
			this.labelInfo.Text = "Fill in the name of the classroom that this computer will be using";
			// 
			// buttonApply
			// 
			this.buttonApply.Location = new System.Drawing.Point(15, 98);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(75, 23);
			this.buttonApply.TabIndex = 2;
			this.buttonApply.Text = "Apply";
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// progressRestart
			// 
			this.progressRestart.Location = new System.Drawing.Point(96, 98);
			this.progressRestart.Maximum = 5;
			this.progressRestart.Name = "progressRestart";
			this.progressRestart.Size = new System.Drawing.Size(292, 23);
			this.progressRestart.TabIndex = 3;
			// 
			// comboName
			// 
			this.comboName.FormattingEnabled = true;
			this.comboName.Location = new System.Drawing.Point(15, 71);
			this.comboName.Name = "comboName";
			this.comboName.Size = new System.Drawing.Size(373, 21);
			this.comboName.TabIndex = 4;
			this.comboName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textName_KeyPress);
			// 
			// textName
			// 
			this.textName.Location = new System.Drawing.Point(15, 71);
			this.textName.Name = "textName";
			this.textName.Size = new System.Drawing.Size(376, 20);
			this.textName.TabIndex = 5;
			this.textName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textName_KeyPress);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(240)))), ((int)(((byte)(250)))));
			this.ClientSize = new System.Drawing.Size(400, 140);
			this.Controls.Add(this.textName);
			this.Controls.Add(this.comboName);
			this.Controls.Add(this.progressRestart);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.labelInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(400, 300);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(400, 140);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 140);
			this.Name = "Form1";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}//InitComponent

		/// <summary>
		/// The finder runs for a fixed two seconds on the UI thread, so the constructor blocks that
		/// long before the form appears; whatever names it has gathered by then become the combo
		/// items.
		/// </summary>
		private void FillCrossroadList()
		{
			Roundabout.Finder disc = new Finder();
			disc.Run = true;
			Thread.Sleep(2000);
			Roundabout.Finder.LookupItem[] cl = disc.GetServerList();

			for(int i=0; i<cl.Length; i++)
			{
				comboName.Items.Add(cl[i].Name);
			}
			disc.Run = false;
		}

		/// <summary>
		/// Each product's value is read with the sentinel as default, so a result equal to the
		/// sentinel means "value missing". The checks run tutor, student, server, and each present
		/// value overwrites sAddr, so the last one wins: with tutor "ROOM1" and server "room2", the
		/// result is "ROOM2" and SetTutor and SetRound are true. With none present, it returns ""
		/// and all three flags stay false.
		/// </summary>
		private string ReadAddress()
		{
			string sAddr = "";
			string Sanakoserv = ClassroomChanger.Settings.Registry.GetStr(ClassroomChanger.Settings.Registry.REG_TUTOR(), ClassroomChanger.Settings.Registry.REG_TUTOR_SERVERNAME, ClassroomChanger.Settings.Registry.REG_XRD_INVALID_NAME);
			string Studkey = ClassroomChanger.Settings.Registry.GetStr(ClassroomChanger.Settings.Registry.REG_STUDENT(), ClassroomChanger.Settings.Registry.REG_STUDENT_SERVERNAME, ClassroomChanger.Settings.Registry.REG_XRD_INVALID_NAME);  
			string Roundkey = ClassroomChanger.Settings.Registry.GetStr(ClassroomChanger.Settings.Registry.REG_ROUNDABOUT(), ClassroomChanger.Settings.Registry.REG_ROUND_SERVERNAME, ClassroomChanger.Settings.Registry.REG_XRD_INVALID_NAME);
			// Flags are cleared here because this method also runs again when Escape is pressed.
			ClassroomChanger.Form1.SetRound = false; ClassroomChanger.Form1.SetStudent = false; ClassroomChanger.Form1.SetTutor = false;

			if(!Sanakoserv.Equals(ClassroomChanger.Settings.Registry.REG_XRD_INVALID_NAME))
			{
				ClassroomChanger.Form1.SetTutor = true;
				sAddr = Sanakoserv;
			}

			if(!Studkey.Equals(ClassroomChanger.Settings.Registry.REG_XRD_INVALID_NAME))
			{
				ClassroomChanger.Form1.SetStudent = true;
				sAddr = Studkey;
			} 
			
			if(!Roundkey.Equals(ClassroomChanger.Settings.Registry.REG_XRD_INVALID_NAME))
			{
				ClassroomChanger.Form1.SetRound = true;
				sAddr = Roundkey;
			}

			return sAddr.ToUpperInvariant();
		}
		#endregion
		#region Button Events

		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			ArrayList selectedList = null;
			string ChangedAddress = null;
			Process[] procs = null;

			progressRestart.Value = 0;
			bool restartStudent = false;
			bool restartTutor = false;
			bool restartRound = false;           
			
			string NewAdr;
			// Whichever control the constructor left visible holds the name; upper-casing matches
			// the form ReadAddress returns.
			if(comboName.Visible == true)
			{
				NewAdr = comboName.Text.ToUpperInvariant();
			}
			else
			{
				NewAdr = textName.Text.ToUpperInvariant();
			}
			try
			{
				if(ClassroomChanger.Form1.SetTutor == true)
					ClassroomChanger.Settings.Registry.SetStr(ClassroomChanger.Settings.Registry.REG_TUTOR(), ClassroomChanger.Settings.Registry.REG_TUTOR_SERVERNAME, NewAdr);
				if(ClassroomChanger.Form1.SetStudent == true)
					ClassroomChanger.Settings.Registry.SetStr(ClassroomChanger.Settings.Registry.REG_STUDENT(), ClassroomChanger.Settings.Registry.REG_STUDENT_SERVERNAME, NewAdr);
				if(ClassroomChanger.Form1.SetRound == true)
					ClassroomChanger.Settings.Registry.SetStr(ClassroomChanger.Settings.Registry.REG_ROUNDABOUT(), ClassroomChanger.Settings.Registry.REG_ROUND_SERVERNAME, NewAdr);

				// A product is restarted only if its name was written and its process is running.
				if(ClassroomChanger.Form1.SetTutor)
					restartTutor = Module1.IsProcessRunning("Tutor");					
				if(ClassroomChanger.Form1.SetStudent)
					restartStudent = Module1.IsProcessRunning("Student");
				if(ClassroomChanger.Form1.SetRound)
					restartRound = Module1.IsProcessRunning("StudyServer");
				ChangedAddress = Strings.Get("MAIN_INFO_SUCCESS","Classroom name changed succesfully!");

				if(restartRound)
				{
					selectedList = new ArrayList();					
					Module1.GenerateStartServices("StudyServer", ref selectedList);
					// Progress counts one step for the start, one for stopping the server, and one
					// per service started: with three services Maximum is 5 and Value goes 1, 2,
					// 3, 4, 5.
					progressRestart.Maximum = selectedList.Count + 2;
					progressRestart.Value = 1;

					Module1.StopService("StudyServer");						
					progressRestart.Value = progressRestart.Value + 1;
					for(int i=0; i<selectedList.Count; i++)
					{
						Module1.StartService(selectedList[i] as string);
						progressRestart.Value = progressRestart.Value + 1;														
					}
				}
				
				
				if(restartStudent)
				{
					procs = Process.GetProcesses();
					for(int i=0; i<procs.Length; i++)
					{
						// Matching is case-insensitive on a substring, so every process whose name
						// contains "student" is ended.
						if(procs[i].ProcessName.ToLowerInvariant().IndexOf("student")!= -1)
						{
							procs[i].Kill();
						}//if
					}//for
				}//if

				if(restartTutor)
				{
					ChangedAddress = ChangedAddress + "\n\n" + Strings.Get("MAIN_INFO_RESTART_TUTOR","You must restart Study Tutor application to use the changed server.");
				}
				// The bar is filled even when nothing was restarted.
				progressRestart.Value = progressRestart.Maximum;
				MessageBox.Show(ChangedAddress, Strings.Get("MAIN_NAME", "Pridelio Study Classroom changer"), MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				progressRestart.Value = 0;
				// Disposing the main form closes it, ending Application.Run in Main.
				this.Dispose();
			}
			catch(Exception)
			{
				MessageBox.Show(Strings.Get("ERROR_NON_ADMIN", "Changing classroom needs Administrator rights. Make sure you are logged in as an Administrator."), Strings.Get("MAIN_NAME", "Pridelio Study Classroom changer"), MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			
		}//buttonApply

		#endregion

		private void textName_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				// Enter runs the same code as the Apply button.
				case (char)13:
					this.buttonApply_Click(sender, e);
					break;

				// Escape discards the edit by reloading the stored name into whichever name
				// control is visible.
				case (char)27:
					if(comboName.Visible == true)
					{
						comboName.Text = ReadAddress();
					}
					else
					{
						textName.Text = ReadAddress();
					}
					break;
			}//switch
		}

		

		
	}
}
