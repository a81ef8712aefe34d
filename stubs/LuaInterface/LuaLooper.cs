// Replacement for ToLua's LuaLooper, LuaCoroutine and Debugger (namespace LuaInterface).
using System;
using UnityEngine;

namespace LuaInterface
{
    /// <summary>
    /// Calls the Lua globals Update(deltaTime, unscaledDeltaTime) and LateUpdate() each frame when
    /// they are defined.
    /// </summary>
    public class LuaLooper : MonoBehaviour
    {
        public LuaState luaState;

        void Update()
        {
            Call("Update", Time.deltaTime, Time.unscaledDeltaTime);
        }

        void LateUpdate()
        {
            Call("LateUpdate");
        }

        void Call(string name, params object[] args)
        {
            LuaFunction func = luaState == null ? null : luaState.GetFunction(name, false);
            if (func != null)
            {
                func.Call(args);
            }
        }
    }

    public static class LuaCoroutine
    {
        /// <summary>
        /// Lua's own coroutines need nothing more here: no script yields to the engine's.
        /// </summary>
        public static void Register(LuaState state, MonoBehaviour behaviour)
        {
        }
    }

    public static class Debugger
    {
        public static void Log(string format, params object[] args)
        {
            Debug.Log(string.Format(format, args));
        }

        public static void LogWarning(string format, params object[] args)
        {
            Debug.LogWarning(string.Format(format, args));
        }
    }
}
