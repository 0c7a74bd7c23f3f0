/*
 * Starts the game from its first scene, then reads one command a line until quit, the end of
 * input, or the game quits itself.
 */
using System;

static class Program
{
    static void Main()
    {
        Game.Start();
        string line;
        while ((line = Console.ReadLine()) != null && Game.Run(line))
        {
        }
    }
}
