/*
 * Keeps a fixed pool of 300 static Lua C-function entry points, each marked with
 * MonoPInvokeCallback, and binds arbitrary LuaCSFunction delegates to them one at a time. Static
 * initialization builds the pool: creating the single instance runs a constructor that makes one
 * FuncItem per Func_i, and each FuncItem appends itself to the shared list, so list[i] pairs
 * Func_i with a target that starts out null. GetFunc stores the caller's delegate in the next free
 * slot, returns that slot's static method and advances a shared counter. Once every slot is taken,
 * GetFunc returns the caller's delegate unchanged. When native code calls Func_i, the call goes
 * through RunFunc to list[i].manualFunc and returns that delegate's result. Slots are never
 * released or reused, so the order of GetFunc calls decides which static method stands for which
 * delegate.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// All state that matters is static; the type is instantiated during static initialization so that
/// its constructor fills list. The constructor is public, and each extra construction appends
/// another 300 items after the first 300. No Func_i reads those later items, because each method
/// passes a fixed literal from 0 to 299. The pairing of Func_i with list[i] therefore holds only
/// while the constructor has run exactly once.
/// </summary>
public class StaticFuncs
{
    #region Do not change

    /// <summary>
    /// One slot of the pool, pairing a fixed static entry point with the delegate it forwards to.
    /// Creating one has a side effect: its constructor registers the item in the shared list, so
    /// the position an item gets equals the number of items created before it.
    /// </summary>
    class FuncItem
    {
        /// <summary>
        /// The static method handed out by GetFunc for this slot; it is set once in the constructor
        /// and not written anywhere else in this class.
        /// </summary>
        public LuaCSFunction staticFunc;
        /// <summary>
        /// The delegate the static method forwards to. It stays null until GetFunc hands out this
        /// slot, and it is written at most once, because index only moves forward.
        /// </summary>
        public LuaCSFunction manualFunc;

        /// <summary>
        /// Takes only the static entry point; the target is bound later, when GetFunc reaches this
        /// slot.
        /// </summary>
        public FuncItem(LuaCSFunction func)
        {
            staticFunc = func;
            // Registration happens here rather than in the caller, because the StaticFuncs
            // constructor discards each new FuncItem; this Add is what keeps the item reachable
            // and gives it a slot number. The list must already exist when this runs, and the
            // field order below ensures that.
            list.Add(this);
        }
    }

    /// <summary>
    /// Shared pool of slots, in registration order; an item's position in this list is the number
    /// its Func_i passes to RunFunc. Because the list is static and items are never removed, every
    /// bound delegate stays referenced for as long as the type is loaded. Its initializer runs
    /// before the one for inst because C# runs static field initializers in textual order; if inst
    /// were moved above this line, FuncItem would call Add on a null list.
    /// </summary>
    static List<FuncItem> list = new List<FuncItem>();
    /// <summary>
    /// Position of the next unassigned slot, running from 0 up to list.Count. It only increases, so
    /// a slot that has been handed out is never handed out again; once it reaches 300, GetFunc
    /// stops advancing it.
    /// </summary>
    static int index = 0;

    /// <summary>
    /// Binds func to the next free slot and returns the static method that will call it, or returns
    /// func itself once the pool is full. Reading index here triggers the static initializers,
    /// including inst, so the pool is complete before the first comparison runs. Example: the first
    /// call stores func in list[0] and returns Func_0, and the second stores its delegate in
    /// list[1] and returns Func_1. Passing the same delegate twice uses two slots. Passing null is
    /// accepted here and only throws later, when the returned method is invoked.
    /// </summary>
    public static LuaCSFunction GetFunc(LuaCSFunction func)
    {
        // This equality is the full-pool test. After 300 bindings index equals list.Count, and
        // from then on each call takes this branch and records nothing, so the caller receives the
        // very object it passed in rather than a static method.
        if (index == list.Count)
        {
            // index is not incremented on this path, so it stays equal to list.Count for every
            // later call.
            return func;
        }

        // The target is stored before the method is returned, so by the time a caller can pass
        // Func_i to native code, RunFunc(i) already finds this delegate.
        list[index].manualFunc = func;
        // The post-increment reads the slot at the old index and then advances the counter. With
        // index at 5, this returns Func_5 and leaves index at 6.
        return list[index++].staticFunc;
    }

    #endregion
    /// <summary>
    /// Creating this instance during static initialization is what fills list with its 300 slots.
    /// The field must stay after list and index, because the constructor adds to list and the
    /// initializers run top to bottom.
    /// </summary>
    static StaticFuncs inst = new StaticFuncs();

    /// <summary>
    /// Registers Func_0 through Func_299 in that order, one FuncItem each, so that
    /// list[i].staticFunc is Func_i. Each Func_i calls RunFunc with the literal i, and only this
    /// ordering makes that literal point back at the item holding Func_i. Inserting, removing or
    /// reordering any line here shifts the slot of every later method.
    /// </summary>
    public StaticFuncs()
    {
        #region Do not change

        // The first registration lands at list[0], matching the 0 that Func_0 passes to RunFunc.
        // The new object is not stored here because FuncItem's own constructor has already put it
        // in list.
        new FuncItem(Func_0);
        // After this line list.Count is 2, one more than the number in the method's name, and the
        // same relation holds for every registration below.
        new FuncItem(Func_1);
new FuncItem(Func_2);
new FuncItem(Func_3);
new FuncItem(Func_4);
new FuncItem(Func_5);
new FuncItem(Func_6);
new FuncItem(Func_7);
new FuncItem(Func_8);
new FuncItem(Func_9);
new FuncItem(Func_10);
new FuncItem(Func_11);
new FuncItem(Func_12);
new FuncItem(Func_13);
new FuncItem(Func_14);
new FuncItem(Func_15);
new FuncItem(Func_16);
new FuncItem(Func_17);
new FuncItem(Func_18);
new FuncItem(Func_19);
new FuncItem(Func_20);
new FuncItem(Func_21);
new FuncItem(Func_22);
new FuncItem(Func_23);
new FuncItem(Func_24);
new FuncItem(Func_25);
new FuncItem(Func_26);
new FuncItem(Func_27);
new FuncItem(Func_28);
new FuncItem(Func_29);
new FuncItem(Func_30);
new FuncItem(Func_31);
new FuncItem(Func_32);
new FuncItem(Func_33);
new FuncItem(Func_34);
new FuncItem(Func_35);
new FuncItem(Func_36);
new FuncItem(Func_37);
new FuncItem(Func_38);
new FuncItem(Func_39);
new FuncItem(Func_40);
new FuncItem(Func_41);
new FuncItem(Func_42);
new FuncItem(Func_43);
new FuncItem(Func_44);
new FuncItem(Func_45);
new FuncItem(Func_46);
new FuncItem(Func_47);
new FuncItem(Func_48);
new FuncItem(Func_49);
new FuncItem(Func_50);
new FuncItem(Func_51);
new FuncItem(Func_52);
new FuncItem(Func_53);
new FuncItem(Func_54);
new FuncItem(Func_55);
new FuncItem(Func_56);
new FuncItem(Func_57);
new FuncItem(Func_58);
new FuncItem(Func_59);
new FuncItem(Func_60);
new FuncItem(Func_61);
new FuncItem(Func_62);
new FuncItem(Func_63);
new FuncItem(Func_64);
new FuncItem(Func_65);
new FuncItem(Func_66);
new FuncItem(Func_67);
new FuncItem(Func_68);
new FuncItem(Func_69);
new FuncItem(Func_70);
new FuncItem(Func_71);
new FuncItem(Func_72);
new FuncItem(Func_73);
new FuncItem(Func_74);
new FuncItem(Func_75);
new FuncItem(Func_76);
new FuncItem(Func_77);
new FuncItem(Func_78);
new FuncItem(Func_79);
new FuncItem(Func_80);
new FuncItem(Func_81);
new FuncItem(Func_82);
new FuncItem(Func_83);
new FuncItem(Func_84);
new FuncItem(Func_85);
new FuncItem(Func_86);
new FuncItem(Func_87);
new FuncItem(Func_88);
new FuncItem(Func_89);
new FuncItem(Func_90);
new FuncItem(Func_91);
new FuncItem(Func_92);
new FuncItem(Func_93);
new FuncItem(Func_94);
new FuncItem(Func_95);
new FuncItem(Func_96);
new FuncItem(Func_97);
new FuncItem(Func_98);
// list.Count reaches 100 here. The sequence must continue without gaps, because GetFunc hands out
// slots by position and never looks at a method's name.
new FuncItem(Func_99);
new FuncItem(Func_100);
new FuncItem(Func_101);
new FuncItem(Func_102);
new FuncItem(Func_103);
new FuncItem(Func_104);
new FuncItem(Func_105);
new FuncItem(Func_106);
new FuncItem(Func_107);
new FuncItem(Func_108);
new FuncItem(Func_109);
new FuncItem(Func_110);
new FuncItem(Func_111);
new FuncItem(Func_112);
new FuncItem(Func_113);
new FuncItem(Func_114);
new FuncItem(Func_115);
new FuncItem(Func_116);
new FuncItem(Func_117);
new FuncItem(Func_118);
new FuncItem(Func_119);
new FuncItem(Func_120);
new FuncItem(Func_121);
new FuncItem(Func_122);
new FuncItem(Func_123);
new FuncItem(Func_124);
new FuncItem(Func_125);
new FuncItem(Func_126);
new FuncItem(Func_127);
new FuncItem(Func_128);
new FuncItem(Func_129);
new FuncItem(Func_130);
new FuncItem(Func_131);
new FuncItem(Func_132);
new FuncItem(Func_133);
new FuncItem(Func_134);
new FuncItem(Func_135);
new FuncItem(Func_136);
new FuncItem(Func_137);
new FuncItem(Func_138);
new FuncItem(Func_139);
new FuncItem(Func_140);
new FuncItem(Func_141);
new FuncItem(Func_142);
new FuncItem(Func_143);
new FuncItem(Func_144);
new FuncItem(Func_145);
new FuncItem(Func_146);
new FuncItem(Func_147);
new FuncItem(Func_148);
new FuncItem(Func_149);
new FuncItem(Func_150);
new FuncItem(Func_151);
new FuncItem(Func_152);
new FuncItem(Func_153);
new FuncItem(Func_154);
new FuncItem(Func_155);
new FuncItem(Func_156);
new FuncItem(Func_157);
new FuncItem(Func_158);
new FuncItem(Func_159);
new FuncItem(Func_160);
new FuncItem(Func_161);
new FuncItem(Func_162);
new FuncItem(Func_163);
new FuncItem(Func_164);
new FuncItem(Func_165);
new FuncItem(Func_166);
new FuncItem(Func_167);
new FuncItem(Func_168);
new FuncItem(Func_169);
new FuncItem(Func_170);
new FuncItem(Func_171);
new FuncItem(Func_172);
new FuncItem(Func_173);
new FuncItem(Func_174);
new FuncItem(Func_175);
new FuncItem(Func_176);
new FuncItem(Func_177);
new FuncItem(Func_178);
new FuncItem(Func_179);
new FuncItem(Func_180);
new FuncItem(Func_181);
new FuncItem(Func_182);
new FuncItem(Func_183);
new FuncItem(Func_184);
new FuncItem(Func_185);
new FuncItem(Func_186);
new FuncItem(Func_187);
new FuncItem(Func_188);
new FuncItem(Func_189);
new FuncItem(Func_190);
new FuncItem(Func_191);
new FuncItem(Func_192);
new FuncItem(Func_193);
new FuncItem(Func_194);
new FuncItem(Func_195);
new FuncItem(Func_196);
new FuncItem(Func_197);
new FuncItem(Func_198);
new FuncItem(Func_199);
new FuncItem(Func_200);
new FuncItem(Func_201);
new FuncItem(Func_202);
new FuncItem(Func_203);
new FuncItem(Func_204);
new FuncItem(Func_205);
new FuncItem(Func_206);
new FuncItem(Func_207);
new FuncItem(Func_208);
new FuncItem(Func_209);
new FuncItem(Func_210);
new FuncItem(Func_211);
new FuncItem(Func_212);
new FuncItem(Func_213);
new FuncItem(Func_214);
new FuncItem(Func_215);
new FuncItem(Func_216);
new FuncItem(Func_217);
new FuncItem(Func_218);
new FuncItem(Func_219);
new FuncItem(Func_220);
new FuncItem(Func_221);
new FuncItem(Func_222);
new FuncItem(Func_223);
new FuncItem(Func_224);
new FuncItem(Func_225);
new FuncItem(Func_226);
new FuncItem(Func_227);
new FuncItem(Func_228);
new FuncItem(Func_229);
new FuncItem(Func_230);
new FuncItem(Func_231);
new FuncItem(Func_232);
new FuncItem(Func_233);
new FuncItem(Func_234);
new FuncItem(Func_235);
new FuncItem(Func_236);
new FuncItem(Func_237);
new FuncItem(Func_238);
new FuncItem(Func_239);
new FuncItem(Func_240);
new FuncItem(Func_241);
new FuncItem(Func_242);
new FuncItem(Func_243);
new FuncItem(Func_244);
new FuncItem(Func_245);
new FuncItem(Func_246);
new FuncItem(Func_247);
new FuncItem(Func_248);
new FuncItem(Func_249);
new FuncItem(Func_250);
new FuncItem(Func_251);
new FuncItem(Func_252);
new FuncItem(Func_253);
new FuncItem(Func_254);
new FuncItem(Func_255);
new FuncItem(Func_256);
new FuncItem(Func_257);
new FuncItem(Func_258);
new FuncItem(Func_259);
new FuncItem(Func_260);
new FuncItem(Func_261);
new FuncItem(Func_262);
new FuncItem(Func_263);
new FuncItem(Func_264);
new FuncItem(Func_265);
new FuncItem(Func_266);
new FuncItem(Func_267);
new FuncItem(Func_268);
new FuncItem(Func_269);
new FuncItem(Func_270);
new FuncItem(Func_271);
new FuncItem(Func_272);
new FuncItem(Func_273);
new FuncItem(Func_274);
new FuncItem(Func_275);
new FuncItem(Func_276);
new FuncItem(Func_277);
new FuncItem(Func_278);
new FuncItem(Func_279);
new FuncItem(Func_280);
new FuncItem(Func_281);
new FuncItem(Func_282);
new FuncItem(Func_283);
new FuncItem(Func_284);
new FuncItem(Func_285);
new FuncItem(Func_286);
new FuncItem(Func_287);
new FuncItem(Func_288);
new FuncItem(Func_289);
new FuncItem(Func_290);
new FuncItem(Func_291);
new FuncItem(Func_292);
new FuncItem(Func_293);
new FuncItem(Func_294);
new FuncItem(Func_295);
new FuncItem(Func_296);
new FuncItem(Func_297);
new FuncItem(Func_298);
// The last registration brings list.Count to 300, the value GetFunc compares index against, so the
// pool size is exactly the number of registration lines. A new slot would need both a line here
// and a matching method that passes its own position to RunFunc.
new FuncItem(Func_299);
        #endregion
    }

    #region Do not change

    /// <summary>
    /// Shared forwarding step for every Func_i. It looks up slot idx, invokes the bound delegate
    /// with the same state pointer and returns the delegate's result unchanged; under the Lua C
    /// function protocol, that result is the number of values the function leaves on the stack as
    /// results. If GetFunc has not yet handed out slot idx, manualFunc is null and the invocation
    /// throws NullReferenceException. A Func_i should therefore be reached only after GetFunc has
    /// returned it.
    /// </summary>
    static int RunFunc(int idx, IntPtr L)
    {
        // An exception thrown by the bound delegate is not caught here and passes straight out of
        // the callback to its caller.
        return list[idx].manualFunc(L);
    }

    /// <summary>
    /// Entry point for slot 0, which the first GetFunc call returns. The attribute marks the method
    /// as a callback that native code may call. The method is static, so calling it needs no
    /// object; all per-binding state lives in list[0]. Trace: GetFunc(f) returns Func_0, native
    /// code later calls Func_0(L), and RunFunc(0, L) returns f(L).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_0(IntPtr L)
    {
        return RunFunc(0, L);
    }

    /// <summary>
    /// Slot 1, returned by the second GetFunc call. Each slot method differs from its neighbours
    /// only in the literal passed to RunFunc, and that literal must equal the method's registration
    /// position in the constructor.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_1(IntPtr L)
    {
        return RunFunc(1, L);
    }

    /// <summary>
    /// Slot 2. If the third GetFunc call passes a delegate g that was already bound to Func_0, g
    /// gets this slot as well; Func_0 and Func_2 then both run g, and the pool has one fewer free
    /// slot.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_2(IntPtr L)
    {
        return RunFunc(2, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_3(IntPtr L)
    {
        return RunFunc(3, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_4(IntPtr L)
    {
        return RunFunc(4, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_5(IntPtr L)
    {
        return RunFunc(5, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_6(IntPtr L)
    {
        return RunFunc(6, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_7(IntPtr L)
    {
        return RunFunc(7, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_8(IntPtr L)
    {
        return RunFunc(8, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_9(IntPtr L)
    {
        return RunFunc(9, L);
    }

    /// <summary>
    /// Slot 10 is handed out when index is 10, that is, after ten earlier bindings; until then
    /// list[10].manualFunc is null.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_10(IntPtr L)
    {
        return RunFunc(10, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_11(IntPtr L)
    {
        return RunFunc(11, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_12(IntPtr L)
    {
        return RunFunc(12, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_13(IntPtr L)
    {
        return RunFunc(13, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_14(IntPtr L)
    {
        return RunFunc(14, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_15(IntPtr L)
    {
        return RunFunc(15, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_16(IntPtr L)
    {
        return RunFunc(16, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_17(IntPtr L)
    {
        return RunFunc(17, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_18(IntPtr L)
    {
        return RunFunc(18, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_19(IntPtr L)
    {
        return RunFunc(19, L);
    }

    /// <summary>
    /// Binding happens only through GetFunc, so whether this method has a target depends entirely
    /// on whether at least 21 GetFunc calls have been made.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_20(IntPtr L)
    {
        return RunFunc(20, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_21(IntPtr L)
    {
        return RunFunc(21, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_22(IntPtr L)
    {
        return RunFunc(22, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_23(IntPtr L)
    {
        return RunFunc(23, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_24(IntPtr L)
    {
        return RunFunc(24, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_25(IntPtr L)
    {
        return RunFunc(25, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_26(IntPtr L)
    {
        return RunFunc(26, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_27(IntPtr L)
    {
        return RunFunc(27, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_28(IntPtr L)
    {
        return RunFunc(28, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_29(IntPtr L)
    {
        return RunFunc(29, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_30(IntPtr L)
    {
        return RunFunc(30, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_31(IntPtr L)
    {
        return RunFunc(31, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_32(IntPtr L)
    {
        return RunFunc(32, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_33(IntPtr L)
    {
        return RunFunc(33, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_34(IntPtr L)
    {
        return RunFunc(34, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_35(IntPtr L)
    {
        return RunFunc(35, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_36(IntPtr L)
    {
        return RunFunc(36, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_37(IntPtr L)
    {
        return RunFunc(37, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_38(IntPtr L)
    {
        return RunFunc(38, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_39(IntPtr L)
    {
        return RunFunc(39, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_40(IntPtr L)
    {
        return RunFunc(40, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_41(IntPtr L)
    {
        return RunFunc(41, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_42(IntPtr L)
    {
        return RunFunc(42, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_43(IntPtr L)
    {
        return RunFunc(43, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_44(IntPtr L)
    {
        return RunFunc(44, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_45(IntPtr L)
    {
        return RunFunc(45, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_46(IntPtr L)
    {
        return RunFunc(46, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_47(IntPtr L)
    {
        return RunFunc(47, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_48(IntPtr L)
    {
        return RunFunc(48, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_49(IntPtr L)
    {
        return RunFunc(49, L);
    }

    /// <summary>
    /// Each method carries its own attribute, and the attribute applies only to the method it
    /// decorates. A new slot method added without it would lack the callback marking that the other
    /// slot methods have.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_50(IntPtr L)
    {
        return RunFunc(50, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_51(IntPtr L)
    {
        return RunFunc(51, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_52(IntPtr L)
    {
        return RunFunc(52, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_53(IntPtr L)
    {
        return RunFunc(53, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_54(IntPtr L)
    {
        return RunFunc(54, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_55(IntPtr L)
    {
        return RunFunc(55, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_56(IntPtr L)
    {
        return RunFunc(56, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_57(IntPtr L)
    {
        return RunFunc(57, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_58(IntPtr L)
    {
        return RunFunc(58, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_59(IntPtr L)
    {
        return RunFunc(59, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_60(IntPtr L)
    {
        return RunFunc(60, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_61(IntPtr L)
    {
        return RunFunc(61, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_62(IntPtr L)
    {
        return RunFunc(62, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_63(IntPtr L)
    {
        return RunFunc(63, L);
    }

    /// <summary>
    /// Returns whatever the bound delegate returns, including zero or a negative value, without
    /// inspecting it; interpreting that number is left to the native caller.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_64(IntPtr L)
    {
        return RunFunc(64, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_65(IntPtr L)
    {
        return RunFunc(65, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_66(IntPtr L)
    {
        return RunFunc(66, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_67(IntPtr L)
    {
        return RunFunc(67, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_68(IntPtr L)
    {
        return RunFunc(68, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_69(IntPtr L)
    {
        return RunFunc(69, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_70(IntPtr L)
    {
        return RunFunc(70, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_71(IntPtr L)
    {
        return RunFunc(71, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_72(IntPtr L)
    {
        return RunFunc(72, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_73(IntPtr L)
    {
        return RunFunc(73, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_74(IntPtr L)
    {
        return RunFunc(74, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_75(IntPtr L)
    {
        return RunFunc(75, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_76(IntPtr L)
    {
        return RunFunc(76, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_77(IntPtr L)
    {
        return RunFunc(77, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_78(IntPtr L)
    {
        return RunFunc(78, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_79(IntPtr L)
    {
        return RunFunc(79, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_80(IntPtr L)
    {
        return RunFunc(80, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_81(IntPtr L)
    {
        return RunFunc(81, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_82(IntPtr L)
    {
        return RunFunc(82, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_83(IntPtr L)
    {
        return RunFunc(83, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_84(IntPtr L)
    {
        return RunFunc(84, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_85(IntPtr L)
    {
        return RunFunc(85, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_86(IntPtr L)
    {
        return RunFunc(86, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_87(IntPtr L)
    {
        return RunFunc(87, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_88(IntPtr L)
    {
        return RunFunc(88, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_89(IntPtr L)
    {
        return RunFunc(89, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_90(IntPtr L)
    {
        return RunFunc(90, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_91(IntPtr L)
    {
        return RunFunc(91, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_92(IntPtr L)
    {
        return RunFunc(92, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_93(IntPtr L)
    {
        return RunFunc(93, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_94(IntPtr L)
    {
        return RunFunc(94, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_95(IntPtr L)
    {
        return RunFunc(95, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_96(IntPtr L)
    {
        return RunFunc(96, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_97(IntPtr L)
    {
        return RunFunc(97, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_98(IntPtr L)
    {
        return RunFunc(98, L);
    }

    /// <summary>
    /// Slot 99 is bound by the hundredth GetFunc call, and the binding lasts for the rest of the
    /// process because index never moves back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_99(IntPtr L)
    {
        return RunFunc(99, L);
    }

    /// <summary>
    /// From here on the names have three digits, but nothing depends on the name: only the literal
    /// 100 and the method's position in the constructor tie it to list[100].
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_100(IntPtr L)
    {
        return RunFunc(100, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_101(IntPtr L)
    {
        return RunFunc(101, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_102(IntPtr L)
    {
        return RunFunc(102, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_103(IntPtr L)
    {
        return RunFunc(103, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_104(IntPtr L)
    {
        return RunFunc(104, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_105(IntPtr L)
    {
        return RunFunc(105, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_106(IntPtr L)
    {
        return RunFunc(106, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_107(IntPtr L)
    {
        return RunFunc(107, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_108(IntPtr L)
    {
        return RunFunc(108, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_109(IntPtr L)
    {
        return RunFunc(109, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_110(IntPtr L)
    {
        return RunFunc(110, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_111(IntPtr L)
    {
        return RunFunc(111, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_112(IntPtr L)
    {
        return RunFunc(112, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_113(IntPtr L)
    {
        return RunFunc(113, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_114(IntPtr L)
    {
        return RunFunc(114, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_115(IntPtr L)
    {
        return RunFunc(115, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_116(IntPtr L)
    {
        return RunFunc(116, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_117(IntPtr L)
    {
        return RunFunc(117, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_118(IntPtr L)
    {
        return RunFunc(118, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_119(IntPtr L)
    {
        return RunFunc(119, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_120(IntPtr L)
    {
        return RunFunc(120, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_121(IntPtr L)
    {
        return RunFunc(121, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_122(IntPtr L)
    {
        return RunFunc(122, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_123(IntPtr L)
    {
        return RunFunc(123, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_124(IntPtr L)
    {
        return RunFunc(124, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_125(IntPtr L)
    {
        return RunFunc(125, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_126(IntPtr L)
    {
        return RunFunc(126, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_127(IntPtr L)
    {
        return RunFunc(127, L);
    }

    /// <summary>
    /// Reached through list[128]. Because list only grows after the constructor has run, that
    /// position remains valid, and RunFunc performs no bounds check of its own.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_128(IntPtr L)
    {
        return RunFunc(128, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_129(IntPtr L)
    {
        return RunFunc(129, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_130(IntPtr L)
    {
        return RunFunc(130, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_131(IntPtr L)
    {
        return RunFunc(131, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_132(IntPtr L)
    {
        return RunFunc(132, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_133(IntPtr L)
    {
        return RunFunc(133, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_134(IntPtr L)
    {
        return RunFunc(134, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_135(IntPtr L)
    {
        return RunFunc(135, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_136(IntPtr L)
    {
        return RunFunc(136, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_137(IntPtr L)
    {
        return RunFunc(137, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_138(IntPtr L)
    {
        return RunFunc(138, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_139(IntPtr L)
    {
        return RunFunc(139, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_140(IntPtr L)
    {
        return RunFunc(140, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_141(IntPtr L)
    {
        return RunFunc(141, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_142(IntPtr L)
    {
        return RunFunc(142, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_143(IntPtr L)
    {
        return RunFunc(143, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_144(IntPtr L)
    {
        return RunFunc(144, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_145(IntPtr L)
    {
        return RunFunc(145, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_146(IntPtr L)
    {
        return RunFunc(146, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_147(IntPtr L)
    {
        return RunFunc(147, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_148(IntPtr L)
    {
        return RunFunc(148, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_149(IntPtr L)
    {
        return RunFunc(149, L);
    }

    /// <summary>
    /// Midpoint of the pool: after 150 bindings index is 150, and this is the next method GetFunc
    /// returns.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_150(IntPtr L)
    {
        return RunFunc(150, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_151(IntPtr L)
    {
        return RunFunc(151, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_152(IntPtr L)
    {
        return RunFunc(152, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_153(IntPtr L)
    {
        return RunFunc(153, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_154(IntPtr L)
    {
        return RunFunc(154, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_155(IntPtr L)
    {
        return RunFunc(155, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_156(IntPtr L)
    {
        return RunFunc(156, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_157(IntPtr L)
    {
        return RunFunc(157, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_158(IntPtr L)
    {
        return RunFunc(158, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_159(IntPtr L)
    {
        return RunFunc(159, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_160(IntPtr L)
    {
        return RunFunc(160, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_161(IntPtr L)
    {
        return RunFunc(161, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_162(IntPtr L)
    {
        return RunFunc(162, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_163(IntPtr L)
    {
        return RunFunc(163, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_164(IntPtr L)
    {
        return RunFunc(164, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_165(IntPtr L)
    {
        return RunFunc(165, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_166(IntPtr L)
    {
        return RunFunc(166, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_167(IntPtr L)
    {
        return RunFunc(167, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_168(IntPtr L)
    {
        return RunFunc(168, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_169(IntPtr L)
    {
        return RunFunc(169, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_170(IntPtr L)
    {
        return RunFunc(170, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_171(IntPtr L)
    {
        return RunFunc(171, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_172(IntPtr L)
    {
        return RunFunc(172, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_173(IntPtr L)
    {
        return RunFunc(173, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_174(IntPtr L)
    {
        return RunFunc(174, L);
    }

    /// <summary>
    /// Trace: with 175 bindings made, GetFunc stores the next delegate h at list[175].manualFunc,
    /// returns this method and sets index to 176; a later native call Func_175(L) returns h(L).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_175(IntPtr L)
    {
        return RunFunc(175, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_176(IntPtr L)
    {
        return RunFunc(176, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_177(IntPtr L)
    {
        return RunFunc(177, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_178(IntPtr L)
    {
        return RunFunc(178, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_179(IntPtr L)
    {
        return RunFunc(179, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_180(IntPtr L)
    {
        return RunFunc(180, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_181(IntPtr L)
    {
        return RunFunc(181, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_182(IntPtr L)
    {
        return RunFunc(182, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_183(IntPtr L)
    {
        return RunFunc(183, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_184(IntPtr L)
    {
        return RunFunc(184, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_185(IntPtr L)
    {
        return RunFunc(185, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_186(IntPtr L)
    {
        return RunFunc(186, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_187(IntPtr L)
    {
        return RunFunc(187, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_188(IntPtr L)
    {
        return RunFunc(188, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_189(IntPtr L)
    {
        return RunFunc(189, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_190(IntPtr L)
    {
        return RunFunc(190, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_191(IntPtr L)
    {
        return RunFunc(191, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_192(IntPtr L)
    {
        return RunFunc(192, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_193(IntPtr L)
    {
        return RunFunc(193, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_194(IntPtr L)
    {
        return RunFunc(194, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_195(IntPtr L)
    {
        return RunFunc(195, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_196(IntPtr L)
    {
        return RunFunc(196, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_197(IntPtr L)
    {
        return RunFunc(197, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_198(IntPtr L)
    {
        return RunFunc(198, L);
    }

    /// <summary>
    /// If a second StaticFuncs were constructed, list would grow to 600 items, but this method
    /// would still read list[199]. Only the first 300 items are ever reached by a slot method.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_199(IntPtr L)
    {
        return RunFunc(199, L);
    }

    /// <summary>
    /// A call through here costs one list lookup and one extra delegate call on top of the bound
    /// function. The lookup uses the literal 200 rather than any captured value, which keeps the
    /// method free of per-instance state.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_200(IntPtr L)
    {
        return RunFunc(200, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_201(IntPtr L)
    {
        return RunFunc(201, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_202(IntPtr L)
    {
        return RunFunc(202, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_203(IntPtr L)
    {
        return RunFunc(203, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_204(IntPtr L)
    {
        return RunFunc(204, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_205(IntPtr L)
    {
        return RunFunc(205, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_206(IntPtr L)
    {
        return RunFunc(206, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_207(IntPtr L)
    {
        return RunFunc(207, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_208(IntPtr L)
    {
        return RunFunc(208, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_209(IntPtr L)
    {
        return RunFunc(209, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_210(IntPtr L)
    {
        return RunFunc(210, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_211(IntPtr L)
    {
        return RunFunc(211, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_212(IntPtr L)
    {
        return RunFunc(212, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_213(IntPtr L)
    {
        return RunFunc(213, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_214(IntPtr L)
    {
        return RunFunc(214, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_215(IntPtr L)
    {
        return RunFunc(215, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_216(IntPtr L)
    {
        return RunFunc(216, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_217(IntPtr L)
    {
        return RunFunc(217, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_218(IntPtr L)
    {
        return RunFunc(218, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_219(IntPtr L)
    {
        return RunFunc(219, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_220(IntPtr L)
    {
        return RunFunc(220, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_221(IntPtr L)
    {
        return RunFunc(221, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_222(IntPtr L)
    {
        return RunFunc(222, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_223(IntPtr L)
    {
        return RunFunc(223, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_224(IntPtr L)
    {
        return RunFunc(224, L);
    }

    /// <summary>
    /// The attribute names LuaCSFunction, and the constructor converts this method to that delegate
    /// type. The signature, one IntPtr in and an int out, must therefore stay compatible with that
    /// delegate, or registration in the constructor will not compile.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_225(IntPtr L)
    {
        return RunFunc(225, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_226(IntPtr L)
    {
        return RunFunc(226, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_227(IntPtr L)
    {
        return RunFunc(227, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_228(IntPtr L)
    {
        return RunFunc(228, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_229(IntPtr L)
    {
        return RunFunc(229, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_230(IntPtr L)
    {
        return RunFunc(230, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_231(IntPtr L)
    {
        return RunFunc(231, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_232(IntPtr L)
    {
        return RunFunc(232, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_233(IntPtr L)
    {
        return RunFunc(233, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_234(IntPtr L)
    {
        return RunFunc(234, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_235(IntPtr L)
    {
        return RunFunc(235, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_236(IntPtr L)
    {
        return RunFunc(236, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_237(IntPtr L)
    {
        return RunFunc(237, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_238(IntPtr L)
    {
        return RunFunc(238, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_239(IntPtr L)
    {
        return RunFunc(239, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_240(IntPtr L)
    {
        return RunFunc(240, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_241(IntPtr L)
    {
        return RunFunc(241, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_242(IntPtr L)
    {
        return RunFunc(242, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_243(IntPtr L)
    {
        return RunFunc(243, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_244(IntPtr L)
    {
        return RunFunc(244, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_245(IntPtr L)
    {
        return RunFunc(245, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_246(IntPtr L)
    {
        return RunFunc(246, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_247(IntPtr L)
    {
        return RunFunc(247, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_248(IntPtr L)
    {
        return RunFunc(248, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_249(IntPtr L)
    {
        return RunFunc(249, L);
    }

    /// <summary>
    /// Once this slot has been handed out, index is 251, which leaves 49 free slots: 300 minus 251.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_250(IntPtr L)
    {
        return RunFunc(250, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_251(IntPtr L)
    {
        return RunFunc(251, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_252(IntPtr L)
    {
        return RunFunc(252, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_253(IntPtr L)
    {
        return RunFunc(253, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_254(IntPtr L)
    {
        return RunFunc(254, L);
    }

    /// <summary>
    /// The state pointer is forwarded unchanged; this method neither reads nor keeps L, so the
    /// bound delegate sees the same Lua state that native code called with.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_255(IntPtr L)
    {
        return RunFunc(255, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_256(IntPtr L)
    {
        return RunFunc(256, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_257(IntPtr L)
    {
        return RunFunc(257, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_258(IntPtr L)
    {
        return RunFunc(258, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_259(IntPtr L)
    {
        return RunFunc(259, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_260(IntPtr L)
    {
        return RunFunc(260, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_261(IntPtr L)
    {
        return RunFunc(261, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_262(IntPtr L)
    {
        return RunFunc(262, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_263(IntPtr L)
    {
        return RunFunc(263, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_264(IntPtr L)
    {
        return RunFunc(264, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_265(IntPtr L)
    {
        return RunFunc(265, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_266(IntPtr L)
    {
        return RunFunc(266, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_267(IntPtr L)
    {
        return RunFunc(267, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_268(IntPtr L)
    {
        return RunFunc(268, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_269(IntPtr L)
    {
        return RunFunc(269, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_270(IntPtr L)
    {
        return RunFunc(270, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_271(IntPtr L)
    {
        return RunFunc(271, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_272(IntPtr L)
    {
        return RunFunc(272, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_273(IntPtr L)
    {
        return RunFunc(273, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_274(IntPtr L)
    {
        return RunFunc(274, L);
    }

    /// <summary>
    /// Reads list[275] directly. The only write to that item's target happens in GetFunc, before
    /// this method is returned to any caller.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_275(IntPtr L)
    {
        return RunFunc(275, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_276(IntPtr L)
    {
        return RunFunc(276, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_277(IntPtr L)
    {
        return RunFunc(277, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_278(IntPtr L)
    {
        return RunFunc(278, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_279(IntPtr L)
    {
        return RunFunc(279, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_280(IntPtr L)
    {
        return RunFunc(280, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_281(IntPtr L)
    {
        return RunFunc(281, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_282(IntPtr L)
    {
        return RunFunc(282, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_283(IntPtr L)
    {
        return RunFunc(283, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_284(IntPtr L)
    {
        return RunFunc(284, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_285(IntPtr L)
    {
        return RunFunc(285, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_286(IntPtr L)
    {
        return RunFunc(286, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_287(IntPtr L)
    {
        return RunFunc(287, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_288(IntPtr L)
    {
        return RunFunc(288, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_289(IntPtr L)
    {
        return RunFunc(289, L);
    }

    /// <summary>
    /// After GetFunc returns this method, index is 291, so nine bindings remain before GetFunc
    /// starts returning delegates unchanged.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_290(IntPtr L)
    {
        return RunFunc(290, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_291(IntPtr L)
    {
        return RunFunc(291, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_292(IntPtr L)
    {
        return RunFunc(292, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_293(IntPtr L)
    {
        return RunFunc(293, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_294(IntPtr L)
    {
        return RunFunc(294, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_295(IntPtr L)
    {
        return RunFunc(295, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_296(IntPtr L)
    {
        return RunFunc(296, L);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_297(IntPtr L)
    {
        return RunFunc(297, L);
    }

    /// <summary>
    /// Slot 298 is bound by the 299th GetFunc call, after which one slot remains.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_298(IntPtr L)
    {
        return RunFunc(298, L);
    }

    /// <summary>
    /// Last slot, returned by the 300th GetFunc call. That call leaves index at 300, equal to
    /// list.Count, so every later GetFunc call returns the caller's delegate unchanged instead of a
    /// method from this pool.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Func_299(IntPtr L)
    {
        return RunFunc(299, L);
    }
    #endregion
}
