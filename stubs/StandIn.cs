// Stand-in for the programs the bar starts: Launch Manager, the Empowering Framework,
// the default browser, the mail client and any configured program. stubs/start and the
// tests copy it under each of their names. It writes one line, its own path and its
// arguments, to standard output and to the log file named by STANDIN_LOG
// (standin.log in the current folder when that is unset).
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

class StandIn
{
	static void Main(string[] args)
	{
		string line = Assembly.GetEntryAssembly().Location + " " + string.Join(" ", args);
		Console.WriteLine(line);
		byte[] bytes = Encoding.UTF8.GetBytes(line + Environment.NewLine);
		using (FileStream log = new FileStream(Environment.GetEnvironmentVariable("STANDIN_LOG") ?? "standin.log",
			FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
		{
			// Mono's append mode seeks to the end without O_APPEND, so stand-ins started
			// together would overwrite each other's line: each appends under a lock.
			for (;;) try { log.Lock(0, 1); break; } catch (IOException) { Thread.Sleep(10); }
			log.Seek(0, SeekOrigin.End);
			log.Write(bytes, 0, bytes.Length);
		}
	}
}
