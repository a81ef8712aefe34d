/*
 * Drives ManualWrap from Lua. Each test restarts the game with Game.Start, builds GameObjects in
 * C#, passes their transforms into a Lua function through Call, then checks both the Lua results
 * and the C# objects. A static constructor first writes a PNG and a material into the tests' copy
 * of the streaming assets and lists their bundles in the manifest, so scripts can load them by
 * name. Send stands in for an EventSystem: it hands one PointerEventData to every handler of a
 * given interface, in the order the test calls it. Lua numbers come back as doubles, so expected
 * values read 2.0 and the like.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// ManualWrap's Cs.&lt;Type_Name&gt; and Transform/Component members, and the pointer event
/// components, driven from Lua scripts run by LuaManager.
/// </summary>
public class ManualWrapTests
{
    /// <summary>
    /// Runs once, before the first test here, and writes only into Game.Data, a fresh temporary
    /// copy of the Assets folder, so the shipped files stay untouched.
    /// </summary>
    static ManualWrapTests()
    {
        // The image and material bundles: a 64x32 PNG and a material.
        string dir = Path.Combine(Game.Data, "StreamingAssets");
        string manifest = Path.Combine(dir, "bundles.unity3d", "AssetBundleManifest");
        foreach (string bundle in new[] { "image.unity3d", "material.unity3d" })
        {
            Directory.CreateDirectory(Path.Combine(dir, bundle));
            // A bundle already listed in the manifest is not added again, so each name appears
            // there once.
            if (Array.IndexOf(File.ReadAllLines(manifest), bundle) < 0)
            {
                // The leading newline keeps the name on a line of its own even when the manifest
                // does not end with one.
                File.AppendAllText(manifest, "\n" + bundle + "\n");
            }
        }
        byte[] png = new byte[24];
        png[1] = (byte)'P'; png[2] = (byte)'N'; png[3] = (byte)'G'; png[19] = 64; png[23] = 32;
        File.WriteAllBytes(Path.Combine(dir, "image.unity3d", "MW_Hero.png"), png);
        // The test reads only the name of the material loaded from this file.
        File.WriteAllText(Path.Combine(dir, "material.unity3d", "MW_Glow.mat"), "");
    }

    /// <summary>
    /// Runs the chunk "return function(...) body end" and calls the function with args.
    /// </summary>
    static object[] Call(string args, string body, params object[] values)
    {
        // Game.Lua writes the chunk to a new script file and runs it through LuaManager.DoFile.
        // The chunk's first result is the function, which is then called with the C# values, so
        // Lua sees them as the named parameters. For example, Call("t", "t.x = 1", tr) runs
        // function(t) t.x = 1 end with t bound to tr.
        return ((LuaFunction)Game.Lua("return function(" + args + ") " + body + " end")[0]).Call(values);
    }

    /// <summary>
    /// The RectTransform gives the object the width, height, size and rect members the Lua side
    /// reads; a null parent leaves it at the scene root.
    /// </summary>
    static GameObject Ui(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent);
        return go;
    }

    /// <summary>
    /// Hands the event to every component implementing T on go and its active children, in the
    /// order Unity returns them, in place of an EventSystem.
    /// </summary>
    static void Send<T>(GameObject go, Action<T> deliver)
    {
        foreach (T handler in go.GetComponentsInChildren<T>())
        {
            deliver(handler);
        }
    }

    [Fact]
    public void ReflectedTypesAreConstructedCalledAndReadAndWrittenWithTypedArguments()
    {
        Game.Start();
        // The script below writes AppInfo.language; saving it here lets the finally block restore
        // it for later tests.
        int language = AppInfo.language;
        try
        {
            // A table such as {'int', 3} names the C# type its second element is converted to,
            // which picks the overload: Append gets an int and the builder becomes 'ab3', then
            // setting Length to 2 cuts it to 'ab'. Cs.A_B_C resolves the type A.B.C. SB(...),
            // SB:New(...) and SB.New(...) all construct it.
            object[] r = Game.Lua(@"
                local SB = Cs.System_Text_StringBuilder
                local sb, sb2, sb3 = SB('ab'), SB:New('cd'), SB.New('ef')
                sb:Append({'int', 3})
                local built = sb:ToString()
                sb.Length = {'int', 2}
                local v = Cs.UnityEngine_Vector3({'float', 1.5}, {'float', 2}, {'float', 3})
                v.y = {'float', 4.5}
                Cs.AppInfo.language = {'int', 2}
                Cs.UnityEngine_Time.timeScale = {'float', 0.5}
                local b = Cs.ByteBuffer()
                b:WriteBuffer({'LuaByteBuffer', 'abc'})
                Cs.MessageCenter.Register('mw', {'MessageFunc()', function(a) got = a end})
                Cs.MessageCenter.Post('mw', {'UnityEngine.Vector3[]', {v, {x = 7, y = 8, z = 9}}})
                Cs.MessageCenter.Register('mp', {'MessageFunc()', function(t) plain = t[2] end})
                Cs.MessageCenter.Post('mp', {5, 6})
                return built, sb:ToString(), sb.Length, sb2:ToString() .. sb3:ToString(), v.x, v.y, Cs.AppInfo.language,
                    Cs.UnityEngine_Time.timeScale, Cs.System_String.Join('-', {'stringArray', {'a', 'b'}}),
                    Cs.System_Text_Encoding.UTF8:GetString({'byteBuffer', 'hey'}), b:GetLength()");
            // Every Lua number returns as a double, so sb.Length, the language and the buffer
            // length of 3 for 'abc' appear as 2.0, 2.0 and 3.0.
            Assert.Equal(new object[] { "ab3", "ab", 2.0, "cdef", 1.5, 4.5, 2.0, 0.5, "a-b", "hey", 3.0 }, r);
            Assert.Equal(2, AppInfo.language);
            Assert.Equal(0.5f, Time.timeScale);

            // Posted messages reach their handlers only on a frame, so got and plain are read
            // after one.
            Game.Frames(1);
            Vector3[] got = (Vector3[])Game.Global("got");
            // The array holds v with y already changed to 4.5, and a second Vector3 converted from
            // the table {x = 7, y = 8, z = 9}.
            Assert.Equal(new[] { new Vector3(1.5f, 4.5f, 3), new Vector3(7, 8, 9) }, got);
            // An untyped table is passed on as a Lua table, so the handler's t[2] is 6.
            Assert.Equal(6.0, Game.Global("plain"));
        }
        finally
        {
            AppInfo.language = language;
        }
    }

    [Fact]
    public void ErrorsAreLoggedTypesRegisterOnceAndCallsWorkPastTheStaticSlots()
    {
        Game.Start();
        object[] r = null;
        // Insert(99, 'x') on a two-character builder fails. The failure is logged with the method
        // name in parentheses and the call returns no values, so select('#') gives 0, and the
        // builder keeps 'ab'.
        string log = Game.Log(() => r = Game.Lua(@"
            local sb = Cs.System_Text_StringBuilder('ab')
            local n = select('#', sb:Insert({'int', 99}, 'x'))
            local again = rawequal(Cs.System_Text_StringBuilder, Cs.System_Text_StringBuilder)
            local _ = Cs.System_String, Cs.System_Convert, Cs.System_Math, Cs.System_IO_File, Cs.System_IO_Directory, Cs.System_DateTime
            return n, again, sb:ToString()"));
        Assert.Equal(new object[] { 0.0, true, "ab" }, r);
        Assert.Contains("(System.Text.StringBuilder.Insert)", log);
        // Reading Cs.System_Text_StringBuilder twice registers the class once and gives the same
        // value both times.
        Assert.Single(log.Split('\n'), line => line == "register class System_Text_StringBuilder");

        // Past the 300 static slots, a function is handed back as it is, and still works.
        Assert.True(TryCatch.list.Count > 300);
        // GetExtension is reached when the list already holds more than 300 entries, and it still
        // returns '.txt'.
        Assert.Equal(".txt", Game.Global("Cs.System_IO_Path.GetExtension('a.txt')"));
        // FindLast takes the newest GetExtension entry; its function is declared outside
        // StaticFuncs, so it is not one of the static slots.
        TryCatch getExtension = TryCatch.list.FindLast(t => t.type == typeof(Path) && t.name == "GetExtension");
        Assert.NotEqual(typeof(StaticFuncs), getExtension.luaCsFunc.Method.DeclaringType);
    }

    [Fact]
    public void TransformMembersSetTextVisibilityAndComponents()
    {
        Game.Start();
        GameObject root = Ui("root");
        GameObject label = Ui("label", root.transform);
        Text text = label.AddComponent<Text>();
        InputField input = Ui("input", root.transform).AddComponent<InputField>();
        TextMesh mesh = new GameObject("mesh").AddComponent<TextMesh>();
        mesh.transform.SetParent(root.transform);
        Button button = Ui("button").AddComponent<Button>();

        // SetText finds a child by name and writes to its Text, InputField or TextMesh. Hide and
        // Show with a name act on that child, and without one on the object itself.
        // SetActive('..', false) called on label acts on its parent, so root ends inactive. A
        // second AddComponent('LuaCallback') returns the first component instead of adding
        // another.
        object[] r = Call("root, label, input, mesh, button", @"
            root:SetText('label', 'hi')
            root:SetText('input', 'typed')
            root:SetText('mesh', '3d')
            label.text = label.text .. '!'
            root:Hide('label')
            local hidden = label.activeSelf
            root:Show('label')
            root:Hide()
            local rootHidden = root.activeSelf
            root:SetActive(true)
            label:SetActive('..', false)
            local c1, c2 = root:AddComponent('LuaCallback'), root:AddComponent('LuaCallback')
            local image = root:AddComponent('UnityEngine.UI.Image')
            root.callback = function(t, state) called = state end
            button.interactable = false
            return hidden, rootHidden, root.activeSelf, rawequal(c1, c2), root:SubGet('label', 'Text'),
                input.text, mesh.text, button.interactable, image",
            root.transform, label.transform, input.transform, mesh.transform, button.transform);

        // The expected values trace the script: label hidden, root hidden, root turned off again
        // through label, both callbacks the same object, and SubGet finding label's Text.
        Assert.Equal(new object[] { false, false, false, true, text, "typed", "3d", false, root.GetComponent<Image>() }, r);
        // Assert.Equal would also pass with both sides null, so this confirms that AddComponent
        // returned an Image.
        Assert.NotNull(r[8]);
        Assert.Equal("hi!", text.text);
        // The true argument counts inactive components too, which matters because root is inactive
        // at this point.
        Assert.Single(root.GetComponentsInChildren<LuaCallback>(true));
        // Calling the LuaCallback runs the function stored in root.callback, with 'done' as its
        // state.
        root.GetComponent<LuaCallback>().Call("done");
        Assert.Equal("done", Game.Global("called"));
    }

    [Fact]
    public void TransformMembersSetImagesMaterialsAndColors()
    {
        Game.Start();
        Sprite packed = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
        // As a bundle holding a sprite gives it: the loaded asset is a Sprite.
        var cache = (Dictionary<string, UnityEngine.Object>)typeof(ResourceManager)
            .GetField("assets", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        // The key image/mw_packed lets SetImage('mw_packed') find this Sprite in the cache without
        // loading a bundle.
        cache["image/mw_packed"] = packed;
        SpriteRenderer sr = new GameObject("sr").AddComponent<SpriteRenderer>();
        Image image = Ui("image").AddComponent<Image>();
        TextMesh mesh = new GameObject("mesh").AddComponent<TextMesh>();
        Texture2D tex = new Texture2D(8, 4);
        // A material built with a null shader serves only as an object the test can compare by
        // reference.
        Material mat = new Material((Shader)null);

        // SetImage with a Texture2D makes a sprite over the whole texture: for the 8 by 4 texture
        // the rect is (0, 0, 8, 4) and the pivot is (4, 2), its centre in pixels.
        Call("sr, image, tex", "sr:SetImage(tex) image:SetImage(tex)", sr.transform, image.transform, tex);
        Sprite s1 = sr.sprite, i1 = image.sprite;
        object[] r = Call("sr, image, mesh, mat", @"
            sr:SetImage('mw_hero')
            image:SetImage('mw_packed')
            image.material = mat
            local m1 = image.material
            image.material = 'mw_glow'
            sr.color = {r = 1, g = 0, b = 0, a = 1}
            mesh.color = {r = 0, g = 0, b = 1, a = 1}
            image.color = Cs.UnityEngine_Color({'float', 0}, {'float', 1}, {'float', 0}, {'float', 0.5})
            return m1, image.material, sr.color, mesh.color, image.color",
            sr.transform, image.transform, mesh.transform, mat);

        Assert.Same(tex, s1.texture);
        Assert.Equal(new Rect(0, 0, 8, 4), s1.rect);
        Assert.Equal(new Vector2(4, 2), s1.pivot);
        Assert.Same(tex, i1.texture);
        // 'mw_hero' loads MW_Hero.png from the image bundle written by the static constructor, so
        // the rect is that file's 64 by 32 and the texture keeps the file's name.
        Assert.Equal(new Rect(0, 0, 64, 32), sr.sprite.rect);
        Assert.Equal("MW_Hero", sr.sprite.texture.name);
        // A cached asset that is already a Sprite is assigned as it is, not wrapped again.
        Assert.Same(packed, image.sprite);
        // A material set as an object comes back as the same object, while setting 'mw_glow' loads
        // MW_Glow from the material bundle.
        Assert.Same(mat, r[0]);
        Assert.Equal("MW_Glow", ((Material)r[1]).name);
        // Colors come from tables with r, g, b and a fields, or from a Color built with typed
        // floats; r[2..] is the last three results.
        Assert.Equal(new object[] { Color.red, Color.blue, new Color(0, 1, 0, 0.5f) }, r[2..]);
    }

    [Fact]
    public void TransformMembersSetPositionSizeAndScale()
    {
        Game.Start();
        GameObject root = Ui("root");
        ParticleSystem ps = new GameObject("ps").AddComponent<ParticleSystem>();
        ps.transform.SetParent(root.transform);

        // x, y and z set the local position. width and height set the RectTransform size, and with
        // the default centre pivot the 200 by 50 rect starts at (-100, -25). scale = 2 scales only
        // x and y, leaving z at 1, and scales the child particle system the same way.
        object[] r = Call("root", @"
            root.x, root.y, root.z = 1, 2, 3
            root.width = 200
            root.height = 50
            local w, h, rect = root.width, root.height, root.rect
            root.size = {x = 20, y = 10}
            root.scale = 2
            return w, h, rect, root.size, root.scale", root.transform);
        Assert.Equal(new object[] { 200.0, 50.0, new Rect(-100, -25, 200, 50), new Vector2(20, 10), 2.0 }, r);
        Assert.Equal(new Vector3(1, 2, 3), root.transform.localPosition);
        Assert.Equal(new Vector3(2, 2, 1), root.transform.localScale);
        Assert.Equal(new Vector3(2, 2, 1), ps.transform.localScale);

        // The same scale again changes nothing, not even the particle systems.
        ps.transform.localScale = Vector3.one;
        Call("root", "root.scale = 2", root.transform);
        Assert.Equal(Vector3.one, ps.transform.localScale);
    }

    [Fact]
    public void PointerEventsSetFromLuaReachTheirFunctions()
    {
        Game.Start();
        GameObject go = Ui("button");
        Button button = go.AddComponent<Button>();
        // Setting onClick adds an OnClickFunc, and the other handlers add a PointerEventListener.
        // Each function records its event name, plus the last transform and event data it got.
        Call("t", @"
            calls = {}
            local function on(name)
                return function(tr, e) calls[#calls + 1] = name; last = {tr, e} end
            end
            t.onClick, t.onDown, t.onUp = on('click'), on('down'), on('up')
            t.onBeginDrag, t.onDrag, t.onEndDrag = on('begin'), on('drag'), on('end')", go.transform);
        Assert.NotNull(go.GetComponent<PointerEventListener>());
        Assert.NotNull(go.GetComponent<OnClickFunc>());

        // No EventSystem exists, so the data is built with null and the same instance goes to
        // every handler.
        PointerEventData data = new PointerEventData(null);
        Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
        Send<IBeginDragHandler>(go, h => h.OnBeginDrag(data));
        Send<IDragHandler>(go, h => h.OnDrag(data));
        Send<IEndDragHandler>(go, h => h.OnEndDrag(data));
        Send<IPointerUpHandler>(go, h => h.OnPointerUp(data));
        Send<IPointerClickHandler>(go, h => h.OnPointerClick(data));
        // The names follow the order of the Send calls, so each interface reached exactly the
        // function set for it.
        Assert.Equal("down begin drag end up click", Game.Global("table.concat(calls, ' ')"));
        Assert.Same(go.transform, Game.Global("last[1]"));
        Assert.Same(data, Game.Global("last[2]"));

        // A click is ignored while dragging, and on a disabled or not interactable Selectable.
        data.dragging = true;
        Send<IPointerClickHandler>(go, h => h.OnPointerClick(data));
        data.dragging = false;
        button.interactable = false;
        Send<IPointerClickHandler>(go, h => h.OnPointerClick(data));
        button.interactable = true;
        button.enabled = false;
        Send<IPointerClickHandler>(go, h => h.OnPointerClick(data));
        // The three ignored clicks leave the count at the six calls from the first pass.
        Assert.Equal(6.0, Game.Global("#calls"));
    }

    [Fact]
    public void OnMoveFollowsThePointerAndIsClearedOrRemoved()
    {
        Game.Start();
        GameObject parent = new GameObject("parent");
        parent.transform.localPosition = new Vector3(100, 100, 0);
        GameObject go = new GameObject("piece");
        go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(1, 1, 0);
        PointerEventData data = new PointerEventData(null);
        data.pressEventCamera = new GameObject("camera").AddComponent<Camera>();
        data.position = new Vector2(50, 60);
        data.delta = new Vector2(4, -2);

        // Setting onMove adds an OnMoveFunc to the piece.
        Call("t", "moves = 0 t.onMove = function(tr, e) moves = moves + 1 end", go.transform);
        Assert.NotNull(go.GetComponent<OnMoveFunc>());
        Send<IDragHandler>(go, h => h.OnDrag(data));
        // A drag moves the piece by the event delta in local space: (1, 1, 0) plus (4, -2) gives
        // (5, -1, 0). The parent offset, pointer position and camera leave this result unchanged.
        Assert.Equal(new Vector3(5, -1, 0), go.transform.localPosition);
        Assert.Equal(1.0, Game.Global("moves"));

        // true keeps the dragging but drops the function: the next drag gives (9, -3, 0) and moves
        // stays 1.
        Call("t", "t.onMove = true", go.transform);
        Send<IDragHandler>(go, h => h.OnDrag(data));
        Assert.Equal(new Vector3(9, -3, 0), go.transform.localPosition);
        Assert.Equal(1.0, Game.Global("moves"));

        // false removes the OnMoveFunc component altogether.
        Call("t", "t.onMove = false", go.transform);
        Assert.Null(go.GetComponent<OnMoveFunc>());
    }
}
