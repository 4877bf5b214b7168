// The program that plays the engine's part: dotnet run --project host [EDITOR|ANDROID|IOS|IOS_91]
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		// Defaults to ANDROID; a name matches regardless of case, and an unknown one throws before
		// the host starts.
		VERSION_TYPE version = args.Length > 0 ? (VERSION_TYPE)Enum.Parse(typeof(VERSION_TYPE), args[0], true) : VERSION_TYPE.ANDROID;
		using (Host host = new Host())
		{
			host.Start(version);
			Console.WriteLine("Ready. Commands: click <object>, call <object> <method> [arg], frame [n], show <object>, quit");
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				// A failing command prints its message and reading goes on; only quit or the end
				// of input leaves, and the using block then disposes the host.
				try
				{
					if (!host.Execute(line))
						break;
				}
				catch (Exception e)
				{
					Console.WriteLine("Error: " + e.Message);
				}
			}
		}
	}
}
