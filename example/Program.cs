using System;

/// <summary>
/// Builds the scene, then reads commands until the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        var game = new Game();
        Console.Write(game.Screen());
        string line;
        while (!game.Quit && (line = Console.ReadLine()) != null)
        {
            Console.Write(game.Command(line));
        }
    }
}
