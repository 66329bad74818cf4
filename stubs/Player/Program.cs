// Stand-in for the Unity player: `[--user ID] [SCENE]`, then one command a line on standard input.
using System;

namespace Player
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string user = "player1";
            string scene = "optionsMenu";
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--user" && i + 1 < args.Length) user = args[++i];
                else scene = args[i];
            }
            Session.Start(user, scene);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                if (!Session.Execute(line)) break;
            }
        }
    }
}
