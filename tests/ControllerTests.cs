/*
 * Drives the touch pad, player movement, Spine animation and frame-rate controllers on small
 * GameObject hierarchies, advancing frames with Host.Frame or Game.Frames and checking both the
 * transforms and what the bound Lua modules recorded. Each test calls Game.Start; the first three
 * write a Lua module, add the controller and only then bind the module with LuaComponent.Bind, so
 * the module's _Awake can fetch the controller through SubGet. Lua globals such as calls and hits
 * carry results back to C#, read with Game.Global or Game.Lua. The first and last tests restore
 * the statics they change (Time.timeScale, Application.targetFrameRate,
 * TouchController.autoDropTime) in finally blocks, because these would otherwise carry into later
 * tests.
 */
using System;
using System.Text.RegularExpressions;
using LuaInterface;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// The game's controllers on hierarchies built through the engine stand-in, run frame by frame, with
/// their Lua side a module bound by LuaComponent.
/// </summary>
public class ControllerTests
{
    /// <summary>
    /// Makes a named child of parent at local (x, y, 0); localPosition is set after SetParent so
    /// the given numbers stay relative to the parent instead of being recomputed from a world
    /// position.
    /// </summary>
    static Transform Child(Transform parent, string name, float x = 0, float y = 0)
    {
        Transform t = new GameObject(name).transform;
        t.SetParent(parent);
        t.localPosition = new Vector3(x, y, 0);
        return t;
    }

