/*
 * Reads --scene NAME, and --probe followed by every argument up to the next one starting with --,
 * stopping on anything else. It then prints the first screen and runs each non-blank input line as
 * a command until input ends.
 */
using System;
using System.Collections.Generic;

namespace Example
{
    /// <summary>
    /// The start: plays Unity's part. Usage: dotnet run --project example [-- --probe URI ...] [--scene NAME]
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var probes = new List<string>();
            string scene = null;
            for (int i = 0; i < args.Length; i++)
            {
                // A --scene with no name after it ends the run as an unknown argument.
                if (args[i] == "--scene" && i + 1 < args.Length) scene = args[++i];
                else if (args[i] == "--probe") while (i + 1 < args.Length && !args[i + 1].StartsWith("--")) probes.Add(args[++i]);
                else { Console.Error.WriteLine("unknown argument " + args[i]); return; }
            }
            var session = new Session(probes.ToArray(), scene);
            Console.WriteLine(session.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
                if (line.Trim().Length > 0) Console.WriteLine(session.Do(line.Trim()));
        }
    }
}
