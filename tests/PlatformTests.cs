/*
 * Calls the platform bridges from Lua: the iOS store kit, the Android calls and the symmetric
 * cryptography wrappers. Purchase answers go to the global Lua functions RechargeSuccess and
 * RechargeFailed, which StartWithRechargeMngr defines after a RechargeMngr object has had a frame;
 * each answer appends to results.
 */
using LuaInterface;
using UnityEngine;
using Xunit;

public class PlatformTests
{
    static void StartWithRechargeMngr()
    {
        Game.Start();
        new GameObject("RechargeMngr").AddComponent<RechargeMngr>();
        // One frame lets the new RechargeMngr run its start-up before any purchase is made.
        Game.Frames(1);
        Game.Lua(@"
            results = {}
            function RechargeSuccess() table.insert(results, 'paid') end
            function RechargeFailed(code) table.insert(results, 'failed ' .. code) end");
    }

    [Fact]
    public void APurchaseFromLuaIsAnsweredUnpaidUnlessTheTestSaysOtherwise()
    {
        StartWithRechargeMngr();
        object[] r = Game.Lua(@"
            unityIOSKit.Init()
            unityIOSKit.IniIAPStore()
            unityIOSKit.PurchaseItem('gems')
            return unityIOSKit.CanProcessPayments(), unityIOSKit.IsProcessPayments(),
                pcall(unityIOSKit.PurchaseItem), pcall(unityIOSKit.PurchaseItem, {})");
        // Neither payment check is true, and PurchaseItem fails under pcall both with no name and
        // with a table.
        Assert.Equal(new object[] { false, false, false, false }, r[0..4]);
        Assert.Equal("failed 1", Game.Global("table.concat(results, ',')"));

        // a script cannot reach the test hook
        Assert.Equal(false, Game.Global("pcall(function() Cs.IOSStore.AnswerNextPurchase('0') end)"));
        Game.Lua("unityIOSKit.PurchaseItem('gems')");
        Assert.Equal("failed 1,failed 1", Game.Global("table.concat(results, ',')"));

        // Set from C#, the answer '0' applies to exactly one purchase: the first call pays and the
        // second fails again.
        IOSStore.AnswerNextPurchase("0");
        Game.Lua("unityIOSKit.PurchaseItem('gems') unityIOSKit.PurchaseItem('gems')");
        Assert.Equal("failed 1,failed 1,paid,failed 1", Game.Global("table.concat(results, ',')"));
    }

    [Fact]
    public void AndroidCallsReachTheActivityWithTheirArguments()
    {
        Game.Start();
        object[] r = null;
        // Each Android call is logged with its arguments; the price 9.9 appears as 9.
        string log = Game.Log(() => r = Game.Lua(@"
            CallAndroid.Iapppay('sku', 9.9)
            CallAndroid.Charge('ten')
            CallAndroid.ShowAD()
            CallAndroid.doExit()
            CallAndroid.doBeforeExit()
            return CallAndroid.GetMetaData('channel'), CallAndroid.GetAndroidJavaObject(), pcall(CallAndroid.New, 1)"));
        Assert.Null(r[0]);
        // GetAndroidJavaObject returns the same object to Lua and to C#, and calling
        // CallAndroid.New fails.
        Assert.Same(CallAndroid.GetAndroidJavaObject(), r[1]);
        Assert.Equal(false, r[2]);
        foreach (string call in new[] { "Iapppay(sku, 9)", "Charge(ten)", "ShowAD()", "doExit()", "doBeforeExit()", "GetMetaData(channel)" })
        {
            Assert.Contains(call, log);
        }
    }

    [Fact]
    public void SymmetricAlgorithmsWorkFromLua()
    {
        Game.Start();
        // Strings assigned to Key and IV become byte arrays, so the key has 16 entries and key[0]
        // is 48. TransformFinalBlock is reached statically through ICryptoTransform, with the
        // transform as its first argument. Assigning a plain number to Mode fails, and so does
        // Create with no name.
        object[] r = Game.Lua(@"
            local Alg = System.Security.Cryptography.SymmetricAlgorithm
            local Modes = Cs.System_Security_Cryptography_CipherMode
            local Paddings = Cs.System_Security_Cryptography_PaddingMode
            local Transform = Cs.System_Security_Cryptography_ICryptoTransform
            local UTF8 = Cs.System_Text_Encoding.UTF8
            local aes = Alg.Create('AES')
            aes.Key = '0123456789abcdef'
            aes.IV = 'fedcba9876543210'
            local key = aes.Key
            aes.Mode = Modes.ECB
            local ecb = aes.Mode == Modes.ECB
            aes.Mode = Modes.CBC
            aes.Padding = Paddings.PKCS7
            local badMode = pcall(function() aes.Mode = 1 end)

            local function roundTrip(enc, dec)
                local text = 'attack at dawn'
                local sealed = Transform.TransformFinalBlock(enc, {'byteBuffer', text}, {'int', 0}, {'int', #text})
                local opened = Transform.TransformFinalBlock(dec, sealed, {'int', 0}, {'int', sealed.Length})
                return UTF8:GetString(opened)
            end
            local a = roundTrip(aes:CreateEncryptor(), aes:CreateDecryptor())
            local b = roundTrip(aes:CreateEncryptor('0123456789abcdef', '0123456789abcdef'),
                aes:CreateDecryptor('0123456789abcdef', '0123456789abcdef'))

            aes:GenerateKey()
            aes:GenerateIV()
            local changed = aes.Key[0] ~= key[0] or aes.Key[1] ~= key[1] or aes.Key[2] ~= key[2]
            local sizes = aes.LegalKeySizes[0]
            aes:Clear()
            return key.Length, key[0], ecb, badMode, a, b, changed, aes.KeySize, aes.BlockSize,
                aes:ValidKeySize(128), aes:ValidKeySize(100), pcall(Alg.Create)");
        // After GenerateKey the first bytes differ from the old key. KeySize and BlockSize both
        // read 128, and ValidKeySize accepts 128 but not 100.
        Assert.Equal(new object[] { 16.0, 48.0, true, false, "attack at dawn", "attack at dawn", true, 128.0, 128.0, true, false, false }, r[0..12]);
    }
}
