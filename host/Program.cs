// The start: loads the game the way the engine would and reads commands, one a line, from
// standard input until its end or "quit": wait N, tap, tap X Y, click NAME, send OBJECT METHOD.
using System;

public static class Program
{
    public static void Main()
    {
        var session = new Session();
        Console.WriteLine(session.Drawn());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                if (!session.Run(line)) break;
                if (line.Split('#')[0].Trim().Length == 0) continue;
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("? " + e.Message);
                continue;
            }
            Console.WriteLine(session.Drawn());
        }
    }
}
