// Starts the game on the engine stand-in: one command a line from standard input, the screen printed after each frame.
using System;

var host = new Host.GameHost();
Console.WriteLine(host.Screen());
string command;
while ((command = Console.ReadLine()) != null)
{
    Console.WriteLine(host.Run(command));
}
