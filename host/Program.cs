/*
 * Runs the host on standard input, one command a line, until it quits or the input ends.
 */
using System;

// dotnet run --project host [--prefs PATH] < moves.txt
public static class Program
{
	public static int Main(string[] args)
	{
		string prefs = null;
		// A trailing --prefs with no path after it is ignored.
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--prefs")
				prefs = args[i + 1];
		Host host = new Host(Console.Out);
		host.Start(prefs, Environment.TickCount);
		string line;
		while (!host.Quit && (line = Console.ReadLine()) != null)
			host.Command(line);
		return 0;
	}
}
