// Stand-in for the Unity engine: asset bundles (AssetBundle, AssetBundleManifest and their async
// requests). A bundle is a folder: "config.unity3d/" holds the files of the bundle "config".
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// A bundle read from a folder. Its asset names are the project paths the files would have had
    /// when the bundle was built: "assets/bundles/" + bundle name + "/" + the file's path inside
    /// the folder, all lower case with '/' (e.g. "assets/bundles/lua/system/util.bytes" for
    /// lua.unity3d/System/util.bytes). The fixed 15-character prefix and the bundle-name folder
    /// are what LuaLoader cuts off (it reads the bundle name after 15 characters and strips
    /// 16 + name length in front and the 6-character ".bytes" at the end), so a Lua script sits in
    /// a bundle as "name.bytes", the way the engine bundles Lua text.
    /// </summary>
    public sealed class AssetBundle : Object
    {
        const string AssetPrefix = "assets/bundles/";

        readonly string bundleName;
        readonly List<string> assetNames = new List<string>();
        readonly Dictionary<string, string> files = new Dictionary<string, string>();
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        AssetBundle(string folder)
        {
            string folderName = Path.GetFileName(folder.TrimEnd('/', '\\'));
            bundleName = Path.GetFileNameWithoutExtension(folderName).ToLowerInvariant();
            name = folderName;
            string root = Path.GetFullPath(folder);
            foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
            {
                string relative = Path.GetRelativePath(root, file).Replace('\\', '/');
                string assetName = (AssetPrefix + bundleName + "/" + relative).ToLowerInvariant();
                assetNames.Add(assetName);
                files[assetName] = file;
            }
            assetNames.Sort(StringComparer.Ordinal);
        }

        /// <summary>
        /// Opens the bundle folder at path; null when there is none.
        /// </summary>
        public static AssetBundle LoadFromFile(string path)
        {
            if (!Directory.Exists(path))
            {
                return null;
            }
            return new AssetBundle(path);
        }

        /// <summary>
        /// Opens the bundle folder on the next frame.
        /// </summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            return new AssetBundleCreateRequest(path);
        }

        public string[] GetAllAssetNames()
        {
            return assetNames.ToArray();
        }

        public Object LoadAsset(string name)
        {
            return LoadAsset(name, typeof(Object));
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return LoadAsset(name, typeof(T)) as T;
        }

        /// <summary>
        /// The first asset of that type whose asset name, file name or file name without
        /// extension is name (any case); null when there is none. The same asset is returned
        /// until the bundle is unloaded.
        /// </summary>
        public Object LoadAsset(string name, Type type)
        {
            string key = name.ToLowerInvariant();
            foreach (string assetName in assetNames)
            {
                string fileName = assetName.Substring(assetName.LastIndexOf('/') + 1);
                if (assetName != key && fileName != key && Path.GetFileNameWithoutExtension(fileName) != key)
                {
                    continue;
                }
                Object asset = Load(assetName);
                if (type.IsInstanceOfType(asset))
                {
                    return asset;
                }
            }
            return null;
        }

        public AssetBundleRequest LoadAssetAsync<T>(string name)
        {
            return new AssetBundleRequest(this, name, typeof(T));
        }

        /// <summary>
        /// Closes the bundle; with unloadAllLoadedObjects the assets loaded from it are destroyed
        /// too.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in loaded.Values)
                {
                    asset.destroyed = true;
                }
            }
            loaded.Clear();
            destroyed = true;
        }

        Object Load(string assetName)
        {
            Object asset;
            if (loaded.TryGetValue(assetName, out asset))
            {
                return asset;
            }
            string file = files[assetName];
            string fileName = Path.GetFileName(file);
            string extension = Path.GetExtension(file).ToLowerInvariant();
            byte[] bytes = File.ReadAllBytes(file);
            if (string.Equals(fileName, "AssetBundleManifest", StringComparison.OrdinalIgnoreCase))
            {
                asset = new AssetBundleManifest(new TextAsset(bytes).text);
            }
            else if (extension == ".png")
            {
                asset = ReadPng(bytes);
            }
            else if (extension == ".mat")
            {
                asset = new Material((Shader)null);
            }
            else
            {
                asset = new TextAsset(bytes);
            }
            asset.name = Path.GetFileNameWithoutExtension(file);
            loaded[assetName] = asset;
            return asset;
        }

        /// <summary>
        /// A texture of the size in the PNG header (big-endian width and height at bytes 16 and
        /// 20).
        /// </summary>
        static Texture2D ReadPng(byte[] bytes)
        {
            int width = (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19];
            int height = (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23];
            return new Texture2D(width, height);
        }
    }

    /// <summary>
    /// The bundles' dependencies, read from a file named AssetBundleManifest: one line a bundle,
    /// its file name then its direct dependencies, separated by spaces.
    /// </summary>
    public sealed class AssetBundleManifest : Object
    {
        readonly Dictionary<string, string[]> dependencies = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        internal AssetBundleManifest(string text)
        {
            foreach (string line in text.Split('\n'))
            {
                string[] parts = line.Split(new char[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 0)
                {
                    string[] deps = new string[parts.Length - 1];
                    Array.Copy(parts, 1, deps, 0, deps.Length);
                    dependencies[parts[0]] = deps;
                }
            }
        }

        /// <summary>
        /// The bundles assetBundleName names directly; empty for a bundle it does not list.
        /// </summary>
        public string[] GetDirectDependencies(string assetBundleName)
        {
            string[] deps;
            return dependencies.TryGetValue(assetBundleName, out deps) ? deps : new string[0];
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        readonly string path;
        AssetBundle bundle;

        internal AssetBundleCreateRequest(string path)
        {
            this.path = path;
        }

        public AssetBundle assetBundle
        {
            get { return bundle; }
        }

        internal override void Complete()
        {
            bundle = AssetBundle.LoadFromFile(path);
            base.Complete();
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        readonly AssetBundle bundle;
        readonly string assetName;
        readonly Type type;
        Object result;

        internal AssetBundleRequest(AssetBundle bundle, string assetName, Type type)
        {
            this.bundle = bundle;
            this.assetName = assetName;
            this.type = type;
        }

        public Object asset
        {
            get { return result; }
        }

        internal override void Complete()
        {
            base.Complete();
            result = bundle.LoadAsset(assetName, type);
        }
    }
}
