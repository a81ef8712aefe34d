/*
 * Boots the game with Game.Start and checks how the host reaches Lua: global functions called from
 * C#, posted messages delivered on the next frame, the Escape key, pause and resume, and Update
 * and LateUpdate once per frame. It also boots from a script bundle in another data folder, and
 * checks that a second LuaManager gives way to the first.
 */
using LuaInterface;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheGameBootsAndCallsLuaForMessagesKeysPauseAndReload()
    {
        Game.Start();
        Game.Lua(@"
            events = {}
            loads = (loads or 0) + 1
            function Greet(name) return 'hi ' .. name end
            function OnMenuBack() table.insert(events, 'back') end
            function OnApplicationPause() table.insert(events, 'pause') end
            function OnApplicationResume() table.insert(events, 'resume') end
            function Update(dt, unscaled) ticks = (ticks or 0) + 1 end
            function LateUpdate() lates = (lates or 0) + 1 end
            MessageCenter.Register('hello', MessageFunc(function(a, b) table.insert(events, 'msg ' .. a .. b) end))");

        Assert.Equal("hi you", LuaManager.Call("Greet", "you")[0]);
        MessageCenter.Post("hello", "a", "b");
        // Nothing arrives before a frame; the message reaches its handler during the first one.
        Assert.Equal(0.0, Game.Global("#events"));
        Game.Frames(1);
        Host.ReleaseKey(KeyCode.Escape);
        Game.Frames(2);
        Host.Pause(true);
        Host.Pause(false);
        Assert.Equal("msg ab,back,pause,resume", Game.Global("table.concat(events, ',')"));
        // Three frames ran, so Update and LateUpdate each ran three times.
        Assert.Equal(new object[] { 3.0, 3.0 }, Game.Lua("return ticks, lates"));

        LuaManager.inst.LuaGC();

        // Reload runs the loaded scripts again over the same globals, so loads, kept through the
        // or 0, goes from 1 to 2.
        LuaManager.loader.Reload();
        Assert.Equal(2.0, Game.Global("loads"));
    }

    [Fact]
    public void TheGameBootsFromTheScriptBundleWhenOneShips()
    {
        // Files ending in .bytes under lua.unity3d serve as scripts; require('game.greeting')
        // finds game/greeting.bytes.
        Game.Write("shipped/StreamingAssets/lua.unity3d/main.bytes", "local m = require('game.greeting') function Answer() return m.text end");
        Game.Write("shipped/StreamingAssets/lua.unity3d/game/greeting.bytes", "return { text = 'from bundle' }");
        Game.Start(System.IO.Path.Combine(Game.Data, "shipped"));
        Assert.Equal("from bundle", LuaManager.inst.CallFunction("Answer")[0]);
    }

    [Fact]
    public void ASecondManagerDestroysItsOwnObjectAndCallsBeforeStartGiveNull()
    {
        LuaManager.inst = null;
        // With no manager, Call returns null instead of failing.
        Assert.Null(LuaManager.Call("MainCall"));
        LuaManager first = Game.Start();
        GameObject copy = new GameObject("copy");
        copy.AddComponent<LuaManager>();
        // The copy destroys its own GameObject, which Unity's object comparison then treats as
        // false.
        Assert.False(copy);
        Assert.Same(first, LuaManager.inst);
    }
}
