// Stands in for the game's HTTP servers: `GameServer [--port N] [--data FILE]` serves until killed.
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int port = 8089;
			string data = Server.DefaultDataFile;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--port") port = int.Parse(args[i + 1]);
				else if (args[i] == "--data") data = args[i + 1];
				else throw new ArgumentException("unknown option " + args[i]);
			}
			var server = Server.Start(port, data);
			Console.WriteLine("GameServer listening on http://127.0.0.1:" + server.Port + "/ (use it as http_proxy)");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
