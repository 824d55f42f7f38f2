// Stand-in for what Windows, the installer and Launch Manager would have written to the
// registry, seeded through Mono's Registry API (HKLM and HKCR under $MONO_REGISTRY_PATH,
// HKCU under $HOME/.mono/registry). Only what is missing is written, so a saved position
// survives. It also copies the stand-in program under each name the bar starts into a
// folder that stands for Program Files.
// Usage: mono Seed.exe <Program Files folder> <StandIn.exe>
using System;
using System.IO;
using Microsoft.Win32;

namespace stubs
{
	public static class Seed
	{
		public const string Browser = @"\Browser\browser.exe";
		public const string Mail = @"\Mail\mail.exe";

		static void Main(string[] args)
		{
			Run(args[0], args[1]);
		}

		public static void Run(string programFiles, string standIn)
		{
			foreach (string name in new[] { @"\Launch_Manager\Launch_Manager.exe",
				@"\Alririo Empowering Framework\Alririo Empowering Framework.exe", Browser, Mail })
			{
				string target = programFiles + name.Replace('\\', '/');
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(standIn, target, true);
			}

			Set(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion", "ProgramFilesDir", programFiles);
			Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Alririo\Alririo Empowering Framework").Close();
			Registry.CurrentUser.CreateSubKey(@"Software\AlririoSoftButton").Close();
			foreach (string button in new[] { "P", "E", "Internet", "Email" })
				Set(Registry.CurrentUser, @"Launch_Manager\" + Environment.UserName + button, "Current Command", "Default");

			// http's command names the browser's class; that class's command starts it.
			Set(Registry.ClassesRoot, @"http\shell\open\command", "", "BrowserURL");
			Set(Registry.ClassesRoot, @"BrowserURL\shell\open\command", "", programFiles + Browser + " -nohome");
			// mailto names its client's subkey; that subkey's command starts the client.
			Set(Registry.LocalMachine, "mailto", "", "Mail");
			Set(Registry.LocalMachine, @"mailto\Mail\shell\open\command", "", programFiles + Mail + " -mailto %1");
		}

		static void Set(RegistryKey root, string key, string name, string value)
		{
			using (RegistryKey k = root.CreateSubKey(key))
				if (k.GetValue(name) == null) k.SetValue(name, value);
		}
	}
}
