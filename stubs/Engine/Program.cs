// Stand-in for the discharge engine, LANNOLOR.Discharge.Engine.exe. The real engine is a
// separate program of the maker that computes the discharge through the cross-sections from the
// river and floodplain results into the .dfs0 file; it is no part of this project. This stand-in
// only reads the setup file named on its command line and prints what it read.
using System;
using System.IO;

namespace LANNOLOR.Discharge.Engine
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0 || !File.Exists(args[0]))
            {
                Console.Error.WriteLine("Setup file not found: " + (args.Length == 0 ? "(none given)" : args[0]));
                return 1;
            }

            Console.WriteLine("Discharge engine stand-in, setup " + args[0]);
            foreach (string line in File.ReadAllLines(args[0]))
            {
                Console.WriteLine(line);
            }

            return 0;
        }
    }
}
