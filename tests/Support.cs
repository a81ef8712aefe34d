using System;
using System.IO;
using LuaInterface;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start does, over a copy of the shipped data folder that the tests add
/// their own scripts and bundles to.
/// </summary>
public static class Game
{
    public static readonly string Data = CopyData();

    static string CopyData()
    {
        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "Assets", "Lua")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        string data = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        foreach (string file in Directory.GetFiles(Path.Combine(dir, "Assets"), "*", SearchOption.AllDirectories))
        {
            string target = data + file.Substring(Path.Combine(dir, "Assets").Length);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        return data;
    }

    /// <summary>
    /// A fresh engine with the GameObject LuaManager holding LuaManager, as the start makes it,
    /// over the tests' data folder or another.
    /// </summary>
    public static LuaManager Start(string data = null)
    {
        Host.Reset();
        LuaManager.inst = null;
        Application.dataPath = data ?? Data;
        return new GameObject("LuaManager").AddComponent<LuaManager>();
    }

    public static void Write(string path, string text)
    {
        path = Path.Combine(Data, path);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
    }

    /// <summary>
    /// Runs a chunk through LuaManager.DoFile, as scripts are run, and returns its results.
    /// </summary>
    public static object[] Lua(string code)
    {
        string name = "test_" + Guid.NewGuid().ToString("N");
        Write("Lua/" + name + ".lua", code);
        return LuaManager.DoFile(name + ".lua");
    }

    public static object Global(string expr)
    {
        return Lua("return " + expr)[0];
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Host.Frame();
        }
    }

    /// <summary>
    /// What the engine's log got while action ran: standard output and error together.
    /// </summary>
    public static string Log(Action action)
    {
        TextWriter stdout = Console.Out, stderr = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Console.SetError(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(stdout);
            Console.SetError(stderr);
        }
        return log.ToString();
    }
}
