/*
 * Checks the generated and manual bindings: calls and fields reach C# statics and instances, the
 * same object maps to the same userdata, C# exceptions and Lua errors cross in both directions,
 * and each project class is registered under its full type name. The first three tests use Bound,
 * a fresh LuaState without Game.Start, so they see only what LuaBinder.Bind and
 * ManualWrap.Register add.
 */
using System;
using LuaInterface;
using Xunit;

public class LuaStateTests
{
    static LuaState Bound()
    {
        LuaState state = new LuaState();
        LuaBinder.Bind(state);
        ManualWrap.Register(state);
        return state;
    }

    [Fact]
    public void StaticFunctionsMethodsAndVarsReachCSharp()
    {
        LuaState state = Bound();
        object[] r = state.LuaDoString(@"
            local s = SocketClient.New()
            s.iSocketPort = 7
            local b = ByteBuffer.New()
            b:WriteInt(5)
            AppInfo.language = 1
            return Util.BundlesPath('x'), s.iSocketPort, b:GetLength(), AppInfo.language, s:IsConnected()");
        Assert.EndsWith("x.unity3d", (string)r[0]);
        // Lua numbers return as double; WriteInt adds 4 bytes, and setting AppInfo.language in Lua
        // changes the C# static checked next.
        Assert.Equal(new object[] { 7.0, 4.0, 1.0, false }, r[1..]);
        Assert.Equal(1, AppInfo.language);
    }

    [Fact]
    public void TheSameObjectGivesTheSameUserdataAndArraysIndexFromZero()
    {
        LuaState state = Bound();
        object[] r = state.LuaDoString(@"
            local b = ByteBuffer.New()
            b:WriteInt(258)
            local bytes = b:GetBuffer()
            return rawequal(Cs.System_Text_Encoding.UTF8, Cs.System_Text_Encoding.UTF8), bytes[0], bytes[1], bytes.Length");
        // 258 is 0x0102, so the low byte 2 comes first and then 1: the buffer is little-endian,
        // and the byte[] keeps its 0-based indices in Lua.
        Assert.Equal(new object[] { true, 2.0, 1.0, 4.0 }, r);
    }

    [Fact]
    public void ErrorsCrossBetweenLuaAndCSharp()
    {
        LuaState state = Bound();
        object[] r = state.LuaDoString(@"
            local ok, e = pcall(Util.RenameFile, '/nonexistent/a', '/nonexistent/b')
            local ok2, e2 = pcall(ByteBuffer.New, 1)
            local ok3, e3 = pcall(function() return SocketClient.New().nope end)
            return ok, e, ok2, e2, ok3, e3");
        // pcall turns a C# exception, a wrong argument count and an unknown member into false plus
        // a message naming the cause.
        Assert.False((bool)r[0]);
        Assert.Contains("nonexistent", (string)r[1]);
        Assert.Equal(false, r[2]);
        Assert.Contains("ByteBuffer.New", (string)r[3]);
        Assert.Equal(false, r[4]);
        Assert.Contains("nope", (string)r[5]);

        state.LuaDoString("function fails() error('boom') end");
        // Going the other way, a Lua error raised through Call surfaces in C# as a LuaException
        // carrying the error text.
        LuaException ex = Assert.Throws<LuaException>(() => state.GetFunction("fails").Call());
        Assert.Contains("boom", ex.Message);
        // the state stays usable after errors
        Assert.Equal(3.0, state.LuaDoString("return 1 + 2")[0]);
    }

    [Fact]
    public void EveryProjectWrapIsBoundToItsClass()
    {
        Game.Start();
        Type[] classes =
        {
            typeof(Util), typeof(AppInfo), typeof(DoTween), typeof(MessageCenter), typeof(LuaComponent),
            typeof(LuaComponentWithLateUpdate), typeof(ThreadDownloadFile), typeof(ByteBuffer), typeof(SocketClient),
            typeof(ResourceManager), typeof(SoundManager), typeof(UILoading), typeof(CsvConfig), typeof(CsvItem),
            typeof(UILanguage), typeof(PlayerMoveController), typeof(TouchController), typeof(CallAndroid),
            typeof(AndroidCall), typeof(unityIOSKit), typeof(XXTeaFile), typeof(SpineAnim), typeof(WebViewBehavior),
            typeof(YiJieSDKManger),
        };
        foreach (Type t in classes)
        {
            // tostring on a class table gives the full C# type name; generic types below are
            // reached with their type arguments joined by underscores.
            Assert.Equal(t.FullName, Game.Global("tostring(" + t.Name + ")"));
        }
        Assert.Equal(typeof(System.Collections.Generic.Dictionary<string, object>).FullName,
            Game.Global("tostring(System.Collections.Generic.Dictionary_string_object)"));
        Assert.Equal(typeof(System.Collections.Generic.List<UnityEngine.Object>).FullName,
            Game.Global("tostring(System.Collections.Generic.List_UnityEngine_Object)"));
        Assert.Equal(typeof(System.Security.Cryptography.SymmetricAlgorithm).FullName,
            Game.Global("tostring(System.Security.Cryptography.SymmetricAlgorithm)"));
        // members are looked up along the registered bases
        Assert.Equal("function", Game.Global("type(LuaComponentWithLateUpdate.GetChild)"));
    }
}
