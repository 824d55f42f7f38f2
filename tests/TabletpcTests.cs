/*
 * Exercises the bar end to end against a freshly seeded registry. Each test starts a bar, presses
 * its controls through their private On* methods found by reflection, and checks the bar's
 * location, the saved registry values or the lines that launched programs append to a shared log.
 * SetUp wipes the log and the saved keys before reseeding, so every test starts from the default
 * commands. A WinForms timer closes each message box and records its text, and TearDown fails the
 * test if any box was seen that the test did not clear itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace tabletpc.Tests
{
	// Each test shows a real bar on a registry seeded by stubs/Seed.cs (HOME and
	// MONO_REGISTRY_PATH point at fresh folders), raises the events of the controls that
	// InitializeComponent made, and reads the stand-in's log or the registry.
	[TestFixture]
	public class TabletpcTests
	{
		/// <summary>
		/// Reaches the private controls and fields and the protected On* and WndProc methods.
		/// </summary>
		const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
		static readonly string Home = Environment.GetEnvironmentVariable("HOME");
		static readonly string ProgramFiles = Path.Combine(Home, "Program Files");
		static readonly string StandIn = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandIn.exe");
		/// <summary>
		/// SetUp exports this path as STANDIN_LOG, so every program the bar starts appends its line
		/// here.
		/// </summary>
		static readonly string Log = Path.Combine(Home, "standin.log");
		const string Saved = @"Software\AlririoSoftButton";

		Tabletpc bar;
		System.Windows.Forms.Timer closer;
		List<string> boxes = new List<string>();

		[SetUp]
		public void SetUp()
		{
			Environment.SetEnvironmentVariable("STANDIN_LOG", Log);
			// The deletes run before Run because the seeding only writes missing values; otherwise
			// one test's saved position or configured command would carry into the next.
			File.Delete(Log);
			Registry.CurrentUser.DeleteSubKeyTree(Saved, false);
			Registry.CurrentUser.DeleteSubKeyTree("Launch_Manager", false);
			stubs.Seed.Run(ProgramFiles, StandIn);
			// A message box blocks until closed: this timer closes each one and keeps its text.
			boxes.Clear();
			closer = new System.Windows.Forms.Timer();
			// Ticks are handled inside a message box's modal loop, so a box raised during a press
			// is closed within about 200 ms.
			closer.Interval = 200;
			closer.Tick += delegate
			{
				// The forms are copied first because Close changes Application.OpenForms while it
				// is being walked.
				foreach (Form form in new List<Form>(EnumerateForms()))
					if (form.GetType().Name == "MessageBoxForm")
					{
						boxes.Add((string) form.GetType().GetField("msgbox_text", Hidden).GetValue(form));
						form.Close();
					}
			};
			closer.Start();
		}

		static IEnumerable<Form> EnumerateForms()
		{
			foreach (Form form in Application.OpenForms) yield return form;
		}

		[TearDown]
		public void TearDown()
		{
			closer.Dispose();
			if (bar != null) bar.Dispose();
			bar = null;
			// Runs after the bar is disposed; a test that expects a box must clear boxes itself.
			Assert.IsEmpty(boxes, "unexpected message box");
		}

		void Start()
		{
			bar = new Tabletpc();
			bar.Show();
			// Lets Load and the pending show messages run before the test reads the bar.
			Application.DoEvents();
		}

		static void SetSaved(string name, int value)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Saved)) key.SetValue(name, value);
		}

		static object GetSaved(string name)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Saved)) return key.GetValue(name);
		}

		static void Configure(string button, string name, string entry)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Launch_Manager\" + Environment.UserName + button))
			{
				key.SetValue("Current Command", name);
				key.SetValue("Command " + name, entry);
			}
		}

		Control Box(string name)
		{
			return (Control) typeof(Tabletpc).GetField(name, Hidden).GetValue(bar);
		}

		static void Raise(object target, string handler, EventArgs e)
		{
			target.GetType().GetMethod(handler, Hidden).Invoke(target, new object[] { e });
		}

		static MouseEventArgs Left(int x, int y)
		{
			return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
		}

		// Lines the stand-in programs have logged, once `count` are there or after ten seconds.
		static string[] WaitLog(int count)
		{
			// At most 100 rounds of 100 ms, ten seconds; DoEvents keeps the message-box timer
			// working while waiting.
			for (int i = 0; i < 100; i++)
			{
				if (File.Exists(Log) && File.ReadAllLines(Log).Length >= count) break;
				Application.DoEvents();
				Thread.Sleep(100);
			}
			return File.Exists(Log) ? File.ReadAllLines(Log) : new string[0];
		}

		// Presses a button and returns what the stand-in logged.
		string[] Press(string name)
		{
			// OnMouseDown raises the control's MouseDown event, so the handler the designer wired
			// to it runs.
			Raise(Box(name), "OnMouseDown", Left(5, 5));
			return WaitLog(1);
		}

		[Test]
		public void StartRestoresSavedPosition()
		{
			SetSaved("LocationX", 120);
			SetSaved("LocationY", 40);
			Start();
			Assert.AreEqual(new Point(120, 40), bar.Location);
		}

		[Test]
		public void StartsHiddenWhenHideFormIsOne()
		{
			SetSaved("LocationX", 120);
			SetSaved("LocationY", -200);
			SetSaved("HideForm", 1);
			Start();
			// A hidden bar keeps its saved off-screen location; Load does not move it back into
			// view.
			Assert.AreEqual(new Point(120, -200), bar.Location);
		}

		[Test]
		public void LeftDragMovesBarAndReleaseSavesIt()
		{
			Start();
			Cursor.Position = new Point(400, 300);
			Raise(bar, "OnMouseDown", Left(10, 5));
			Raise(bar, "OnMouseMove", Left(10, 5));
			Raise(bar, "OnMouseUp", Left(10, 5));
			// Cursor (400,300) plus offset (-10,-5) from the grab at (10,5) gives (390,295).
			Assert.AreEqual(new Point(390, 295), bar.Location);
			Assert.AreEqual(390, GetSaved("LocationX"));
			Assert.AreEqual(295, GetSaved("LocationY"));
		}

		[Test]
		public void EButtonDefaultStartsEmpoweringFramework()
		{
			Start();
			// The trailing space comes from joining an empty argument list after the path.
			Assert.AreEqual(new[] { ProgramFiles + @"\Alririo Empowering Framework\Alririo Empowering Framework.exe " }, Press("pictureBox_B"));
		}

		[Test]
		public void InternetButtonDefaultStartsBrowserWithoutNohome()
		{
			Start();
			Assert.AreEqual(new[] { ProgramFiles + stubs.Seed.Browser + " " }, Press("pictureBox_C"));
		}

		[Test]
		public void ConfiguredCommandWithOtherFlagOpensBrowserWithParameter()
		{
			// Flag 0 before the comma sends the text after the semicolon to the browser as its
			// argument.
			Configure("Internet", "News", "0,News;http://localhost/news");
			Start();
			Assert.AreEqual(new[] { ProgramFiles + stubs.Seed.Browser + " http://localhost/news" }, Press("pictureBox_C"));
		}

		[Test]
		public void PButtonDefaultStartsLaunchManager()
		{
			Start();
			Assert.AreEqual(new[] { ProgramFiles + @"\Launch_Manager\Launch_Manager.exe " }, Press("pictureBox_A"));
		}

		[Test]
		public void ConfiguredCommandWithFlagOneStartsItsProgram()
		{
			string notes = Path.Combine(ProgramFiles, "notes.exe");
			File.Copy(StandIn, notes, true);
			// Flag 1 starts the program named after the semicolon with no arguments.
			Configure("P", "Notes", "1,Notes;" + notes);
			Start();
			Assert.AreEqual(new[] { notes + " " }, Press("pictureBox_A"));
		}

		[Test]
		public void EmailButtonDefaultSplitsMailCommandAfterExe()
		{
			Start();
			// The %1 reaches the program unchanged, so no address is put in its place.
			Assert.AreEqual(new[] { ProgramFiles + stubs.Seed.Mail + " -mailto %1" }, Press("pictureBox_D"));
		}

		[Test]
		public void HideButtonSlidesBarUpAndSavesShownLocation()
		{
			Start();
			Raise(Box("pictureBox_exit"), "OnMouseDown", Left(5, 5));
			Assert.AreEqual(new Point(396, -200), bar.Location);
			Assert.AreEqual(1, GetSaved("HideForm"));
			// The offsets hold the position the bar had before it slid away, used to bring it
			// back.
			Assert.AreEqual(396, GetSaved("MouseOffset_X"));
			Assert.AreEqual(10, GetSaved("MouseOffset_Y"));
		}

		void StartHidden()
		{
			SetSaved("LocationX", 120);
			SetSaved("LocationY", -200);
			SetSaved("HideForm", 1);
			SetSaved("MouseOffset_X", 120);
			SetSaved("MouseOffset_Y", 40);
			Start();
		}

		[Test]
		public void TrayIconClickShowsHiddenBar()
		{
			StartHidden();
			object tray = typeof(Tabletpc).GetField("notifyIcon", Hidden).GetValue(bar);
			Raise(tray, "OnClick", EventArgs.Empty);
			// The bar returns to the saved offset (120,40) and not to its hidden location.
			Assert.AreEqual(new Point(120, 40), bar.Location);
			Assert.AreEqual(0, GetSaved("HideForm"));
		}

		[Test]
		public void MessageShowsHiddenBar()
		{
			StartHidden();
			object[] message = { Message.Create(bar.Handle, 30874, IntPtr.Zero, IntPtr.Zero) };
			typeof(Tabletpc).GetMethod("WndProc", Hidden).Invoke(bar, message);
			Assert.AreEqual(new Point(120, 40), bar.Location);
			Assert.AreEqual(0, GetSaved("HideForm"));
		}

		static int Shade(Control box)
		{
			Color pixel = ((Bitmap) box.BackgroundImage).GetPixel(5, 5);
			// The red channel of one pixel tells the placeholder images apart; a transparent pixel
			// gives -1.
			return pixel.A == 0 ? -1 : pixel.R;
		}

		// Hover, press and leave each button: every index the handlers use is in the image
		// lists, and leave, hover and pressed show different placeholders.
		[Test]
		public void ButtonsFindTheirImages()
		{
			Start();
			foreach (string name in new[] { "pictureBox_A", "pictureBox_B", "pictureBox_C", "pictureBox_D", "pictureBox_exit" })
			{
				Control box = Box(name);
				int hover = name == "pictureBox_exit" ? 0xF0 : 0xD0;
				Raise(box, "OnMouseHover", EventArgs.Empty);
				Assert.AreEqual(hover, Shade(box), name);
				if (name != "pictureBox_exit")
				{
					Raise(box, "OnMouseDown", Left(5, 5));
					Assert.AreEqual(0x60, Shade(box), name);
				}
				Raise(box, "OnMouseLeave", EventArgs.Empty);
				// Leave must show a third image, neither the hover nor the pressed one.
				Assert.That(Shade(box), Is.Not.EqualTo(hover).And.Not.EqualTo(0x60), name);
			}
			// Four lines because the exit button is never pressed; the four other presses each
			// start one program.
			Assert.AreEqual(4, WaitLog(4).Length);
		}

		[Test]
		public void MissingButtonKeyShowsRegistryNotFound()
		{
			// Without this key OpenSubKey returns null, so the press ends in registry_not_found
			// and starts nothing.
			Registry.CurrentUser.DeleteSubKey(@"Launch_Manager\" + Environment.UserName + "P");
			Start();
			Raise(Box("pictureBox_A"), "OnMouseDown", Left(5, 5));
			Assert.AreEqual(new[] { bar.registry_not_found }, boxes.ToArray());
			Assert.IsFalse(File.Exists(Log));
			// Cleared so TearDown does not count this expected box as a failure.
			boxes.Clear();
		}
	}
}
