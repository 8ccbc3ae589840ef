// Starts the game: builds "start v0 r0" and reads the player's commands from standard input.
using System;
using System.Reflection;

namespace GameHost {
	public static class Program {
		public static void Main(string[] args) {
			Player player = new Player(args.Length > 0 ? int.Parse(args[0]) : 1);
			Console.WriteLine(Player.Help);
			Console.Write(player.Show());
			string line;
			while (!player.Quit && (line = Console.ReadLine()) != null) {
				try { Console.Write(player.Do(line)); }
				catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException || e is TargetInvocationException) {
					Console.WriteLine("cannot: " + line + " (" + (e.InnerException ?? e).Message + ")");
				}
			}
		}
	}
}
