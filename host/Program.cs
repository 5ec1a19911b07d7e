using System;

namespace Host
{
	/// <summary>
	/// The start: boots the game (loading scene, then Main), prints the screen, then runs the
	/// commands read from standard input (one a line) and prints the screen after each.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			HostSession session = HostSession.Boot();
			Console.WriteLine(session.LoadingScreen);
			Console.WriteLine(session.Screen());
			string line;
			while (!session.Ended && (line = Console.ReadLine()) != null)
			{
				Console.WriteLine("> " + line.Trim());
				Console.WriteLine(session.Run(line));
			}
			return 0;
		}
	}
}
