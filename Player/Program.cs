// The Player: builds a scene (Loading unless named) and runs frames in real time, about 60 a
// second, taking one command a line from standard input. See README.md.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

var commands = new ConcurrentQueue<string>();
new Thread(() =>
{
	string line;
	while ((line = Console.ReadLine()) != null)
	{
		commands.Enqueue(line.Trim());
	}
	// A null after the last line marks the end of input, and the main loop answers it with
	// Application.Quit.
	commands.Enqueue(null);
}) { IsBackground = true }.Start();

Scenes.Open(args.Length > 0 ? args[0] : "Loading");
var clock = Stopwatch.StartNew();
double next = 0, resume = 0;
while (!Engine.Quitted)
{
	// While a wait is pending, commands stay queued but frames keep running.
	if (clock.Elapsed.TotalSeconds >= resume && commands.TryDequeue(out var command))
	{
		string[] words = command?.Split(' ', 2);
		if (command == null)
		{
			Application.Quit();
		}
		else if (words[0] == "click" && words.Length == 2)
		{
			Engine.Tap(words[1]);
		}
		else if (words[0] == "wait" && words.Length == 2)
		{
			// For example, "wait 1.5" holds further commands until 1.5 seconds of wall time from
			// now.
			resume = clock.Elapsed.TotalSeconds + double.Parse(words[1]);
		}
		else if (command == "look")
		{
			Engine.Look();
		}
		else if (command == "suspend" || command == "resume")
		{
			Engine.Broadcast("OnApplicationPause", command == "suspend");
		}
		else if (Enum.TryParse(command, out KeyCode key))
		{
			Engine.Press(key);
		}
		else if (command.Length > 0)
		{
			Engine.Print("unknown command " + command);
		}
	}
	// A quit command in this pass ends the run without one more frame.
	if (!Engine.Quitted)
	{
		Engine.Frame(1 / 60f);
	}
	// next is the planned time of the following frame, counted from the start, so a slow frame
	// shortens the next sleep and a frame that overruns sleeps zero.
	next += 1 / 60.0;
	Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0, next - clock.Elapsed.TotalSeconds)));
}
