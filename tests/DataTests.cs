/*
 * Runs the CSV, UI language, banned-word, resource and script-bundle features through Lua after
 * Game.Start, writing their files under Game.Data and reading results back as object arrays in
 * which Lua numbers arrive as double. UILanguage and ResourceManager keep private static caches
 * that Forget clears by reflection, so a test sees the files it wrote instead of data cached
 * earlier. Where a test points Util.localBundlesPath elsewhere, the same Lua chunk puts it back
 * before returning.
 */
using System;
using System.IO;
using System.Reflection;
using LuaInterface;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The data features as the game runs them: the LuaManager started as the start starts it, and Lua
/// scripts calling the wraps (CSV tables, UI language, banned words, resources, script bundles).
/// </summary>
public class DataTests
{
    /// <summary>
    /// Clears a private static cache, as a new run of the game starts without it.
    /// </summary>
    static void Forget(Type type, string field)
    {
        // GetField returns null when no private static field of that name exists, so a renamed
        // field makes this throw NullReferenceException instead of passing silently.
        type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    [Fact]
    public void CsvTableOfTheConfigBundleReadsRowsAndQuotedCells()
    {
        Game.Start();
        // The header row names the columns; row 2 quotes a cell holding a comma and one holding a
        // comma and space, row 3 quotes a plain word, and lines end in CRLF.
        Game.Write("StreamingAssets/config.unity3d/t7items.csv",
            "id,name,price,note\r\n1,sword,2.5,plain\r\n2,\"a,b\",3,\"sharp, long\"\r\n3,bow,3,\"far\"\r\n");
        // GetItem(2), get_Item(2) and this[2] return the same row object; KeyToIndex counts
        // columns from 0 and gives -1 for an unknown key; FindItem gives nil on no match and
        // FindItems an empty array; datas keeps the header as row 0, so datas[1] is the first data
        // row while Count is 3.
        object[] r = Game.Lua(@"
            -- the bundle may be open from an earlier run without the new file
            ResourceManager.UnloadBundle('config')
            local c = CsvConfig.New('t7items', 'config')
            local two = c:GetItem(2)
            local ok, e = pcall(CsvConfig.New, 't7items')
            return c.Count, two:GetString('name'), two:GetString('note'), c[3]:GetString('note'),
                rawequal(c:get_Item(2), two), rawequal(c.this[2], two), c:KeyToIndex('price'), c:KeyToIndex('nope'),
                c:FindItem('name', 'a,b'):GetString('id'), c:FindItem('name', 'axe'),
                c:FindItems('price', '3').Length, c:FindItems('price', '9').Length,
                c:FindItem2keys('price', '3', 'name', 'bow'):GetString('id'), c:FindItem2keys('price', '2.5', 'name', 'bow'),
                c.datas[0][3], c.datas[1][1], ok, e");
        Assert.Equal(new object[] { 3.0, "a,b", "sharp, long", "far", true, true, 2.0, -1.0, "2", null,
            2.0, 0.0, "3", null, "note", "sword", false }, r[..17]);
        // Without the bundle name New raises an error whose message names CsvConfig.New.
        Assert.Contains("CsvConfig.New", (string)r[17]);

        // GetInt and GetFloat change the stored cell: id reads as a string before and a number
        // after, yet GetString still gives '1'. Missing keys give '', 0 and 0 without being added,
        // so Count is the 4 columns plus the key set by set_Item.
        r = Game.Lua(@"
            local row = CsvConfig.New('t7items', 'config'):GetItem(1)
            local before = type(row:get_Item('id'))
            local id, price, none, noInt, noFloat = row:GetInt('id'), row:GetFloat('price'), row:GetString('none'), row:GetInt('none'), row:GetFloat('none')
            row:set_Item('extra', 'x')
            return before, type(row:get_Item('id')), row:get_Item('price'), row:GetString('id'), id, price, none, noInt, noFloat,
                row:ContainsKey('extra'), row:ContainsKey('none'), row.Count");
        Assert.Equal(new object[] { "string", "number", 2.5, "1", 1.0, 2.5, "", 0.0, 0.0, true, false, 5.0 }, r);
    }

    [Fact]
    public void UiLanguageShowsTheChosenColumnOnLiveTexts()
    {
        Game.Start();
        // Clears UILanguage's cached config so the table is read afresh.
        Forget(typeof(UILanguage), "config");
        // text_id starts at 0; an unknown id 9 leaves the text 'old', and GetText gives '' for a
        // missing id. After SetLanguageType(1) the Text and TextMesh already showing ids 1 and 3
        // change to the other column without being set again, and the choice is stored in
        // PlayerPrefs as LanguageType.
        object[] r = Game.Lua(@"
            local go = Cs.UnityEngine_GameObject.New('t7label')
            go:AddComponent(ClassType('Text'))
            local t = go.transform
            t.text = 'old'
            local before = t.text_id
            t.text_id = 9
            local unknown = t.text
            t.text_id = 1
            local meshObject = Cs.UnityEngine_GameObject.New('t7mesh')
            meshObject:AddComponent(ClassType('TextMesh'))
            local mesh = meshObject.transform
            mesh.text_id = 3
            local shown, lang, missing = { t.text, mesh.text }, AppInfo.language, UILanguage.GetText(99)
            UILanguage.SetLanguageType(1)
            return before, unknown, shown[1], shown[2], lang, missing, t.text_id, t.text, mesh.text, UILanguage.GetText(2)");
        Assert.Equal(new object[] { 0.0, "old", "Start", "Hello, world", 2.0, "", 1.0, "开始", "你好,世界", "退出" }, r);
        Assert.Equal(1, PlayerPrefs.GetInt("LanguageType", 0));
    }

    [Fact]
    public void BannedWordsOfTheConfigBundleAreFound()
    {
        Game.Start();
        // IsStFilter finds 'cheat' with either flag and nothing in 'hello' or ''; IsFilterSymbol
        // flags the '!' in 'a!b'; the regex check matches 'badword' and not 'clean'.
        object[] r = Game.Lua(@"
            local f = Cs.FilterHelper.Manager()
            local parts = Cs.FilterHelper.splitByStr('[""a""]|b\\|c', '|')
            return f:IsStFilter('you cheat', false), f:IsStFilter('you cheat', true), f:IsStFilter('hello', true), f:IsStFilter('', true),
                f:IsFilterSymbol('a!b'), f:IsFilterSymbol('ab'), Cs.System_String.Join(',', parts),
                f:IsStFilterByRegex('a badword b'), f:IsStFilterByRegex('clean')");
        Assert.Equal(new object[] { true, true, false, false, true, false, "a,b,c", true, false }, r);

        string input = "cheat 坏蛋 cheat";
        // The ref overloads rewrite the input: each banned word becomes '**' whatever its length,
        // while the regex form replaces the whole string with '**'.
        Assert.True(FilterHelper.Manager().IsStFilter(ref input, true));
        Assert.Equal("** ** **", input);
        input = "x badword y";
        Assert.True(FilterHelper.Manager().IsStFilterByRegex(ref input));
        Assert.Equal("**", input);
    }

    [Fact]
    public void ResourcesLoadWithAndWithoutTheManifest()
    {
        Game.Start();
        Game.Write("StreamingAssets/t7res.unity3d/hero.txt", "hero");
        Game.Write("StreamingAssets/t7dep.unity3d/base.txt", "base");
        // The manifest line lists t7res with t7dep after it, which GetDependencies later returns
        // as t7res's single dependency.
        File.AppendAllText(Path.Combine(Game.Data, "StreamingAssets/bundles.unity3d/AssetBundleManifest"), "t7res.unity3d t7dep.unity3d\n");
        // t7apk sits under Game.Data plus '!assets', the only bundle the redirected path below can
        // still find.
        Directory.CreateDirectory(Game.Data + "!assets/t7apk.unity3d");
        File.WriteAllText(Game.Data + "!assets/t7apk.unity3d/note.txt", "note");
        // ResourceManager keeps the manifest it read for the whole run: forget it, load with the
        // bundle path pointing where there is none, and the next load reads the file with t7res
        Forget(typeof(ResourceManager), "manifest");

        // With no manifest read, GetDependencies gives nil, and neither the bundle nor the asset
        // is cached: the second LoadBundle and LoadAsset return new objects.
        object[] r = Game.Lua(@"
            local path = Util.localBundlesPath
            Util.localBundlesPath = path .. 'none/'
            local bundle, note = ResourceManager.LoadBundle('t7apk'), ResourceManager.LoadAsset('t7apk', 'note')
            local r = { ResourceManager.GetDependencies('t7apk'), bundle, ResourceManager.LoadBundle('t7apk'), note, ResourceManager.LoadAsset('t7apk', 'note') }
            Util.localBundlesPath = path
            return table.unpack(r, 1, 5)");
        Assert.Null(r[0]);
        Assert.IsType<AssetBundle>(r[1]);
        Assert.NotSame(r[1], r[2]);
        Assert.Equal("note", ((TextAsset)r[3]).text);
        Assert.NotSame(r[3], r[4]);

        // Once the manifest is read, t7res is kept, LoadAsset returns the same object twice, and
        // LoadAssets calls its callback before returning, with null in the list for the missing
        // 'nothing'.
        r = Game.Lua(@"
            local deps = ResourceManager.GetDependencies('t7res')
            local bundle, hero = ResourceManager.LoadBundle('t7res'), ResourceManager.LoadAsset('t7res', 'hero')
            local got
            ResourceManager.LoadAssets('t7res', { 'hero', 'nothing' }, function(list) got = list end)
            return deps.Length, deps[0], bundle, ResourceManager.LoadBundle('t7res'), hero, ResourceManager.LoadAsset('t7res', 'hero'),
                got.Count, rawequal(got[0], hero), got:get_Item(1)");
        Assert.Equal(new object[] { 1.0, "t7dep" }, r[..2]);
        Assert.Same(r[2], r[3]);
        Assert.Equal("hero", ((TextAsset)r[4]).text);
        Assert.Same(r[4], r[5]);
        Assert.Equal(new object[] { 2.0, true, null }, r[6..]);
        object hero = r[4];

        // the dependency was opened with t7res and kept: its folder is no longer needed
        Directory.Delete(Path.Combine(Game.Data, "StreamingAssets/t7dep.unity3d"), true);
        // After its folder is deleted t7dep still loads, as it stayed open; UnloadBundle destroys
        // t7res and the hero asset from it, which then test false as destroyed Unity objects,
        // while a fresh load of both works.
        r = Game.Lua(@"
            local dep, old = ResourceManager.LoadBundle('t7dep'), ResourceManager.LoadBundle('t7res')
            ResourceManager.UnloadBundle('t7res')
            return dep, old, ResourceManager.LoadBundle('t7res'), ResourceManager.LoadAsset('t7res', 'hero')");
        Assert.True((AssetBundle)r[0]);
        Assert.False((AssetBundle)r[1]);
        Assert.False((TextAsset)hero);
        Assert.True((AssetBundle)r[2]);
        Assert.True((TextAsset)r[3]);
    }

    [Fact]
    public void AsyncLoadsAndScenesCallBackAfterTheirFrames()
    {
        Game.Start();
        Game.Write("StreamingAssets/t7async.unity3d/item.txt", "item");
        Game.Write("StreamingAssets/t7scene.unity3d/level.txt", "level");
        object[] r = Game.Lua(@"
            ResourceManager.LoadBundlesAsync({ 't7async' }, function(list) bundles = list end)
            ResourceManager.LoadSceneAsync('t7level', 't7scene', false, function(...) scenes = select('#', ...) end)
            return bundles, scenes");
        // Both callbacks are still unset when the calls return; they run only once frames pass,
        // here within four.
        Assert.Equal(new object[] { null, null }, r);
        Game.Frames(4);
        Assert.Equal("t7level", SceneManager.GetActiveScene().name);
        // LoadSceneAsync passed no arguments to its callback, so scenes is 0; the additive load
        // with true makes t7extra active.
        r = Game.Lua(@"
            ResourceManager.LoadAssetsAsync('t7async', { 'item' }, function(list) assets = list end)
            ResourceManager.LoadSceneAdditiveAsync('t7extra', 't7scene', true, function() scenes = scenes + 1 end)
            return bundles.Count, bundles[0], scenes, assets");
        Assert.Equal(1.0, r[0]);
        Assert.Equal("t7async.unity3d", ((AssetBundle)r[1]).name);
        Assert.Equal(new object[] { 0.0, null }, r[2..]);
        Game.Frames(4);
        Assert.Equal("t7extra", SceneManager.GetActiveScene().name);
        // With false the additive t7more loads, raising sceneCount to 3, but t7extra stays active.
        Game.Lua("ResourceManager.LoadSceneAdditiveAsync('t7more', 't7scene', false, function() scenes = scenes + 1 end)");
        Game.Frames(4);
        // The asset delivered asynchronously is the same object LoadAsset returns.
        r = Game.Lua("return assets.Count, assets[0], rawequal(assets[0], ResourceManager.LoadAsset('t7async', 'item')), scenes");
        Assert.Equal(1.0, r[0]);
        Assert.Equal("item", ((TextAsset)r[1]).text);
        Assert.Equal(new object[] { true, 2.0 }, r[2..]);
        Assert.Equal(3, SceneManager.sceneCount);
        Assert.Equal("t7extra", SceneManager.GetActiveScene().name);

        // where no manifest bundle can be opened, the bundle is loaded without dependencies
        Game.Write("t7nomanifest/t7solo.unity3d/solo.txt", "solo");
        Forget(typeof(ResourceManager), "manifest");
        // The path holds t7solo but no manifest bundle; it is put back within the chunk, before
        // the frames that complete the load run.
        Game.Lua(@"
            local path = Util.localBundlesPath
            Util.localBundlesPath = Cs.UnityEngine_Application.dataPath .. '/t7nomanifest/'
            ResourceManager.LoadBundlesAsync({ 't7solo' }, function(list) solo = list end)
            Util.localBundlesPath = path");
        Game.Frames(2);
        Assert.Equal("t7solo.unity3d", ((AssetBundle)Game.Global("solo[0]")).name);
    }

    [Fact]
    public void ScriptBundleServesDoFileRequireAndReload()
    {
        Game.Start();
        Game.Write("zip/lua.unity3d/t7zipmain.bytes", "t7runs = (t7runs or 0) + 1\nlocal value = require('t7sub.t7mod').value\nreturn t7runs, t7mods, value");
        Game.Write("zip/lua.unity3d/t7sub/t7mod.bytes", "t7mods = (t7mods or 0) + 1\nreturn { value = 'from bundle' }");
        // AddSearchBundle makes the loader read scripts from the folder of .bytes files; the
        // finally block sets beZip back to false so later tests do not stay in that mode.
        Game.Lua(@"
            local LuaLoader = Cs.LuaLoader
            Cs.LuaManager.loader:AddSearchBundle(Cs.UnityEngine_Application.dataPath .. '/zip/lua.unity3d')");
        try
        {
            // require('t7sub.t7mod') resolves to t7sub/t7mod.bytes, and on this first run both
            // counters are 1.
            Assert.Equal(new object[] { 1.0, 1.0, "from bundle" }, LuaManager.DoFile("t7zipmain"));
            // scripts are no longer read from the Lua folder
            Assert.Throws<LuaException>(() => Game.Lua("return 1"));
            // Game.Log captures what Reload writes to the log.
            Game.Log(() => LuaManager.loader.Reload());
            // t7runs and t7mods are globals that survive Reload: the main script's counter is now
            // 3 and the module's 2, and the name resolves despite other case and a .lua suffix.
            Assert.Equal(new object[] { 3.0, 2.0, "from bundle" }, LuaManager.DoFile("T7ZipMain.lua"));
        }
        finally
        {
            LuaManager.loader.beZip = false;
        }
    }
}
