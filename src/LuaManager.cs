/*
 * Starts and owns the single Lua VM and serves Lua sources from asset bundles. Init keeps the
 * first manager as the static inst and destroys duplicates. StartLua then creates the LuaLoader,
 * opens native libraries, registers bindings, adds the lua and tolua bundles, runs Main.lua and
 * attaches a LuaLooper. After that, C# reaches Lua through the static Call, which forwards all its
 * arguments to the global MainCall, and through the per-frame and pause hooks. LuaLoader maps
 * lowercased script names to bundle asset paths and records which files were read, so Reload can
 * run them again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using Object = UnityEngine.Object;
using LuaInterface;

public class LuaLoader : LuaFileUtils 
{
    /// <summary>
    /// This is switched on only after the VM has started, so files read during startup before that
    /// point are not recorded.
    /// </summary>
    public bool bRecord = false;
    private Dictionary<string, bool> loaded = new Dictionary<string, bool>();
    /// <summary>
    /// Maps each script name to its full asset path, and for bundles other than tolua also the bare
    /// file name. A later entry with an equal key overwrites the earlier one.
    /// </summary>
    private Dictionary<string, string> fileMap = new Dictionary<string, string>();
    
    public LuaLoader()
    {
        // Registering as the global file loader sends file reads to the ReadFile override below.
        LuaFileUtils.instance = this;
    }

    string GetFileName(string path, int bundleNameLen)
    {
        // Drops the first 16 + bundleNameLen characters and the last 6 characters of the asset
        // path.
        return path.Substring(16 + bundleNameLen, path.Length - bundleNameLen - 22);
    }

    public void AddSearchBundle(string path)
    {
        string bundleName = Path.GetFileNameWithoutExtension(path).ToLower();
        // Re-adding a loaded bundle unloads the old one first, together with its loaded assets, so
        // the bundle is never held twice.
        if (Util.HasFile(path) && zipMap.ContainsKey(bundleName))
        {
            zipMap[bundleName].Unload(true);
        }

        AssetBundle bundle = AssetBundle.LoadFromFile(path);
        if (bundle)
        {
            AddSearchBundle(bundleName, bundle);
            beZip = true;

            bool hasLua = bundleName == "tolua";
            string[] names = bundle.GetAllAssetNames();
            int len = bundleName.Length;

            foreach (string x in names)
            {
                string name = GetFileName(x, len);
                fileMap[name] = x;
                // Short keys let a read find a file by its name alone. When two files share a
                // name, the last one wins.
                if (!hasLua) 
                {
                    int pos = name.LastIndexOf("/");
                    if (pos != -1)
                    {
                        fileMap[name.Substring(pos + 1)] = x;
                    }
                }
            }
        }
    }

    public override byte[] ReadFile(string fileName)
    {
        // Once any bundle is added, reads come only from bundles, and a missing file returns null
        // instead of falling back to the base loader.
        if (beZip)
        {
            fileName = fileName.ToLower();

            // The name is lowercased and stripped of ".lua" to match the keys built in
            // AddSearchBundle.
            if (fileName.EndsWith(".lua"))
            {
                fileName = fileName.Substring(0, fileName.Length - 4);
            }

            string assetPath;

            if (fileMap.TryGetValue(fileName, out assetPath))
            {
                // The bundle name is the path segment that starts after the first 15 characters
                // and ends at the next slash.
                string bundleName = assetPath.Substring(15);
                bundleName = bundleName.Substring(0, bundleName.IndexOf("/"));

                AssetBundle bundle;

                if (zipMap.TryGetValue(bundleName, out bundle))
                {
                    TextAsset lua = bundle.LoadAsset<TextAsset>(assetPath);

                    if (lua != null)
                    {
                        byte[] bytes = lua.bytes;
                        // The asset is released as soon as its bytes are taken, so nothing stays
                        // loaded after a read.
                        Resources.UnloadAsset(lua);

                        if (bRecord && bytes != null)
                        {
                            loaded[fileName] = true;
                        }

                        return bytes;
                    }
                }
            }

            return null;
        }

        byte[] buffer = base.ReadFile(fileName);

        if (bRecord && buffer != null)
        {
            loaded[fileName] = true;
        }

        return buffer;
    }

    public void Reload()
    {
        // Recording pauses so that running the files does not write to loaded while it is being
        // enumerated. A failing file is logged and the rest still run.
        bRecord = false;

        foreach (KeyValuePair<string, bool> kv in loaded)
        {
            try
            {
                LuaManager.DoFile(kv.Key);
            }
            catch (Exception e)
            {
                Util.Log(e.Message);
            }
        }

        bRecord = true;
    }
}

public class LuaManager : MonoBehaviour
{
    /// <summary>
    /// The static Call returns null while this is unset.
    /// </summary>
    public static LuaManager inst;
    public static LuaLoader loader;

    LuaState lua;
    LuaLooper loop = null;

    public static object[] DoFile(string filename)
    {
        return inst.lua.DoFile(filename);
    }

    public static LuaFunction GetFunction(string func)
    {
        return inst.lua.GetFunction(func, true);
    }

    public object[] CallFunction(string funcName, params object[] args)
    {
        LuaFunction func = lua.GetFunction(funcName, true);
        // A missing global function yields null rather than an error.
        return func == null ? null : func.Call(args);
    }

    /// <summary>
    /// 调用Lua的全局函数MainCall
    /// </summary>
    public static object[] Call(params object[] args)
    {
        // For example, LuaComponent passes "ClassCall", its instance table and a method name, and
        // MainCall receives all three in that order.
        return inst == null ? null : inst.CallFunction("MainCall",args);
    }

    void OnApplicationPause(bool bPause)
    {
        if(bPause)
            CallFunction("OnApplicationPause");
        else
            CallFunction("OnApplicationResume");
    }
    //每帧调用
    void Update()
    {
        // Queued messages are handled once per frame, before input is checked.
        MessageCenter.DealMessage();

        //Android按返回退出键
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            CallFunction("OnMenuBack");
        }
    }

    void Awake()
    {
        Init();
    }
    
    public void Init() 
    {
        if (inst != null)
        {
            // A second manager destroys its whole GameObject at once. Calling Init again on the
            // live manager does nothing.
            if (inst != this)  //根节点无重复问题
            {
                GameObject.DestroyImmediate(gameObject);
            }
            return;
        }

        // inst is set before StartLua, so code run from Main.lua can already use LuaManager.Call.
        DontDestroyOnLoad(this);
        inst = this;		
        
        Util.Init();
        StartLua();
    }

    void StartLua()
    {
        loader = new LuaLoader();
        lua = new LuaState();

        OpenLibs();
        // Clears anything the library openers left on the Lua stack, including the _LOADED table
        // pushed by OpenCJson.
        lua.LuaSetTop(0);


        LuaBinder.Bind(lua);
        LuaCoroutine.Register(lua, this);
        ManualWrap.Register(lua);

        // The search bundles are added before Main.lua runs, so that file is read through the
        // bundle loader.
        InitLuaPath();
        lua.Start();
        loader.bRecord = true;

        lua.DoFile("Main.lua");

        loop = gameObject.AddComponent<LuaLooper>();
        loop.luaState = lua;
    }

    void InitLuaPath()
    {
        loader.AddSearchBundle(Util.localBundlesPath + "lua.unity3d");
        loader.AddSearchBundle(Util.localBundlesPath + "tolua.unity3d");
    }

    void OpenCJson()
    {
        // The registry's _LOADED table is Lua's package.loaded. Storing cjson and cjson.safe there
        // makes require return them directly.
        lua.LuaGetField(LuaIndexes.LUA_REGISTRYINDEX, "_LOADED");
        lua.OpenLibs(LuaDLL.luaopen_cjson);
        lua.LuaSetField(-2, "cjson");

        lua.OpenLibs(LuaDLL.luaopen_cjson_safe);
        lua.LuaSetField(-2, "cjson.safe");
    }

    void OpenLuaSocket()
    {
        // Preload entries open socket.core and mime.core only when they are first required.
        lua.BeginPreLoad();
        lua.RegFunction("socket.core", LuaOpen_Socket_Core);
        lua.RegFunction("mime.core", LuaOpen_Mime_Core);
        lua.EndPreLoad();
    }


    void OpenLibs()
    {
        lua.OpenLibs(LuaDLL.luaopen_pb);
        OpenCJson();

        // Turning on the debugger forces LuaSocket on, because the check below runs afterwards.
        if (LuaConst.openZbsDebugger)
        {
            //Make sure you unzip ZeroBraneStudio lua files into LuaConst.zbsDir folder
            OpenZbsDebugger("localhost");

            //This is for socket to work with ZeroBraneStudio debugger
            LuaConst.openLuaSocket = true;
        }

        if (LuaConst.openLuaSocket)
        {
            OpenLuaSocket();
        }
    }

    //连接调试器
    void OpenZbsDebugger(string ip = "localhost")
    {
        if (!Directory.Exists(LuaConst.zbsDir))
        {
            Debugger.LogWarning("ZeroBraneStudio not install or LuaConst.zbsDir not right");
            return;
        }

        lua.AddSearchPath(LuaConst.zbsDir);
        // Defines the Lua global DebugServerIp holding the given host.
        lua.LuaDoString(string.Format("DebugServerIp = '{0}'", ip),"LuaStatePtr.cs");
    }


    /// <summary>
    /// This attribute lets the static method be handed to native code on AOT platforms such as iOS.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LuaOpen_Socket_Core(IntPtr L)
    {
        return LuaDLL.luaopen_socket_core(L);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LuaOpen_Mime_Core(IntPtr L)
    {
        return LuaDLL.luaopen_mime_core(L);
    }

    public void LuaGC()
    {
        // Forces a full Lua garbage collection.
        lua.LuaGC(LuaGCOptions.LUA_GCCOLLECT);
    }

}
