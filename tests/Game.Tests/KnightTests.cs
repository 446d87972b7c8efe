/*
 * Drives one level through the Play and Engine helpers, then checks the knight's motion,
 * animations, hits and inventory, and the HUD those feed. Each test begins by entering a level, so
 * the knight, any added HitLog and InputManager.Instance all come from that fresh level. Most
 * tests end by requiring Engine.Errors to be empty, so a logged error fails them even when every
 * other check passed. Waits are either timed or conditional, so the x ranges asserted depend on
 * the knight's run speed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class KnightTests
{
    // What the knight receives, in order.
    class HitLog : MonoBehaviour
    {
        /// <summary>
        /// Hits are added in arrival order and never removed here, so tests can compare slices of
        /// the list.
        /// </summary>
        public List<HitRecord.HitType> types = new List<HitRecord.HitType>();
        /// <summary>
        /// Unity's SendMessage finds methods by name, so once this component is on the knight it
        /// receives every ReceivedHit message sent to that GameObject. Renaming it would leave the
        /// list empty.
        /// </summary>
        void ReceivedHit(HitRecord.HitType type) { types.Add(type); }
    }

    /// <summary>
    /// Several clips can play at once on the knight's Animation, which is why some tests assert two
    /// clips together.
    /// </summary>
    static bool Playing(GameObject knight, string clip) { return knight.GetComponent<Animation>().IsPlaying(clip); }
    /// <summary>
    /// Reads the label of the last ObjectiveHUDParams returned. Last throws when there is none, so
    /// this works only while the HUD exists.
    /// </summary>
    static string Objective() { return Object.FindObjectsOfType<ObjectiveHUDParams>().Last().objectiveText.text; }

    [Fact]
    public void EnteringALevelShowsTheHUDAndTheKnightRuns()
    {
        GameObject knight = Play.EnterLevel();
        float x = Play.X(knight);
        // Half a second of running should move the knight 2 to 3 units, as asserted below.
        Engine.Wait(0.5f);

        Assert.Equal("0/1", Objective());
        foreach (string button in new[] { "Jump", "Sword", "Down", "Shield" }) Assert.NotNull(GameObject.Find("Buttons HUD(Clone)/" + button));
        // The range excludes 1, so the life bar has already begun to drain.
        Assert.InRange(GameObject.Find("Gear HUD(Clone)/Life").GetComponent<UISprite>().fillAmount, 0.9f, 0.99f);
        Assert.InRange(Play.X(knight) - x, 2f, 3f);
        Assert.True(Playing(knight, "run"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ButtonsAndKeysMakeTheKnightJumpAttackBlockAndSlide()
    {
        GameObject knight = Play.EnterLevel();
        KnightMotion motion = Play.Motion(knight);

        Play.Run("click Jump");
        Assert.True(Playing(knight, "jump"));
        // The jump is followed through its phases in order, and each wait ends on the next phase.
        Play.Until(() => Playing(knight, "airUp"));
        Play.Until(() => Playing(knight, "airDown"));
        Play.Until(() => motion.Grounded);
        Assert.True(Playing(knight, "landSoft") && Playing(knight, "run"));
        // Two taps of space: the first jumps from the ground, and the second, while airborne,
        // gives the double jump.
        Play.Run("key space down", "key space up", "key space down", "key space up");
        Assert.True(motion.DoubleJumped && Playing(knight, "doubleJump"));
        Play.Until(() => motion.Grounded);

        Play.Run("key x down", "key x up");
        Assert.Equal(KnightMotion.AttackType.Sword, motion.Attack);
        Assert.True(Playing(knight, "sword"));
        Engine.Wait(0.4f);
        // The shield press comes 0.4 s after the sword. The assertions then show that the shield
        // took over the attack state, and that releasing it returns Attack to None.
        Play.Run("send Shield OnPress true");
        Assert.Equal(KnightMotion.AttackType.ShieldUp, motion.Attack);
        Assert.True(Playing(knight, "shieldUpFlipped"));
        Play.Run("send Shield OnPress false");
        Assert.Equal(KnightMotion.AttackType.None, motion.Attack);
        // The Down button switches the movement style to Slide, not the attack.
        Play.Run("click Down");
        Assert.Equal(KnightMotion.MovementStyle.Slide, motion.Style);
        Assert.True(Playing(knight, "slide"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CoinCountsTheKeyWindsUpAndTheKnightDiesWhenTimeRunsOut()
    {
        GameObject knight = Play.EnterLevel();
        KnightInventory inventory = knight.GetComponent<KnightInventory>();
        HitLog log = knight.AddComponent<HitLog>();
        GearParams gear = Object.FindObjectOfType<GearParams>();

        // Running picks up the level's only coin, which turns the objective from 0/1 to 1/1.
        Play.Until(() => GameObject.Find("Coin") == null);
        Assert.Equal("1/1", Objective());
        Play.Until(() => log.types.Contains(HitRecord.HitType.WindUpKey));
        // Three seconds into the wind-down, the key refills it to the full ten.
        Assert.InRange(inventory.RemainingLife, 9.9f, 10f);
        // The gear's fill is life over max life, compared to three decimals; for example, 10 of 10
        // gives 1.
        Assert.Equal(inventory.RemainingLife / inventory.MaxLife, gear.lifeFill.fillAmount, 3);
        // Past the enemy and the arrow, then on until the time runs out.
        Play.PassEnemyAndArrow(knight);
        Play.Until(() => Play.Motion(knight).Style == KnightMotion.MovementStyle.Death, 600);

        // SkipWhile drops everything before the first TimeDepleted. The tail must then be exactly
        // TimeDepleted followed by TimeOver, while earlier hits such as the wind-up key are
        // ignored.
        Assert.Equal(new[] { HitRecord.HitType.TimeDepleted, HitRecord.HitType.TimeOver }, log.types.SkipWhile(t => t != HitRecord.HitType.TimeDepleted));
        Assert.Null(GameObject.Find("Pause HUD(Clone)/Pause"));
        // Once dead, the pause button is gone and the life fill takes the gear's death color.
        Assert.Equal(gear.deathColor, gear.lifeFill.color);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AnUnmetHazardKillsTheKnight()
    {
        GameObject knight = Play.EnterLevel();
        Play.Until(() => Play.Motion(knight).Style == KnightMotion.MovementStyle.Death);

        // With no input, the knight dies at the enemy between x 22 and 24, and the enemy is still
        // there.
        Assert.InRange(Play.X(knight), 22f, 24f);
        Assert.NotNull(GameObject.Find("Enemy"));
        Assert.Empty(Engine.Errors);
    }

    // The sword strikes down enemies, the shield blocks what is shield-blockable; what is overcome
    // breaks away, anything else deadly kills.
    [Theory]
    [InlineData(HitRecord.HitType.Enemy, "Sword", false, true)]
    [InlineData(HitRecord.HitType.ShieldBlockable, "Shield", false, true)]
    [InlineData(HitRecord.HitType.ShieldBlockable, "Sword", true, false)]
    [InlineData(HitRecord.HitType.KillInstantly, "Shield", true, false)]
    [InlineData(HitRecord.HitType.Breakable, "Down", false, false)]
    public void HitEndsInBlockStrikeOrDeath(HitRecord.HitType type, string button, bool dies, bool breaks)
    {
        GameObject knight = Play.EnterLevel();
        GameObject enemy = GameObject.Find("Enemy");
        // The button is held down before the hit, so the attack state is already set when the hit
        // arrives.
        Play.Run("send " + button + " OnPress true");

        // The hit is sent straight to the knight's components, bypassing collisions. For example,
        // ShieldBlockable with Sword held kills the knight and leaves the enemy active, while with
        // Shield held the enemy is deactivated and the knight lives.
        knight.SendMessage("Hit", new HitRecord(enemy, type));

        Assert.Equal(dies, Play.Motion(knight).Style == KnightMotion.MovementStyle.Death);
        // breaks is true when the hit deactivated the enemy's GameObject.
        Assert.Equal(breaks, !enemy.activeSelf);
    }

    [Fact]
    public void InputManagerKeepsATriggerUntilEatenAndReleasesAtTheFrameEnd()
    {
        Play.EnterLevel();
        InputManager input = InputManager.Instance;

        Play.Run("key uparrow down");
        // A key-down becomes a trigger that can still be read after a frame step, because nothing
        // has consumed it.
        Engine.Step();
        Assert.True(input.GetTriggered(InputManager.KeyType.Up));
        Play.Run("key space down");
        Assert.True(input.GetTriggered(InputManager.KeyType.Button1));
        Engine.Step();
        // After another step, the held space key reads as Pressed rather than triggered.
        Assert.Equal(InputManager.KeyEventType.Pressed, input.GetKeyStatus(InputManager.KeyType.Button1));
        Play.Run("key uparrow up");
        // A key-up shows as Released at once, with no frame step.
        Assert.Equal(InputManager.KeyEventType.Released, input.GetKeyStatus(InputManager.KeyType.Up));

        // KeyEvent sets a state directly, and a release trigger does not count as pressed.
        input.KeyEvent(InputManager.KeyType.Down, InputManager.KeyEventType.ReleaseTriggered);
        Assert.True(input.GetReleaseTriggered(InputManager.KeyType.Down) && !input.GetPressed(InputManager.KeyType.Down));
        input.KeyEvent(InputManager.KeyType.Down, InputManager.KeyEventType.None);
        // After an explicit None, NextFrame settles the key as Released.
        input.NextFrame();
        Assert.Equal(InputManager.KeyEventType.Released, input.GetKeyStatus(InputManager.KeyType.Down));
    }

    [Fact]
    public void HUDShowsCountsAgainstTheTotalAndCountdowns()
    {
        Play.EnterLevel();
        HUDManager hud = HUDManager.Instance;

        hud.SetTotalCollects(12, true);
        hud.UpdateCollected(3);
        Assert.Equal("3/12", Objective());
        hud.UpdateCollected(0);
        Assert.Equal("0/12", Objective());
        // total_sc is static, so its value outlives any one HUD. Here it reads 0 right after
        // UpdateCollected(0).
        Assert.Equal(0, ObjectiveHUDParams.total_sc);
        hud.UpdateCountdown(75.5f, false);
        // 75.5 seconds shows as 1:15:30: 1 minute, 15 seconds, and the half second as 30.
        Assert.Equal("1:15:30", Objective());
        hud.UpdateCountdown(-1f, true);
        // A negative time shows as 0:00:00, and the label is then yellow.
        Assert.Equal("0:00:00", Objective());
        Assert.Equal(new Color(1, 1, 0, 1), Object.FindObjectsOfType<ObjectiveHUDParams>().Last().objectiveText.color);
        hud.SetObjective(ObjectivesManager.ObjectiveType.Tournament);
        hud.UpdateCollected(5);
        // In Tournament mode only the count shows, with no total.
        Assert.Equal("5", Objective());
        hud.SetObjective(ObjectivesManager.ObjectiveType.DeathCoins);
        hud.UpdateCollected(1);
        // In DeathCoins mode, collecting one coin fails the quest.
        Assert.Equal("Quest failed", Objective());
    }

    // A death restarts the run from the level's start a moment later and counts for the grade; the
    // one-key button comes back unless the level is still to be completed for the first time.
    [Fact]
    public void ADeathRestartsTheRunAMomentLater()
    {
        GameObject knight = Play.EnterLevel();
        // The level is marked complete after the first death, so the OneKey button shows only
        // after the second.
        for (int death = 1; death <= 2; death++)
        {
            Play.Until(() => Play.Motion(knight).Style == KnightMotion.MovementStyle.Death);
            // 1.5 s into the death the pause button is still absent. It returns once running
            // restarts at x 0 to 0.2.
            Engine.Wait(1.5f);
            Assert.Null(GameObject.Find("Pause HUD(Clone)/Pause"));
            Play.Until(() => Play.Motion(knight).Style == KnightMotion.MovementStyle.Run);
            Assert.InRange(Play.X(knight), 0f, 0.2f);
            Assert.NotNull(GameObject.Find("Pause HUD(Clone)/Pause"));
            Assert.Equal(death == 2, GameObject.Find("Buttons HUD(Clone)/OneKey") != null);
            // deadtimes counts deaths across restarts: 1, then 2.
            Assert.Equal(death, test.deadtimes);
            InventoryManager.Instance.SetLevelObjectiveComplete("EasyBounce", ObjectivesManager.ObjectiveType.CompleteLevel);
        }
        Assert.Empty(Engine.Errors);
    }

    // An owned item whose name gives no attach point is left off the knight.
    [Fact]
    public void AnOwnedItemWithNoAttachPointIsLeftOff()
    {
        KnightInventory inventory = Play.EnterLevel().GetComponent<KnightInventory>();
        UIStoremanager_sc.icoinname = "icon_coins";
        // BuyItem with a price of 0 must succeed for the item to be owned.
        Assert.True(InventoryManager.Instance.BuyItem("gift_shouchong", 0));
        InventoryManager.Instance.SetEquipped("gift_shouchong", true);
        // InventoryChanged makes the knight re-read what is equipped, yet the owned and equipped
        // item still reports as not equipped.
        inventory.InventoryChanged();
        Assert.False(inventory.IsEquipped("gift_shouchong"));
    }

    // A restart from the pause screen that an app pause opens during a death is the only one.
    [Fact]
    public void ARestartDuringADeathIsNotFollowedByTheDelayedOne()
    {
        GameObject knight = Play.EnterLevel();
        // With the tutorial off, nothing stops the knight before it reaches the death.
        TutorialGameObject.Instance.m_IsTutorialOn = false;
        Play.Until(() => Play.Motion(knight).Style == KnightMotion.MovementStyle.Death);
        // The app pause opens the pause screen mid-death. Accept 1 asks to restart, and the
        // confirmation accepts.
        Play.Run("send Pause HUD(Clone) OnApplicationPause true", "send UI Pause(Clone) Accept 1", "send UI Confirmation(Clone) Accept 1");
        Engine.Wait(2.5f);
        // 2.5 s later the knight is past x 10 and deadtimes is still 1, so no second, delayed
        // restart sent it back to the start.
        Assert.True(Play.X(knight) > 10);
        Assert.Equal(1, test.deadtimes);
    }

    // The first level's jump tutorial stops play before the high key; the jump button hides it and
    // the knight jumps for the key.
    [Fact]
    public void TheJumpTutorialStopsPlayUntilTheJumpButton()
    {
        GameObject knight = Play.EnterLevel("Get Yourself Learned Part 1");
        Play.PassEnemyAndArrow(knight);
        Play.Until(() => GameObject.Find("Tutorial Popup(Clone)") != null, 900);
        float x = Play.X(knight);
        Engine.Wait(0.5f);
        // Two equal x readings half a second apart show that play is stopped while the popup is
        // up.
        Assert.Equal(x, Play.X(knight));
        Assert.Equal("Tap the left button to jump.", Play.Text("Tutorial Popup(Clone)/label"));
        Assert.Null(GameObject.Find("Pause HUD(Clone)"));
        Assert.NotNull(GameObject.Find("Jump/Tutorial Glow(Clone)"));
        // The pause HUD and OneKey are both hidden during the tutorial, and both return once Jump
        // is clicked.
        Assert.Null(GameObject.Find("OneKey"));

        Play.Run("click Jump");
        Assert.Null(GameObject.Find("Tutorial Popup(Clone)"));
        Assert.Null(GameObject.Find("Jump/Tutorial Glow(Clone)"));
        Assert.NotNull(GameObject.Find("Pause HUD(Clone)"));
        Assert.NotNull(GameObject.Find("OneKey"));
        Play.Until(() => GameObject.Find("High Wind-up Key") == null);
        Assert.Empty(Engine.Errors);
    }
}
