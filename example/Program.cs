using System;
using UnityEngine;

/// <summary>
/// The game on the console: starts it, shows the first screen, then runs one command a line of
/// standard input until quit or the end of input.
/// </summary>
public static class Program
{
    /// <summary>Entry point; args[0], if given, is the device's language (a SystemLanguage name).</summary>
    public static int Main(string[] args)
    {
        SystemLanguage language = SystemLanguage.English;
        if (args.Length > 0 && !Enum.TryParse(args[0], true, out language))
        {
            Console.Error.WriteLine("unknown language " + args[0] + "; one of: " + string.Join(", ", Enum.GetNames(typeof(SystemLanguage))));
            return 1;
        }
        Host.CreateScene(language);
        Console.WriteLine(Host.Execute("show"));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string result = Host.Execute(line);
            if (result == null) break;
            if (result.Length > 0) Console.WriteLine(result);
        }
        return 0;
    }
}
