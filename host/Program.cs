// Runs the game as Unity would: loads the first scene, runs frames, and takes commands from standard input:
//   screen | click <object name, path or text> | back | swipe left|right|tap | web <uniwebview://path?args> | wait <seconds> | quit
// --server starts the server stand-in on this machine and sends the game's requests to it;
// --data <folder> keeps the saved preferences there.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string data = Path.Combine(Path.GetTempPath(), "Games");
		GameServer.Server server = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--server") server = GameServer.Server.Start(0, null);
			else if (args[i] == "--data") data = args[++i];
		}
		if (server != null) Player.ServerProxy = "http://127.0.0.1:" + server.Port;
		Scenes.SetPaths(data);
		Scenes.Register();

		var commands = new BlockingCollection<string>();
		new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) commands.Add(line);
			commands.Add("quit");
		}) { IsBackground = true }.Start();

		Player.LoadScene(Scenes.First);
		string scene = null;
		while (true)
		{
			Player.RunFrames(1);
			if (scene != Application.loadedLevelName)
			{
				scene = Application.loadedLevelName;
				Console.WriteLine("scene: " + scene);
			}
			string command;
			if (!commands.TryTake(out command)) continue;
			string[] words = command.Trim().Split(new[] { ' ' }, 2);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0])
			{
				case "screen": Console.WriteLine(Player.Screen()); break;
				case "click":
					GameObject go = Player.Find(arg) ?? Scenes.FindByText(arg);
					if (go == null) Console.WriteLine("no object " + arg);
					else Player.Click(go);
					break;
				case "back": Player.PressBack(); break;
				case "swipe": Player.Swipe(new Vector3(640, 400), new Vector3(arg == "right" ? 1040 : arg == "left" ? 240 : 640, 400)); break;
				case "web": UniWebView.Inject(arg); break;
				case "wait": Player.RunUntil(() => false, double.Parse(arg)); break;
				case "quit":
					if (server != null) server.Stop();
					return 0;
				case "": break;
				default: Console.WriteLine("commands: screen, click <object>, back, swipe left|right|tap, web <url>, wait <seconds>, quit"); break;
			}
		}
	}
}
