/// <summary>
/// iOS 内购, 调用商店插件; 购买结果由插件发给 RechargeMngr.iosBuyCall
/// </summary>
public class unityIOSKit
{
    /// <summary>
    /// Every method here forwards straight to IOSStore with no checks, state or caching, so the
    /// call order is whatever IOSStore requires.
    /// </summary>
    public static void Start()
    {
        IOSStore.Start();
    }

    public static void Init()
    {
        IOSStore.Init();
    }

    public static void IniIAPStore()
    {
        IOSStore.IniIAPStore();
    }

    public static bool CanProcessPayments()
    {
        return IOSStore.CanProcessPayments();
    }

    public static bool IsProcessPayments()
    {
        return IOSStore.IsProcessPayments();
    }

    /// <summary>
    /// skuId is passed on as given, null or empty included.
    /// </summary>
    public static void PurchaseItem(string skuId)
    {
        IOSStore.PurchaseItem(skuId);
    }
}
