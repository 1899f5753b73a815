/*
 * Writes a resource file for Finnish that holds only MAIN_CAPTION. The test then sets the UI
 * culture to fi-FI and the working directory to that folder, and runs Form1's private Main through
 * reflection. Main blocks in its message loop, so Answer's timer finds the window, reads its texts
 * and closes it, which lets Main return. The finally block restores the culture and directory and
 * sets Strings.LocalizationClass back to null.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using ClassroomChanger.GUI;
using Xunit;

namespace ClassroomChanger.Tests
{
	public class LocalizationTests
	{
		[Fact]
		public void WindowTakesTheTextsThatTheUsersLanguageFileHolds()
		{
			TestMachine.Install("tutor room", null, null);
			string folder = TestMachine.NewFolder();
			Directory.CreateDirectory(Path.Combine(folder, "Localization"));
			// The name carries "fi", the language of fi-FI, under the Localization folder of the
			// new working directory.
			using(ResourceWriter writer = new ResourceWriter(Path.Combine(folder, "Localization/ClassroomChangerLanguage.fi.resources")))
				writer.AddResource("MAIN_CAPTION", "Luokan vaihto");
			string caption = null;
			string apply = null;
			CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
			string directory = Environment.CurrentDirectory;
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("fi-FI");
			Environment.CurrentDirectory = folder;
			try
			{
				TestMachine.Answer("Form1", delegate(Form a_Window)
				{
					caption = TestMachine.Find<Label>(a_Window, "labelCaption").Text;
					apply = TestMachine.Find<Button>(a_Window, "buttonApply").Text;
					a_Window.Close();
				}, delegate { typeof(Form1).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null); });
			}
			finally
			{
				Thread.CurrentThread.CurrentUICulture = culture;
				Environment.CurrentDirectory = directory;
				Strings.LocalizationClass = null;
			}

			Assert.Equal("Luokan vaihto", caption);
			// The file has no entry for the Apply button, so it keeps its default English text.
			Assert.Equal("Apply", apply);
		}
	}
}
