/*
 * Calls Java methods on the current Android activity: each call looks up
 * UnityPlayer.currentActivity anew and invokes the Java method named like the C# one. Only
 * GetMetaData returns a value, a string for the key it is given.
 */
using UnityEngine;

public class CallAndroid
{
    public static AndroidJavaObject GetAndroidJavaObject()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        return jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    // 爱贝支付
    public static void Iapppay(string waresid, int price)
    {
        GetAndroidJavaObject().Call("Iapppay", waresid, price);
    }

    public static void Charge(string info)
    {
        GetAndroidJavaObject().Call("Charge", info);
    }

    public static void ShowAD()
    {
        GetAndroidJavaObject().Call("ShowAD");
    }

    public static void doExit()
    {
        GetAndroidJavaObject().Call("doExit");
    }

    public static void doBeforeExit()
    {
        GetAndroidJavaObject().Call("doBeforeExit");
    }

    public static string GetMetaData(string key)
    {
        return GetAndroidJavaObject().Call<string>("GetMetaData", key);
    }
}
