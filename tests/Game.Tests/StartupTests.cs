/*
 * Checks what the startup scene leaves in place: the managers and their loaded tables, the two
 * level-number maps and the tournament level draw. It then checks that a save written to disk is
 * restored by a new inventory instance, and that level locks follow completion and crests. Each
 * test starts from `Play.Started` without a server and reads the singletons directly.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class StartupTests
{
    [Fact]
    public void StartupPlacesManagersWithTablesAndLevelNumbers()
    {
        Play.Started();

        Assert.Equal("Startup", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("Managers/Register"));
        // `ItemKey` is keyed by item name followed by a number. The entry for this helm with 1
        // appended costs 120.
        Assert.Equal(120, GM.intance.ItemKey["helm_roll_kills_enemies3" + 1].price);
        Assert.True(GM.intance.zikuList.Count > 0);
        // levelID skips the boss levels at indices 15, 28 and 41; levelID_forline counts them.
        Assert.Equal(2, test.intance.levelID["EasyBounce"]);
        Assert.False(test.intance.levelID.ContainsKey("RotatingFloor"));
        Assert.Equal(16, test.intance.levelID["Level 2-1"]);
        Assert.Equal(17, test.intance.levelID_forline["Level 2-1"]);
        // The second CommLevelSetting row fills the arena's settings; a tournament's level list is
        // drawn from the rows of the table it is given.
        Assert.Equal("3", GM.intance.commlvsetKey_pvp[1].strlength_max);
        // With a single table row of "4,9", every one of ten draws must leave the list 4 then 9,
        // in that order.
        var one = new Dictionary<int, GM.TourIndex> { { 1, new GM.TourIndex { indexStr = "4,9" } } };
        for (int i = 0; i < 10; i++) GM.intance.randomFunindex(one);
        Assert.Equal(new[] { 4, 9 }, GM.intance.TourindexList.Values);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SaveSurvivesANewInventoryThroughTheEncryptedFiles()
    {
        Play.Started();
        InventoryManager inv = InventoryManager.Instance;
        // Coin id 3 is the coin wallet. `BuyItem` pays in the currency named by `icoinname`, so
        // that is set to coins before buying.
        inv.Addcoin(3, 500, "test");
        UIStoremanager_sc.icoinname = "icon_coins";
        Assert.True(inv.BuyItem("body_wukong", 200));
        inv.SetLevelGrade("EasyBounce", InventoryManager.LevelGrade.A);
        // The wait lets the save be written. The file must not hold the level name as readable
        // UTF-8.
        Engine.Wait(2f);

        byte[] raw = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "saveData.bin"));
        Assert.DoesNotContain("EasyBounce", System.Text.Encoding.UTF8.GetString(raw));
        // Destroying the inventory object makes `Instance` build a new one. That new instance can
        // only get these values by loading the file.
        Object.DestroyImmediate(inv.gameObject);
        InventoryManager again = InventoryManager.Instance;

        Assert.NotSame(inv, again);
        Assert.Equal(inv.GetWallet(), again.GetWallet());
        Assert.True(again.GetOwned("body_wukong"));
        Assert.Equal(InventoryManager.LevelGrade.A, again.GetLevelGrade("EasyBounce"));
    }

    [Fact]
    public void ALevelStaysLockedUntilTheOneItDependsOnIsComplete()
    {
        Play.Started();
        MasterOfUnlocking rules = MasterOfUnlocking.Instance;
        InventoryManager inv = InventoryManager.Instance;

        Assert.False(rules.GetLocked("Get Yourself Learned Part 1"));
        Assert.True(rules.GetLocked("EasyBounce"));
        // Completing Part 1 unlocks EasyBounce.
        inv.SetLevelObjectiveComplete("Get Yourself Learned Part 1", ObjectivesManager.ObjectiveType.CompleteLevel);
        Assert.False(rules.GetLocked("EasyBounce"));
        // Crests decide before dependencies: a completed chapter does not open Level 3-1 alone.
        inv.SetLevelObjectiveComplete("WorldBuilding", ObjectivesManager.ObjectiveType.CompleteLevel);
        Assert.True(rules.GetLocked("Level 3-1"));
    }
}
