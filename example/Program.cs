// The start: registers the example's scenes and resources, loads the Main Menu and reads the
// player's typed commands, printing the screen after each.
using System;
using System.Globalization;
using UnityEngine;

Scenes.Register();
Player.Load("Main Menu");
Player.Frame();
Console.WriteLine(Scenes.Show());
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string command = words.Length > 0 ? words[0] : "";
	// The name is everything after the first word, spaces included, so "click Leaderboard Button"
	// clicks the object "Leaderboard Button".
	string name = line.Trim().Substring(command.Length).Trim();
	// Numbers are parsed with the invariant culture, so "2.5" means two and a half on any system;
	// a word that is not a number throws the FormatException caught below.
	float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
	try
	{
		// Find sees only live objects, so an inactive or destroyed object, or one under an
		// inactive parent, counts as missing.
		if (command == "click" && GameObject.Find(name))
			Scenes.Click(name);
		else if (command == "click")
		{
			Console.WriteLine("no such object: " + name);
			// Skips printing the screen, since nothing ran.
			continue;
		}
		else if (command == "drive" && words.Length is 3 or 4 && GameObject.Find("Car"))
			Scenes.Drive((int)Number(1), Number(2), words.Length == 4 ? Number(3) : 0);
		else if (command == "wait" && words.Length == 2)
			Scenes.Wait(Number(1));
		else
		{
			Console.WriteLine("can't use: " + line + " (click NAME, drive FRAMES SPEED [SIDEWAYS] with a car, wait SECONDS)");
			continue;
		}
	}
	catch (FormatException)
	{
		Console.WriteLine("not a number: " + line);
		continue;
	}
	Console.WriteLine(Scenes.Show());
}