    // Runs frames until this much game time has passed.
    static void Run(float seconds)
    {
        // Time.time is scaled game time, so end is reached only while Time.timeScale is above
        // zero; the last frame can pass end by up to one frame's step.
        float end = Time.time + seconds;
        while (Time.time < end)
        {
            Host.Frame();
        }
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // Vectors count as equal within 0.001 units, which absorbs float rounding in positions
        // computed by the controllers.
        Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + ", got " + actual);
    }

    static void Angle(float expected, float actual)
    {
        // Brings the difference into -180..180 so angles that differ by whole turns match. C# %
        // keeps the dividend's sign, so the first % gives -360..360 and adding 540 makes it
        // positive before the second %. Example: expected -90, actual 270 gives 360 % 360 = 0,
        // then 540 % 360 = 180, less 180 is 0.
        double d = ((actual - expected) % 360 + 540) % 360 - 180;
        Assert.True(Math.Abs(d) < 0.01, "expected " + expected + ", got " + actual);
    }

    static PointerEventData Press(float x, float y)
    {
        // pressPosition and position start equal, so a press has no drag offset until a test moves
        // position and calls OnDrag; the event system argument is null.
        return new PointerEventData(null) { pressPosition = new Vector2(x, y), position = new Vector2(x, y) };
    }

    [Fact]
    public void TouchControllerMovesAimsAndDropsThroughLua()
    {
        Game.Start();
        Application.targetFrameRate = 100;
        // The module logs each OnMove and OnDrop as {name, pos} in the global calls table, which
        // Names joins with spaces; Cancel reaches TouchController.CancelPointer through the
        // reference _Awake took with SubGet.
        Game.Write("Lua/TouchPad.lua", @"
            local M = {}
            calls = {}
            function Names() local n = {} for i, c in ipairs(calls) do n[i] = c[1] end return table.concat(n, ' ') end
            function M:_Awake() self.tc = self.luaComponent:SubGet('TouchController') end
            function M:OnMove(pos) calls[#calls + 1] = {'move', pos} end
            function M:OnDrop(pos) calls[#calls + 1] = {'drop', pos} end
            function M:Cancel() self.tc:CancelPointer() end
            return M");
        // Both stick bases start hidden; the assertions expect a press to show and place the
        // matching one, and a drag to move its Image child.
        Transform ui = new GameObject("ui").transform;
        Transform left = Child(ui, "leftTouch"), right = Child(ui, "rightTouch");
        Transform leftImage = Child(left, "Image"), rightImage = Child(right, "Image");
        left.gameObject.SetActive(false);
        right.gameObject.SetActive(false);
        Transform pad = Child(ui, "pad");
        // weapon sits under pad/player; its z rotation is what aiming changes below.
        Transform weapon = Child(Child(pad, "player"), "weapon");
        TouchController tc = pad.gameObject.AddComponent<TouchController>();
        LuaComponent.Bind(pad.gameObject, "TouchPad");
        // Lua tables are 1-based, so arg(i) is the position passed with the i-th recorded call; a
        // nil position comes back as null.
        Func<string> names = () => (string)Game.Global("Names()");
        Func<int, object> arg = i => Game.Global("calls[" + i + "][2]");
        try
        {
            // the left half (screen 1280x720): the stick shows where pressed and the move starts
            PointerEventData stick = Press(100, 360);
            tc.OnPointerDown(stick);
            Assert.True(left.gameObject.activeSelf);
            // On the 1280x720 screen the press at (100, 360) lies 640 left of the centre and level
            // with it: 100 - 640 = -540, 360 - 360 = 0.
            Near(new Vector3(-540, 0, 0), left.localPosition);
            Assert.Equal("move", names());
            // The first move already carries a direction, right, before any drag.
            Assert.Equal(Vector3.right, arg(1));

            stick.position = new Vector2(100, 460);
            tc.OnDrag(stick);
            // A 100-pixel upward drag moves the knob 115 units up; the horizontal drag on the
            // right stick below gives the same 115.
            Near(new Vector3(0, 115, 0), leftImage.localPosition);
            // While the stick is held, more OnMove calls follow over time, now with the dragged
            // direction, up.
            Run(0.15f);
            Assert.Equal("move move", names());
            Assert.Equal(Vector3.up, arg(2));

            tc.OnPointerUp(stick);
            Assert.False(left.gameObject.activeSelf);
            Assert.Equal("move move move", names());
            // Releasing hides the stick and sends a last move with a nil position.
            Assert.Null(arg(3));

            // the right half: aiming turns the weapon, drops repeat every autoDropTime while held
            Assert.Equal(0.2, (double)Game.Global("(function() TouchController.autoDropTime = 0.2 return TouchController.autoDropTime end)()"), 5);
            PointerEventData aim = Press(1000, 360);
            tc.OnPointerDown(aim);
            Assert.True(right.gameObject.activeSelf);
            // Pressing alone leaves the weapon at 0 degrees; dragging 100 pixels to the right
            // turns it to -90.
            Angle(0, weapon.eulerAngles.z);
            aim.position = new Vector2(1100, 360);
            tc.OnDrag(aim);
            Angle(-90, weapon.eulerAngles.z);
            Near(new Vector3(115, 0, 0), rightImage.localPosition);
            // Held for 0.5 s with drops every 0.2 s, two drops follow the three earlier moves, so
            // they are calls 4 and 5 and carry the dragged direction, right.
            Run(0.5f);
            Assert.Equal("move move move drop drop", names());
            Assert.Equal(Vector3.right, arg(5));
            tc.OnPointerUp(aim);
            Assert.False(right.gameObject.activeSelf);
            // Releasing after auto-drops have fired adds no further drop.
            Assert.Equal("move move move drop drop", names());

            // a tap released before the first auto-drop drops once
            aim = Press(1000, 360);
            tc.OnPointerDown(aim);
            tc.OnPointerUp(aim);
            Assert.Equal("move move move drop drop drop", names());

            // CancelPointer from Lua releases both sticks
            tc.OnPointerDown(Press(100, 360));
            tc.OnPointerDown(Press(1000, 360));
            tc.CallLua("Cancel");
            Assert.False(left.gameObject.activeSelf);
            Assert.False(right.gameObject.activeSelf);
            Assert.Equal("move move move drop drop drop move move drop", names());

            // paused: presses do nothing
            Time.timeScale = 0;
            tc.OnPointerDown(Press(100, 360));
            tc.OnPointerDown(Press(1000, 360));
            // Running three frames checks that nothing from the paused presses is deferred to
            // later frames either.
            Game.Frames(3);
            Assert.False(left.gameObject.activeSelf);
            Assert.False(right.gameObject.activeSelf);
            Assert.Equal("move move move drop drop drop move move drop", names());
        }
        finally
        {
            Time.timeScale = 1;
            TouchController.autoDropTime = 0.7f;
        }
    }

    [Fact]
    public void PlayerMoveControllerKeepsOutOfWallsAndPointsAtTheFirstPlayer()
    {
        Game.Start();
        // _Awake assigns pmc.first from SubGet('first', 'Transform'); Setup returns the values as
        // C# holds them after the Lua assignments, including whether the controller and
        // luaComponent are the same object.
        Game.Write("Lua/Hero.lua", @"
            local M = {}
            hits = {}
            function M:_Awake()
                self.pmc = self.luaComponent:SubGet('PlayerMoveController')
                self.pmc.first = self.luaComponent:SubGet('first', 'Transform')
            end
            function M:Setup(target)
                self.pmc.firstPlayer = target
                self.pmc.edge = {x = 10, y = 10, z = 10, w = 10}
                return self.pmc.edge, self.pmc.first, self.pmc.body, self.pmc == self.luaComponent
            end
            function M:Wear(name) self.pmc:SetBody(name) self.pmc:SetSkin('gold') return self.pmc.body end
            function M:OnTriggerEnter2D(other, tag) hits[#hits + 1] = {'enter', other, tag} end
            function M:OnTriggerExit2D(other, tag) hits[#hits + 1] = {'exit', other, tag} end
            return M");
        // The Coin module keeps its instance table in the global coin so the trigger check can
        // compare it with what the player's module received.
        Game.Write("Lua/Coin.lua", "local C = {} function C:_Awake() coin = self end return C");

        // as the editor would: the fields are set on the inactive object, then it wakes up
        GameObject player = new GameObject("player");
        player.SetActive(false);
        // Both children carry skeletons with different skins; anim2 starts hidden, which leaves
        // anim as the body Setup reports.
        Transform anim = Child(player.transform, "anim"), anim2 = Child(player.transform, "anim2");
        anim.gameObject.AddComponent<SkeletonAnimation>().Initialize(new SkeletonData().AddSkin("red"));
        anim2.gameObject.AddComponent<SkeletonAnimation>().Initialize(new SkeletonData().AddSkin("gold"));
        anim2.gameObject.SetActive(false);
        Transform first = Child(player.transform, "first", -5, 3);
        Transform arrow = Child(first, "arrow");
        Transform label = Child(arrow, "name");
        PlayerMoveController pmc = player.AddComponent<PlayerMoveController>();
        LuaComponent.Bind(player, "Hero");
        // first is already set before activation, so binding the module on the inactive object ran
        // its _Awake.
        Assert.Same(first, pmc.first);
        player.SetActive(true);

        Transform target = new GameObject("rival").transform;
        target.position = new Vector3(20, 12, 0);
        // The Lua table {x, y, z, w} arrives as a Vector4, and pmc == luaComponent is false
        // although both come from the same object.
        object[] r = pmc.CallLua("Setup", target);
        Assert.Equal(new Vector4(10, 10, 10, 10), r[0]);
        Assert.Same(first, r[1]);
        Assert.Same(anim, r[2]);
        Assert.Equal(false, r[3]);
        Assert.Same(target, pmc.firstPlayer);

        // the marker sits on the box edge, its arrow toward the target, its name upright
        Game.Frames(1);
        // (5, 3), and (-5, -3) below, lie on the line from the player at the origin toward the
        // target at (20, 12) and (-20, -12); the arrow's expected angle atan2(12, 20) is about 31
        // degrees.
        Near(new Vector3(5, 3, 0), first.localPosition);
        Angle(Mathf.Atan2(12, 20) * Mathf.Rad2Deg, arrow.eulerAngles.z);
        Assert.True(label.rotation == Quaternion.identity);
        target.position = new Vector3(-20, -12, 0);
        Game.Frames(1);
        Near(new Vector3(-5, -3, 0), first.localPosition);
        Angle(Mathf.Atan2(-12, -20) * Mathf.Rad2Deg, arrow.eulerAngles.z);
        target.position = new Vector3(1, 1, 0);
        Game.Frames(1);
        // A target at (1, 1), close to the player, sends the marker to z 10000 rather than
        // deactivating it.
        Near(new Vector3(0, 0, 10000), first.localPosition);

        // a 2x2 wall at (4, 0), grown by scale 1 less 0.01: x in 2.505..5.495, y in -1.495..1.495
        GameObject wall = new GameObject("wall") { tag = "wall_area" };
        wall.transform.localPosition = new Vector3(4, 0, 0);
        BoxCollider2D box = wall.AddComponent<BoxCollider2D>();
        box.size = new Vector2(2, 2);
        // The wall arrives through the same OnTriggerEnter2D message the engine would send; hits
        // later holds only the coin, so this wall_area trigger never reaches Lua.
        player.SendMessage("OnTriggerEnter2D", box);
        player.transform.localPosition = new Vector3(3, 0.5f, 0);
        Game.Frames(1);
        // x 3 is 0.495 inside the left side at 2.505, so the player is put back there with y kept.
        Near(new Vector3(2.505f, 0.5f, 0), player.transform.localPosition);
        player.transform.localPosition = new Vector3(4, 3, 0);
        Game.Frames(1);
        // From (4, 3), above the box, a step to (4.5, 1) ends 0.495 below the top at 1.495 and is
        // pushed up to it with x kept.
        player.transform.localPosition = new Vector3(4.5f, 1, 0);
        Game.Frames(1);
        Near(new Vector3(4.5f, 1.495f, 0), player.transform.localPosition);
        // the map edge has the last word
        player.transform.localPosition = new Vector3(-20, 30, 0);
        Game.Frames(1);
        // The edge of 10 set in Setup clamps (-20, 30) to (-10, 10).
        Near(new Vector3(-10, 10, 0), player.transform.localPosition);
        player.SendMessage("OnTriggerExit2D", box);
        player.transform.localPosition = new Vector3(4, 0, 0);
        Game.Frames(1);
        // After the exit message the wall no longer pushes, so (4, 0) in its middle stays.
        Near(new Vector3(4, 0, 0), player.transform.localPosition);

        // other triggers reach Lua with the other object's table and tag
        GameObject coin = new GameObject("coin") { tag = "coin" };
        CircleCollider2D circle = coin.AddComponent<CircleCollider2D>();
        LuaComponent.Bind(coin, "Coin");
        player.SendMessage("OnTriggerEnter2D", circle);
        player.SendMessage("OnTriggerExit2D", circle);
        // hits[i][2] == coin is true, so Lua gets the Coin module's table, not the GameObject; Lua
        // numbers come back as double, hence 2.0.
        Assert.Equal(new object[] { "enter", true, "coin", "exit", true, "coin", 2.0 },
            Game.Lua("return hits[1][1], hits[1][2] == coin, hits[1][3], hits[2][1], hits[2][2] == coin, hits[2][3], #hits"));

        // SetBody switches the shown body and the skeleton the Spine calls drive
        Assert.Same(anim2, pmc.CallLua("Wear", "anim2")[0]);
        Assert.False(anim.gameObject.activeSelf);
        Assert.True(anim2.gameObject.activeSelf);
        Assert.Equal("gold", anim2.GetComponent<SkeletonAnimation>().skeleton.Skin);
    }

    [Fact]
    public void SpineAnimDrivesTheSkeletonFromLua()
    {
        Game.Start();
        // Dress makes every setter call in one pass; the pcall around SetAnim with the unknown
        // name 'fly' turns the raised error into ok = false and a message, which the test expects
        // to name the animation.
        Game.Write("Lua/HeroAnim.lua", @"
            local M = {}
            function M:_Awake() self.anim = self.luaComponent:SubGet('SpineAnim') end
            function M:Dress()
                local a = self.anim
                a:SetSkin('blue')
                a:SetSlot('hat', false)
                a:SetSlot('wing', false)
                a:SetSlot('wing', true)
                a:SetFlipX(true)
                a:SetColor(0.5, 0.25, 1)
                a:SetOpacity(0.75)
                a:SetAnimSpeed(2)
                local duration = a:SetAnim('run', true)
                a:AddAnim('idle', true)
                local ok, err = pcall(a.SetAnim, a, 'fly', false)
                return duration, ok, err
            end
            return M");
        GameObject hero = new GameObject("hero");
        SkeletonAnimation skeletonAnimation = hero.AddComponent<SkeletonAnimation>();
        // Each slot's setup attachment has the slot's name; run lasts 1 s and idle 0.5 s.
        SkeletonData data = new SkeletonData().AddSkin("red").AddSkin("blue")
            .AddSlot("hat", "hat").AddSlot("wing", "wing").AddAnimation("idle", 0.5f).AddAnimation("run", 1f);
        skeletonAnimation.Initialize(data);
        hero.AddComponent<SpineAnim>();
        LuaComponent.Bind(hero, "HeroAnim");
        // a second character of the same data, whose track is still empty
        GameObject other = new GameObject("other");
        other.AddComponent<SkeletonAnimation>().Initialize(data);
        // On an empty track AddAnim starts idle at once instead of queueing it.
        other.AddComponent<SpineAnim>().AddAnim("idle", false);
        Assert.Equal("idle", other.GetComponent<SkeletonAnimation>().AnimationState.GetCurrent(0).Animation.name);

        object[] r = hero.GetComponent<SpineAnim>().CallLua("Dress");
        // SetAnim returns the animation's duration, 1 for run.
        Assert.Equal(1.0, r[0]);
        Assert.Equal(false, r[1]);
        Assert.Contains("fly", (string)r[2]);
        Skeleton skeleton = skeletonAnimation.skeleton;
        Assert.Equal("blue", skeleton.Skin);
        Assert.Null(skeleton.Slots.Items[0].Attachment);
        // Hiding then showing wing restores its setup attachment, while hat stays hidden.
        Assert.Equal("wing", skeleton.Slots.Items[1].Attachment);
        Slot otherHat = other.GetComponent<SkeletonAnimation>().skeleton.Slots.Items[0];
        // Resetting the second character's slot to setup pose still gives hat, so hiding it on the
        // hero changed only that skeleton and not the shared SkeletonData.
        otherHat.SetToSetupPose();
        Assert.Equal("hat", otherHat.Attachment);
        Assert.True(skeleton.FlipX);
        Assert.Equal(new[] { 0.5f, 0.25f, 1f, 0.75f }, new[] { skeleton.R, skeleton.G, skeleton.B, skeleton.A });
        Assert.Equal(2f, skeletonAnimation.timeScale);
        // the failed call left 'run' playing; 'idle' follows it, at twice the speed
        Assert.Equal("run", skeletonAnimation.AnimationState.GetCurrent(0).Animation.name);
        Application.targetFrameRate = 100;
        // At timeScale 2 the 1 s run ends after 0.5 s of game time, so by 0.6 s the queued idle is
        // current.
        Run(0.6f);
        Assert.Equal("idle", skeletonAnimation.AnimationState.GetCurrent(0).Animation.name);
    }

    [Fact]
    public void FpsShowCountsTheFramesOfASecondButNotPausedOnes()
    {
        Game.Start();
        try
        {
            new GameObject("fps").AddComponent<FpsShow>();
            // Adding FpsShow sets the target frame rate to 30, which the readings below are
            // checked against.
            Assert.Equal(30, Application.targetFrameRate);
            Func<int> reading = () =>
            {
                // Captures the log while frames run for 1.1 s of real time, enough for at least
                // one 'FPS: n' line, and returns the last count shown.
                string log = Game.Log(() =>
                {
                    float start = Time.realtimeSinceStartup;
                    // Real time is used because Time.time stops while paused.
                    while (Time.realtimeSinceStartup - start < 1.1f)
                    {
                        Host.Frame();
                    }
                });
                MatchCollection shown = Regex.Matches(log, @"FPS: (\d+)");
                Assert.NotEmpty(shown);
                return int.Parse(shown[shown.Count - 1].Groups[1].Value);
            };
            int fps = reading();
            Assert.InRange(fps, 25, 31);

            // half a second paused: those frames are missing from the next reading
            Time.timeScale = 0;
            float paused = Time.realtimeSinceStartup;
            // Time.time does not move at timeScale 0, so this wait has to use realtimeSinceStartup
            // rather than Run.
            while (Time.realtimeSinceStartup - paused < 0.5f)
            {
                Host.Frame();
            }
            Time.timeScale = 1;
            // With half of a second paused, about 15 of the 30 frames count; 8..22 leaves margin
            // for timing.
            Assert.InRange(reading(), 8, 22);
        }
        finally
        {
            Time.timeScale = 1;
            // -1 puts back the platform's default frame rate.
            Application.targetFrameRate = -1;
        }
    }
}
