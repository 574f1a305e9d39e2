// The start: plays Unity's part for this game and no more. Reads typed lines from standard input, each what a
// player's touch would do (see README.md), and runs the frame loop.
using System;
using System.IO;

public static class Program
{
    public static int Main(string[] args)
    {
        string data = args.Length > 0 ? args[0] : Path.Combine(Environment.CurrentDirectory, "save");
        Game.Start(data);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Game.Do(line, Console.Out))
            {
                break;
            }
        }
        return 0;
    }
}
