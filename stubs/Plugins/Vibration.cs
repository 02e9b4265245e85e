// Stand-in for the device vibration plug-in: the phone's motor is not here, so a vibration
// prints one line.
using System;

public static class Vibration
{
    public static void Vibrate(long milliseconds) => Console.WriteLine("vibrate: " + milliseconds + " ms");
}
