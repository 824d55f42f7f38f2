// Stand-in for the programs the bar starts: Launch Manager, the Empowering Framework,
// the default browser, the mail client and any configured program. stubs/start and the
// tests copy it under each of their names. It writes one line, its own path and its
// arguments, to standard output and to the log file named by STANDIN_LOG
// (standin.log in the current folder when that is unset).
using System;
using System.IO;
using System.Reflection;

class StandIn
{
	static void Main(string[] args)
	{
		string line = Assembly.GetEntryAssembly().Location + " " + string.Join(" ", args);
		Console.WriteLine(line);
		File.AppendAllText(Environment.GetEnvironmentVariable("STANDIN_LOG") ?? "standin.log", line + Environment.NewLine);
	}
}
