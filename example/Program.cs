// Starts the game and plays it from commands on standard input, one a line.
// Options: --seed N (random seed), --prefs FILE (where PlayerPrefs are kept).
using System;

int seed = Environment.TickCount;
string prefs = "playerprefs.txt";
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
    else if (args[i] == "--prefs") prefs = args[i + 1];
}
Player.Launch(seed, prefs);
string line;
while ((line = Console.ReadLine()) != null && Player.Run(line)) { }
