// Starts the game on the engine stand-in and plays it from typed commands, one a line (see the README).
using System;
using UnityEngine;

bool quit = false;
Application.quitting += () => quit = true;
Host.Boot();
Console.WriteLine(Host.Show());
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    try
    {
        Host.Run(line);
    }
    catch (Exception e)
    {
        Console.WriteLine("Error: " + e.Message);
    }
    Console.WriteLine(Host.Show());
}
