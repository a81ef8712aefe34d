/*
 * Starts the iOS kit, then turns each result string passed to iosBuyCall into a Lua call: "0"
 * calls RechargeSuccess, and any other string goes to RechargeFailed.
 */
using UnityEngine;

public class RechargeMngr : MonoBehaviour {

    void Start()
    {
        unityIOSKit.Init();
    }

    public void iosBuyCall(string objStr)
    {

        Debug.Log("IOSBuyCall:" + objStr);

        if (objStr == "0")
        {
            LuaManager.Call("RechargeSuccess");
        }
        else
        {
            LuaManager.Call("RechargeFailed", objStr);
           
        }
    }
}
