// Stand-in for the iOS in-app purchase plugin (native StoreKit calls) that unityIOSKit reaches.
// It is a billing service that takes no money: every purchase is answered unpaid (a non-"0" code)
// to the GameObject "RechargeMngr" by SendMessage("iosBuyCall", code). Only a test may make the
// next purchase answer "0", by calling AnswerNextPurchase("0") itself: the hook is internal and
// only the tests' assembly sees it, so no script or player of the game can reach it.
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("tests")]

public static class IOSStore
{
	public const string Unpaid = "1";

	static string nextAnswer = null;

	public static void Start()
	{
	}

	public static void Init()
	{
	}

	public static void IniIAPStore()
	{
	}

	public static bool CanProcessPayments()
	{
		return false;
	}

	public static bool IsProcessPayments()
	{
		return false;
	}

	public static void PurchaseItem(string skuId)
	{
		string code = nextAnswer ?? Unpaid;
		nextAnswer = null;
		GameObject go = GameObject.Find("RechargeMngr");
		if (go != null)
		{
			go.SendMessage("iosBuyCall", code);
		}
	}

	/// <summary>
	/// Test hook: the code the next PurchaseItem answers (once), e.g. "0" for paid.
	/// </summary>
	internal static void AnswerNextPurchase(string code)
	{
		nextAnswer = code;
	}
}
