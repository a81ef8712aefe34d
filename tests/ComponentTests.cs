/*
 * Runs Lua-backed components through a small game loop and checks the results by reading Lua
 * globals back. Tests write Lua modules with Game.Write, start the game, build GameObjects and
 * advance time with Game.Frames. The Lua code records what ran in global tables (calls, parts,
 * seen), which Game.Global then reads. The tests cover a LuaComponent's life cycle, CallLua's
 * argument spreading, binding of children and SubGet, queued MessageCenter messages, and the
 * delegate factories that Lua can call.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentTests
{
    /// <summary>
    /// Each hook appends a tag to the global calls. Args returns its argument count and then the
    /// arguments, so Args(1, 'a') gives 2, 1, 'a'.
    /// </summary>
    const string Enemy = @"
        local Enemy = {}
        function Enemy:_Awake() table.insert(calls, 'awake') end
        function Enemy:_Start() table.insert(calls, 'start') end
        function Enemy:_OnDestroy() table.insert(calls, 'destroy') end
        function Enemy:LateUpdate() table.insert(calls, 'late') end
        function Enemy:Args(...) return select('#', ...), ... end
        return Enemy";

    [Fact]
    public void ALuaComponentRunsItsModuleThroughTheLifeCycle()
    {
        Game.Write("Lua/Enemy.lua", Enemy);
        Game.Start();
        // calls must exist before Init, because _Awake inserts into it.
        Game.Lua("calls = {}");
        GameObject go = new GameObject("Enemy(Clone)");
        LuaComponent comp = go.AddComponent<LuaComponentWithLateUpdate>();
        // With an empty moduleName, Init takes the name from the GameObject. The assertion below
        // shows "Enemy(Clone)" gives "Enemy".
        comp.moduleName = "";
        LuaTable inst = comp.Init();
        Assert.Same(inst, comp.Init());
        Assert.Equal("Enemy", comp.moduleName);
        // Two frames give one start and two late entries in the expected string.
        Game.Frames(2);
        UnityEngine.Object.Destroy(go);
        // The destroy hook runs within the frame after Destroy.
        Game.Frames(1);
        Assert.Equal("awake,start,late,late,destroy", Game.Global("table.concat(calls, ',')"));
    }

    [Fact]
    public void CallLuaSpreadsUpToSixArguments()
    {
        Game.Write("Lua/Enemy.lua", Enemy);
        Game.Start();
        Game.Lua("calls = {}");
        GameObject go = new GameObject("Enemy");
        // Bind with an empty name resolves "Enemy" from the GameObject's name and returns the inst
        // table of the component it adds.
        Assert.Same(go.Bind(""), go.GetComponent<LuaComponent>().inst);
        LuaComponent comp = go.GetComponent<LuaComponent>();

        // With no arguments Args returns only its count. Lua numbers come back as doubles, so the
        // count is 0.0.
        Assert.Equal(new object[] { 0.0 }, comp.CallLua("Args"));
        Assert.Equal(new object[] { 6.0, 1.0, 2.0, 3.0, 4.0, 5.0, "six" }, comp.CallLua("Args", 1, 2, 3, 4, 5, "six"));
        // Calling a function the module lacks gives null, not an exception.
        Assert.Null(comp.CallLua("Missing", 1));
        // Seven arguments are over the limit, so the call gives null and logs an error.
        string log = Game.Log(() => Assert.Null(comp.CallLua("Args", 1, 2, 3, 4, 5, 6, 7)));
        Assert.Contains("CallLua args error!", log);
        // The GameObject already has a LuaComponent, so that same component comes back.
        Assert.Same(comp, comp.AddLuaComponent("Other"));
    }

    [Fact]
    public void ChildrenAreBoundByPathOrRecursivelyByNameAndSubGetAddsComponents()
    {
        // Each bound Part appends itself in _Awake, so #parts counts the bindings.
        Game.Write("Lua/Part.lua", "local Part = {} function Part:_Awake() table.insert(parts, self.luaComponent) end return Part");
        Game.Start();
        Game.Lua("parts = {}");
        GameObject root = new GameObject("root");
        GameObject body = new GameObject("Body");
        body.transform.SetParent(root.transform);
        GameObject arm = new GameObject("Arm");
        arm.transform.SetParent(body.transform);
        root.Bind("Part");
        LuaComponent comp = root.GetComponent<LuaComponent>();

        Assert.NotNull(comp.GetChild("Body/Arm", "Part"));
        // "BODY" finds "Body", so the recursive search ignores case.
        Assert.NotNull(comp.GetChildRecursive("BODY", "Part"));
        Assert.Null(comp.GetChild("Leg"));
        Assert.Null(comp.GetChildRecursive("leg"));
        // 3 = root's own Bind, plus Arm through GetChild, plus Body through GetChildRecursive.
        Assert.Equal(3.0, Game.Global("#parts"));

        // SubGet adds the component when it is missing. The next call returns that same instance.
        Assert.IsType<LuaCallback>(comp.SubGet("Body", "LuaCallback"));
        Assert.Same(body.GetComponent<LuaCallback>(), comp.SubGet("Body", "LuaCallback"));
        // With one argument, SubGet looks on the component's own GameObject. Lua reaches the same
        // Text below by passing nil as the path.
        Assert.IsType<Text>(comp.SubGet("Text"));
        Assert.Null(comp.SubGet("NoSuchType"));
        object[] fromLua = ((LuaFunction)Game.Global("function(c) return c:SubGet(nil, 'Text'), c:SubGet('Body', 'LuaCallback') end")).Call(comp);
        Assert.Same(root.GetComponent<Text>(), fromLua[0]);
        Assert.Same(body.GetComponent<LuaCallback>(), fromLua[1]);

        LuaCallback callback = body.GetComponent<LuaCallback>();
        // Call passes the callback's transform first and then its argument.
        callback.func = (LuaFunction)Game.Global("function(t, state) last = { t, state } end");
        callback.Call("done");
        Assert.Same(body.transform, Game.Global("last[1]"));
        Assert.Equal("done", Game.Global("last[2]"));
    }

    [Fact]
    public void MessagesAreQueuedUntilTheNextFrame()
    {
        Game.Start();
        List<object[]> got = new List<object[]>();
        MessageCenter.Register("m", args => got.Add(new object[] { "first" }));
        // Registering "m" a second time replaces the first handler, so no "first" entry appears in
        // the expected list.
        MessageCenter.Register("m", args => got.Add(args));
        MessageCenter.Post("m");
        MessageCenter.Post("nobody", 1);
        MessageCenter.Call(args => got.Add(args), 1, 2);
        Assert.Empty(got);
        Game.Frames(1);
        // "m" was posted with no arguments, so its handler gets an empty array. Call's arguments
        // follow; nothing registered for "nobody" runs.
        Assert.Equal(new[] { new object[0], new object[] { 1, 2 } }, got);

        Game.Lua(@"
            seen = {}
            local obj = { name = 'self' }
            MessageCenter.Register('lua', MessageFunc(function(a, b) table.insert(seen, a .. b) end))
            MessageCenter.Register('bound', MessageFunc(function(me, a) table.insert(seen, me.name .. a) end, obj))
            MessageCenter.Post('lua', 'x', 'y')
            MessageCenter.Post('bound', 'z')
            MessageCenter.Call(MessageFunc(function(a) table.insert(seen, 'call' .. a) end), 'w')");
        // Posts from Lua also wait for the next frame.
        Assert.Equal(0.0, Game.Global("#seen"));
        Game.Frames(1);
        // With obj given, MessageFunc passes it as the first parameter: 'self' .. 'z'.
        Assert.Equal("xy,selfz,callw", Game.Global("table.concat(seen, ',')"));
    }

    [Fact]
    public void EachDelegateFactoryCallsItsFunctionWithTheDelegatesArguments()
    {
        Game.Start();
        string[] factories =
        {
            "MessageFunc", "UnityEngine.UI.InputField.OnValidateInput", "UnityEngine.Events.UnityAction",
            "UnityEngine.Events.UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode",
            "UnityEngine.Events.UnityAction_UnityEngine_SceneManagement_Scene",
            "UnityEngine.Events.UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene",
            "UnityEngine.Camera.CameraCallback", "UnityEngine.Application.LowMemoryCallback",
            "UnityEngine.Application.AdvertisingIdentifierCallback", "UnityEngine.Application.LogCallback",
            "UnityEngine.Canvas.WillRenderCanvases", "UnityEngine.AudioClip.PCMReaderCallback",
            "UnityEngine.AudioClip.PCMSetPositionCallback", "UnityEngine.RectTransform.ReapplyDrivenProperties",
            "System.Action", "System.Predicate_UnityEngine_Object", "System.Action_UnityEngine_Object",
            "System.Comparison_UnityEngine_Object", "System.Action_string_string_string",
        };
        foreach (string name in factories)
        {
            // The {} passed to the factory arrives as self. count therefore equals the delegate's
            // own parameter count.
            Delegate d = (Delegate)Game.Global(name + "(function(self, ...) count = select('#', ...) end, {})");
            Type[] types = Array.ConvertAll(d.GetType().GetMethod("Invoke").GetParameters(), p => p.ParameterType);
            // Value-type parameters get their default and the others null, so DynamicInvoke
            // receives an argument for each parameter.
            object[] args = Array.ConvertAll(types, t => t.IsValueType ? Activator.CreateInstance(t) : null);
            if (d is MessageFunc)
            {
                // A MessageFunc takes one object[], and its elements are spread to Lua, so count
                // is 2.
                args = new object[] { new object[] { 1, 2 } };
            }
            d.DynamicInvoke(args);
            Assert.Equal(d is MessageFunc ? 2.0 : types.Length, Game.Global("count"));
        }
        InputField.OnValidateInput validate = (InputField.OnValidateInput)Game.Global(
            "UnityEngine.UI.InputField.OnValidateInput(function(text, i, c) return text:upper() end)");
        // Lua's "X" comes back as the char 'X'. The added char 'y' is ignored.
        Assert.Equal('X', validate("x", 0, 'y'));
        // A factory called without a function raises a LuaException.
        Assert.Contains("function expected", Assert.Throws<LuaException>(() => Game.Lua("return UnityEngine.Events.UnityAction()")).Message);
    }
}
