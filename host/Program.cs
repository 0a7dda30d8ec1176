using System;

/// <summary>
/// dotnet run --project host [-- SCENE]: loads scene SCENE (default 0) and reads a player's commands
/// from standard input until it ends.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        int scene = args.Length > 0 ? int.Parse(args[0]) : 0;
        var game = new Game(scene);
        Console.Write(game.Output());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.Write(game.Do(line));
        }
    }
}
