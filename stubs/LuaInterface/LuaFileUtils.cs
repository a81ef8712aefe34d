// Replacement for ToLua's LuaFileUtils and LuaConst (namespace LuaInterface): where scripts are read
// from.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace LuaInterface
{
    public static class LuaConst
    {
        public static string luaDir { get { return Application.dataPath + "/Lua"; } }
        public static string zbsDir = Application.dataPath + "/ZeroBraneStudio/lualibs/mobdebug";
        public static bool openLuaSocket = false;
        public static bool openZbsDebugger = false;
    }

    public class LuaFileUtils
    {
        public static LuaFileUtils instance = new LuaFileUtils();

        public bool beZip = false;
        protected Dictionary<string, AssetBundle> zipMap = new Dictionary<string, AssetBundle>();
        List<string> searchPaths = new List<string>();

        public void AddSearchPath(string path)
        {
            searchPaths.Add(path);
        }

        public void AddSearchBundle(string name, AssetBundle bundle)
        {
            zipMap[name] = bundle;
        }

        /// <summary>
        /// Reads fileName (".lua" added when missing) from the search paths, then from the data
        /// folder's Lua directory; null when found nowhere.
        /// </summary>
        public virtual byte[] ReadFile(string fileName)
        {
            if (!fileName.EndsWith(".lua"))
            {
                fileName += ".lua";
            }
            List<string> dirs = new List<string>(searchPaths);
            dirs.Add(LuaConst.luaDir);
            foreach (string dir in dirs)
            {
                string path = Path.Combine(dir, fileName);
                if (File.Exists(path))
                {
                    return File.ReadAllBytes(path);
                }
            }
            return null;
        }
    }
}
