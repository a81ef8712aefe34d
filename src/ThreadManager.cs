/*
 * Runs work on a new thread while a coroutine on LuaManager.inst polls every frame for the end.
 * onComplete and error logging therefore run in coroutine context rather than on the worker.
 * DownloadFile polls a ThreadDownloadFile the same way.
 */
using System.Collections;
using System.Threading;
using UnityEngine;

public delegate void ThreadCallFunc();

public class ThreadManager {
    public static ThreadManager inst = new ThreadManager();

    private ThreadManager() { }

    IEnumerator _Do(ThreadCallFunc doFunc, ThreadCallFunc onComplete)
    {
        // Written by the worker and read by the coroutine without locking; isComplete is set last,
        // after error.
        bool isComplete = false;
        System.Exception error = null;

        Thread td = new Thread(() => {
            try
            {
                doFunc();
            }
			catch (System.Exception e)
            {
                // The exception is logged and onComplete is skipped; it is not rethrown.
                error = e;
            }
            isComplete = true;
        });
        td.Start();

        while (!isComplete)
        {
            yield return new WaitForEndOfFrame();
        }

        if (error != null)
        {
            Util.LogError("Do failed! " + error.Message);
        }
        else if (onComplete != null)
        {
            onComplete();
        }
    }

    public static Coroutine Do(ThreadCallFunc doFunc, ThreadCallFunc onComplete = null)
    {
        return LuaManager.inst.StartCoroutine(inst._Do(doFunc, onComplete));
    }

    /// <summary>
    /// onComplete is handed to ThreadDownloadFile, which calls it; this loop only logs the outcome.
    /// </summary>
    IEnumerator _DownloadFile(string url, string path, MessageFunc onComplete = null) {
        ThreadDownloadFile tdf = new ThreadDownloadFile(url, path, onComplete);
        while (!tdf.isComplete)
        {
            yield return new WaitForEndOfFrame();
        }
        if (tdf.error != null) {
            Util.LogError("DownloadFile " + url + " faild!" + tdf.error);
        } else {
            Util.Log("DownloadFile finish!" + url);
        }
    }

    public static Coroutine DownloadFile(string url, string path, MessageFunc onComplete = null) 
	{
		Util.Log("DownloadFile " + url + " to " + path);
        return LuaManager.inst.StartCoroutine(inst._DownloadFile(url, path, onComplete));
    }
}
