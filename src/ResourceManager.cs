/*
 * Loads asset bundles, the assets inside them and scenes from them. Opened bundles are cached by
 * name and loaded assets by "bundle/asset" key, in static dictionaries that every method shares.
 * Synchronous loads (LoadBundle, LoadAsset) and coroutine loads (LoadBundlesAsync,
 * LoadAssetsAsync, scene loads) both load a bundle's direct dependencies from the manifest,
 * recursively, before the bundle itself. The coroutines run on LuaManager.inst, so that object
 * must exist before any async call. Entries leave the caches only through UnloadBundle, and the
 * list-returning callbacks get one entry per requested name.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using LuaInterface;

public class ResourceManager
{
    /// <summary>
    /// Loaded lazily by the first GetDependencies call from the bundle named "bundles". If that
    /// file cannot be opened it stays null, so every later call tries again.
    /// </summary>
    private static AssetBundleManifest manifest = null;
    /// <summary>
    /// Keyed by the name callers pass, without the .unity3d extension, which GetDependencies adds
    /// and strips.
    /// </summary>
    private static Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Keys are "bundleName/assetName", so UnloadBundle can drop all of a bundle's assets by
    /// prefix.
    /// </summary>
    private static Dictionary<string, UnityEngine.Object> assets = new Dictionary<string, UnityEngine.Object>();

    public static void UnloadBundle(string name)
    {
        if (bundles.ContainsKey(name))
        {
            bundles[name].Unload(true);
            bundles.Remove(name);
            // the assets loaded from it are destroyed with it
            foreach (string key in new List<string>(assets.Keys))
            {
                // The prefix includes the slash, so unloading "ui" does not drop keys of "ui2".
                // Keys are copied into a list first so entries can be removed during the loop.
                if (key.StartsWith(name + "/")) { assets.Remove(key); }
            }
        }
    }

    public static void UnloadAsset(UnityEngine.Object asset)
    {
        Resources.UnloadAsset(asset);
    }

    /// <summary>
    /// Returns the file names of the bundle's direct dependencies without extension, so
    /// "ui/main.unity3d" becomes "main". Returns null when the manifest bundle cannot be opened.
    /// </summary>
    public static string[] GetDependencies(string bundleName)
    {
        if (manifest == null)
        {
            AssetBundle manifestBundle = AssetBundle.LoadFromFile(Util.BundlesPath("bundles"));
            if(manifestBundle) {
                manifest = manifestBundle.LoadAsset("AssetBundleManifest") as AssetBundleManifest;
            } else {
    			return null;
            }
        }
        string[] deps = manifest.GetDirectDependencies(bundleName+".unity3d");
        string[] names = new string[deps.Length];
        for (int i = 0; i < deps.Length; i++)
        {
            names[i] = Path.GetFileNameWithoutExtension(deps[i]);
        }
        return names;
    }

    /// <summary>
    /// Each dependency goes through this method, so its own dependencies open before it, and the
    /// bundle is cached last. With no manifest, the bundle is opened from a path under
    /// Application.dataPath and returned without caching, so every call opens it again.
    /// </summary>
    public static AssetBundle LoadBundle(string bundleName)
    {
        AssetBundle target = null;
        if (!bundles.TryGetValue(bundleName, out target))
        {
            string[] deps = GetDependencies(bundleName);
            if (deps != null)
            {
                foreach (var dep in deps)
                {
                    LoadBundle(dep);
                }
                target = AssetBundle.LoadFromFile(Util.BundlesPath(bundleName));
                bundles[bundleName] = target;
            }
            else
            {
				string stream_Path = Application.dataPath + "!assets/"; 
                return AssetBundle.LoadFromFile(stream_Path + bundleName + ".unity3d");
            }
        }
        return target;
    }

    public static UnityEngine.Object LoadAsset(string bundleName, string assetName)
    {
        return LoadAsset<UnityEngine.Object>(bundleName, assetName);
    }

    /// <summary>
    /// A cached hit is cast to T, which gives null if the cached object is of another type. A miss
    /// loads from the bundle using the lower-cased asset name.
    /// </summary>
    public static T LoadAsset<T>(string bundleName, string assetName) where T : UnityEngine.Object
    {
        string key = bundleName + "/" + assetName;
        UnityEngine.Object target = null;
        if (assets.TryGetValue(key, out target))
        {
            return target as T;
        }

        T obj = null;
        AssetBundle bundle = LoadBundle(bundleName);
        if (bundle != null)
        {
            obj = bundle.LoadAsset<T>(assetName.ToLower());
            //如果bundle是非永命的(非Load出来的)。
            if (!bundles.ContainsKey(bundleName))
            {
                // Unload(false) closes the uncached bundle but keeps the loaded object, and the
                // asset is not added to the cache.
                bundle.Unload(false);
                return obj;
            }
        }
        // Also reached when the bundle is null. The null result is then cached, so later calls
        // return null without trying again.
        assets[key] = obj;
        return obj;
    }

    /// <summary>
    /// Loads one asset after another on the calling thread and calls the callback once, with one
    /// entry per name.
    /// </summary>
    public static void LoadAssets(string bundleName, string[] assetNameList, MessageFunc callback)
    {
        List<UnityEngine.Object> objects = new List<UnityEngine.Object>();
        for (int i = 0; i < assetNameList.Length; i++)
        {
            UnityEngine.Object obj = LoadAsset(bundleName, assetNameList[i]);
            objects.Add(obj);
        }
        if (callback != null) callback(objects);
    }

    public static void LoadBundlesAsync(string[] bundleNameList, MessageFunc callback)
    {
        LuaManager.inst.StartCoroutine(LoadBundlesCo(bundleNameList, callback));
    }

    private static IEnumerator LoadBundlesCo(string[] bundleNameList, MessageFunc callback)
    {
        List<UnityEngine.Object> list = new List<UnityEngine.Object>();
        for (int i = 0; i < bundleNameList.Length; i++)
        {
            AssetBundle bundle = null;
            if (!bundles.TryGetValue(bundleNameList[i], out bundle))
            {
                string[] deps = GetDependencies(bundleNameList[i]);
                if (deps != null)
                {
                    // Yielding the nested enumerator runs it to the end before going on, so
                    // dependencies finish first; they load with no callback.
                    yield return LoadBundlesCo(deps, null);
                }

                // The file path uses the lower-cased name, while the cache key keeps the name as
                // given.
                AssetBundleCreateRequest ret = AssetBundle.LoadFromFileAsync(Util.BundlesPath(bundleNameList[i].ToLower()));
                yield return ret;
                bundle = ret.assetBundle;
                // a load of the same bundle that ended meanwhile keeps it open, and this one fails
                if (bundle == null)
                {
                    bundles.TryGetValue(bundleNameList[i], out bundle);
                }
                // Stores null when both loads failed, so later requests for this name skip loading
                // and get null.
                bundles[bundleNameList[i]] = bundle;
            }
            list.Add(bundle);
        }
        if (callback != null) callback(list);
    }

    public static void LoadAssetsAsync(string bundleName, string[] assetNameList, MessageFunc callback)
    {
        // The lower-cased name becomes both the bundle key and the prefix of every asset key used
        // below.
        LuaManager.inst.StartCoroutine(LoadAssetsCo(bundleName.ToLower(), assetNameList, callback));
    }

    /// <summary>
    /// Loads the assets strictly one after another. A bundle that is not yet cached is loaded
    /// through LoadBundlesCo and then read back from the cache; if it is still missing, null stands
    /// in that slot.
    /// </summary>
    private static IEnumerator LoadAssetsCo(string bundleName, string[] assetNameList, MessageFunc callback)
    {
        List<UnityEngine.Object> list = new List<UnityEngine.Object>();
        for (int i = 0; i < assetNameList.Length; i++)
        {
            UnityEngine.Object target = null;
            string key = bundleName + "/" + assetNameList[i];
            if (assets.TryGetValue(key, out target))
            {
                list.Add(target);
            }
            else
            {
                AssetBundle bundle = null;
                if (!bundles.TryGetValue(bundleName, out bundle))
                {
                    yield return LoadBundlesCo(new string[] { bundleName }, null);
                    bundles.TryGetValue(bundleName, out bundle);
                }
                if (bundle != null)
                {
                    AssetBundleRequest ret = bundle.LoadAssetAsync<UnityEngine.Object>(assetNameList[i].ToLower());
                    yield return ret;
                    // ret.asset is cached even when it is null, so a missing asset is not
                    // requested again.
                    assets[key] = ret.asset;
                    list.Add(ret.asset);
                }
                else
                    list.Add(null);
            }
        }
        if (callback != null) callback(list);
    }

    public static void LoadSceneAsync(string sceneName, string bundleName, bool setActive, MessageFunc callback)
    {
        // The scene load starts only after the bundle coroutine's callback, so the bundle is open
        // by then; the bundle list passed to the lambda is not used.
        LoadBundlesAsync(new string[]{bundleName}, (args)=>{
            LuaManager.inst.StartCoroutine(LoadSceneAsyncCo(sceneName, setActive, false, callback));
        });
    }

    public static void LoadSceneAdditiveAsync(string sceneName, string bundleName, bool setActive, MessageFunc callback)
    {
        LoadBundlesAsync(new string[] { bundleName }, (args) => {
            LuaManager.inst.StartCoroutine(LoadSceneAsyncCo(sceneName, setActive, true, callback));
        });
    }

    /// <summary>
    /// Single mode makes the new scene the active one. For additive loads, the scene is activated
    /// only when more than one scene is loaded and the last one carries the requested name. The
    /// callback is called with no arguments.
    /// </summary>
    private static IEnumerator LoadSceneAsyncCo(string sceneName, bool setActive, bool isAdditive, MessageFunc callback)
    {
        LoadSceneMode loadMode = isAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single;
        AsyncOperation op = SceneManager.LoadSceneAsync(sceneName, loadMode);
        yield return op;

        if (setActive)
        {
            if (SceneManager.sceneCount > 1)
            {
                Scene scene = SceneManager.GetSceneAt(SceneManager.sceneCount - 1);
                if (scene.name.Equals(sceneName))
                {
                    Debug.LogFormat("Activating scene {0}", scene);
                    SceneManager.SetActiveScene(scene);
                }
            }
        }

        if (callback != null) callback();
    }

}
