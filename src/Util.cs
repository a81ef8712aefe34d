using System.IO;
using UnityEngine;

public static class Util
{
    // 本地资源包目录, 以 "/" 结尾
    public static string localBundlesPath;

    public static void Init()
    {
        localBundlesPath = Application.streamingAssetsPath + "/";
    }

    public static void Log(string str)
    {
        Debug.Log(str);
    }

    public static void LogError(string str)
    {
        Debug.LogError(str);
    }

    /// <summary>
    /// 资源包的完整路径
    /// </summary>
    public static string BundlesPath(string name)
    {
        return localBundlesPath + name + ".unity3d";
    }

    /// <summary>
    /// A bundle is a folder, so a folder counts as well as a file.
    /// </summary>
    public static bool HasFile(string path)
    {
        return File.Exists(path) || Directory.Exists(path);
    }

    /// <summary>
    /// 重命名文件, 已存在的目标文件被替换
    /// </summary>
    public static void RenameFile(string from, string to)
    {
        if (File.Exists(to))
        {
            File.Delete(to);
        }
        File.Move(from, to);
    }

    /// <summary>
    /// 创建存放该文件的目录
    /// </summary>
    public static void CreateDirectory(string filePath)
    {
        string dir = Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
    }

    /// <summary>
    /// 屏幕坐标转为以屏幕中心为原点的UI坐标
    /// </summary>
    public static Vector2 ScreenToUIPoint(Vector2 p)
    {
        return new Vector2(p.x - Screen.width * 0.5f, p.y - Screen.height * 0.5f);
    }
}
