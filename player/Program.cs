/*
 * Loads the scene the arguments name and runs input lines as commands until it ends.
 */
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Player player = new Player();
        player.Load(args);
        string line;
        while (!player.ended && (line = Console.ReadLine()) != null)
        {
            player.Command(line);
        }
    }
}
