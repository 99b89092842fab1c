// Stand-in servers for what the program talks to elsewhere: `Stubs.exe NAME PORT`.
using System;

namespace Stubs
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 1 ? int.Parse(args[1]) : 0;
            switch (args.Length > 0 ? args[0] : "")
            {
                case "cluster": Cluster.Run(port); break;
                case "aclog": Companion.Run(port); break;
                case "scores": Scores.Run(port); break;
                default: Console.WriteLine("usage: Stubs.exe cluster|aclog|scores PORT"); break;
            }
        }
    }
}
