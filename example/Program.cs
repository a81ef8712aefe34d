// The start: does the engine's part for the game. It creates the first scene's objects and runs
// frames until Application.Quit() is called or standard input ends; each input line names a KeyCode
// that is released in the next frame (Escape is the back key), or is "pause" or "resume", which
// pause or resume the game as the engine does when the app goes to the background and back.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Application.dataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "Assets");

        GameObject manager = new GameObject("LuaManager");
        manager.AddComponent<LuaManager>();
        manager.AddComponent<FpsShow>();
        new GameObject("RechargeMngr").AddComponent<RechargeMngr>();

        BlockingCollection<string> lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lines.Add(line);
            }
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        while (!Host.QuitCalled && !lines.IsCompleted)
        {
            string line;
            while (lines.TryTake(out line))
            {
                string word = line.Trim();
                KeyCode key;
                if (word == "pause" || word == "resume")
                {
                    Host.Pause(word == "pause");
                }
                else if (Enum.TryParse(word, out key))
                {
                    Host.ReleaseKey(key);
                }
            }
            Host.Frame();
        }
        return 0;
    }
}
