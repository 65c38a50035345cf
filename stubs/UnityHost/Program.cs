// Stand-in for the Unity player (the host): the console start. Runs the game at 30 frames a second
// and reads typed commands from standard input between frames.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;

namespace UnityHost
{
    public static class Program
    {
        /// <summary>
        /// dotnet run --project stubs/UnityHost [-- --prefs FILE]: PlayerPrefs are kept in FILE
        /// (default ~/.unityhost/PlayerPrefs.json). Commands, one a line: screen, click PATH,
        /// type PATH TEXT, wait SECONDS, quit; PATH is full from the root (UIManager/UIRoot/...),
        /// quoted when it has spaces.
        /// </summary>
        public static int Main(string[] args)
        {
            var prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unityhost", "PlayerPrefs.json");
            for (var i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--prefs") prefs = args[i + 1];
            }
            PlayerPrefs.FilePath = prefs;
            Console.OutputEncoding = System.Text.Encoding.UTF8;

            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true, Name = "Typed input" }.Start();

            var host = new Host(true);
            host.Start();
            host.Settle();
            Console.WriteLine("Ready. Commands: screen | click PATH | type PATH TEXT | wait SECONDS | quit");
            while (true)
            {
                string line;
                if (lines.TryTake(out line))
                {
                    if (!host.Execute(line, Console.Out)) break;
                    Console.Out.Flush();
                }
                else if (lines.IsCompleted)
                {
                    break;
                }
                else
                {
                    host.RunFrame();
                }
            }
            return 0;
        }
    }
}
