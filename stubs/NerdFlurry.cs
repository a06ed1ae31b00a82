// Stand-in for NerdFlurry, the game's bridge to the Flurry analytics service: nothing is sent; each
// session start and end and each event is printed with its parameters.
using System;
using System.Collections.Generic;
using System.Linq;

public class NerdFlurry
{
	public void StartSession(string apiKey) { Console.WriteLine("[flurry] session started"); }
	public void EndSession() { Console.WriteLine("[flurry] session ended"); }
	public void LogEvent(string eventName, bool timed) { Console.WriteLine("[flurry] " + eventName); }

	public void LogEvent(string eventName, Dictionary<string, string> parameters, bool timed)
	{
		Console.WriteLine("[flurry] " + eventName + " {" + string.Join(", ", parameters.Select(p => p.Key + ": " + p.Value)) + "}");
	}
}
