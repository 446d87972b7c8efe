/*
 * Holds the level progression rules read from the Resources JSON asset Data/progression. These
 * form a dictionary from level name to that level's own dictionary of rule keys, using the key
 * strings defined at the end. Each query looks up the level, reads one key and returns a default
 * (null, false, 0, Menu or true) when the level or key is absent. GetLocked and its helpers
 * combine these rules with ObjectivesManager, InventoryManager and test.unlocklevelindex.
 * ConfigChanged, subscribed in Awake, lets ConfigManager override the last free level and each
 * level's crest requirement in place.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using System;

public class MasterOfUnlocking : Singleton<MasterOfUnlocking> {
  /// <summary>
  /// Name of the level flagged lastFreeLevel in the rules, or null when none is flagged;
  /// IsLastFreeLevel treats null as matching every level.
  /// </summary>
  private string lastFreeLevel;

  // holds the in-memory progression rules after reading in from the resource file
  private Dictionary<string, object> progressionRules = new Dictionary<string, object>();

  //=================================================================================================

  #region Public Methods

  public string LastFreeLevel {
    get { return lastFreeLevel; }
  }

  public void Awake() {
    try {
      string progressionFile = "Data/progression";

      // load up the TextAsset from Resources
      TextAsset progressionRulesText = Resources.Load(progressionFile) as TextAsset;

      // get the raw text from the file
      string rules = string.Empty;
      rules = progressionRulesText.text;
      JsonReader jsonRules = new JsonReader(rules);
      // The getters cast values straight to string, string[], int and bool, so a rule of another
      // runtime type throws InvalidCastException at query time, outside this try.
      progressionRules = jsonRules.Deserialize<Dictionary<string, object>>();
      // Stops at the first flagged level found; if several are flagged, which one wins depends on
      // the dictionary's enumeration order.
      foreach (KeyValuePair<string, object> kv in progressionRules) {
        if (kv.Value != null) {
          Dictionary<string, object> level = (Dictionary<string, object>)kv.Value;
          if (level != null &&
            level.ContainsKey(MasterOfUnlocking.lastFreeLevelKey) &&
            (bool)level[MasterOfUnlocking.lastFreeLevelKey]) {
            lastFreeLevel = kv.Key;
            break;
          }
        }
      }
    } catch(Exception e) {
      Logger.Log(e);
      Logger.Log("Failed to read progression rules, resetting...");
      // With the rules empty, every query falls back to its default and GetAllLevelNames returns
      // an empty array.
      progressionRules.Clear();
    }
    // This is subscribed even when loading failed, so ConfigManager.Instance must already exist
    // when Awake runs.
    ConfigManager.Instance.ConfigChangedEvent += ConfigChanged;
  }

  /// <summary>
  /// Returns null when the level is unknown or has no nextLevel entry.
  /// </summary>
  public string GetNextLevel(string levelName) {
    string nextLevel = null;
    if (progressionRules.ContainsKey(levelName)) {
      Dictionary<string, object> levelRules = (Dictionary<string, object>)progressionRules[levelName];
      if (levelRules.ContainsKey(MasterOfUnlocking.nextLevelKey)) {
        nextLevel = (string)levelRules[MasterOfUnlocking.nextLevelKey];
      }
    }
    return nextLevel;
  }

  public string[] GetAllLevelNames() {
    string[] levelNames = null;
    // ToArray copies the keys, so callers may change the rules while looping over the result, as
    // ConfigChanged does.
    levelNames = progressionRules.Keys.ToArray();
    return levelNames;
  }

  public string[] GetObjectives(string levelName) {
    string[] objectives = null;
    if (progressionRules.ContainsKey(levelName)) {
      Dictionary<string, object> levelRules = (Dictionary<string, object>)progressionRules[levelName];
      if (levelRules.ContainsKey(MasterOfUnlocking.objectivesKey)) {
        objectives = (string[])levelRules[MasterOfUnlocking.objectivesKey];
      }
    }
    return objectives;
  }

  public string GetAwardItem(string levelName) {
    string awardItem = null;
    if (progressionRules.ContainsKey(levelName)) {
      Dictionary<string, object> levelRules = (Dictionary<string, object>)progressionRules[levelName];
      if (levelRules.ContainsKey(MasterOfUnlocking.awardItemKey)) {
        awardItem = (string)levelRules[MasterOfUnlocking.awardItemKey];
      }
    }
    return awardItem;
  }

  public string GetCutscene(string levelName) {
    string cutscene = null;
    if (progressionRules.ContainsKey(levelName)) {
      Dictionary<string, object> levelRules = (Dictionary<string, object>)progressionRules[levelName];
      if (levelRules.ContainsKey(MasterOfUnlocking.cutsceneKey)) {
        cutscene = (string)levelRules[MasterOfUnlocking.cutsceneKey];
      }
    }
    return cutscene;
  }

  public MusicController.MusicType GetMusic(string levelName) {
    MusicController.MusicType musicType = MusicController.MusicType.Menu;
    if (progressionRules.ContainsKey(levelName)) {
      Dictionary<string, object> levelRules = (Dictionary<string, object>)progressionRules[levelName];
      if (levelRules.ContainsKey(MasterOfUnlocking.musicKey)) {
        string stringType = (string)levelRules[MasterOfUnlocking.musicKey];
        // Enum.Parse is case-sensitive here and throws ArgumentException for a name that
        // MusicController.MusicType does not define.
        musicType = (MusicController.MusicType)System.Enum.Parse(typeof(MusicController.MusicType), stringType);
      }
    }
    return musicType;

  }

  public bool IsLastFreeLevel(string levelName) {
    // Uses an exact, case-sensitive match; a null lastFreeLevel makes every name count as the last
    // free level.
    return lastFreeLevel == null || lastFreeLevel.Equals(levelName);
  }

  /// <summary>
  /// Decides in order. An unlockedByDefault entry settles the answer on its own. Otherwise a
  /// requiresCrests entry is checked against completed objectives, and underConstruction can lock
  /// only when there is no requiresCrests entry. A level still unlocked then has every dependsOn
  /// level checked. An unknown level counts as unlocked.
  /// </summary>
  public bool GetLocked(string levelName) {
    bool locked = false;

    if (progressionRules.ContainsKey(levelName)) {
      Dictionary<string, object> levelRules = (Dictionary<string, object>)progressionRules[levelName];
      if (levelRules.ContainsKey(MasterOfUnlocking.unlockedByDefaultKey)) {
        bool unlockedByDefault = (bool)levelRules[MasterOfUnlocking.unlockedByDefaultKey];
        locked = !unlockedByDefault;
      } else {
        if (levelRules.ContainsKey(MasterOfUnlocking.requiresCrestsKey)) {
          int requiredCrests = (int)levelRules[MasterOfUnlocking.requiresCrestsKey];
          // The requirement is lowered by test.unlocklevelindex: requiresCrests 10 with index 3
          // needs 7, so 6 completed objectives lock the level and 7 unlock it.
          requiredCrests -= test.unlocklevelindex;
          if (requiredCrests > Singleton<ObjectivesManager>.Instance.ObjectivesComplete) {
            locked = true;
          }
        } else if (levelRules.ContainsKey(MasterOfUnlocking.underConstruction) &&
          (bool)levelRules[MasterOfUnlocking.underConstruction]) {
          locked = true;
        }

        if (!locked) {
          if (levelRules.ContainsKey(MasterOfUnlocking.dependsOnKey)) {
            string[] dependentLevels = (string[])levelRules[MasterOfUnlocking.dependsOnKey];
            bool dependenciesMet = true;
            bool unlockedFullGame = Singleton<InventoryManager>.Instance.GetUnlockedFullGame();
            for (int i = 0; i < dependentLevels.Length; i++) {
              string dependentLevel = dependentLevels[i];
              // Without the full-game unlock, depending on the last free level locks this level.
              // When lastFreeLevel is null every dependency matches, so without the unlock any
              // level with a non-empty dependsOn stays locked.
              if (!unlockedFullGame && IsLastFreeLevel(dependentLevel)) {
                dependenciesMet = false;
                break;
              }
              // With requiresARank set, a dependency already graded below A (B or C) locks this
              // level; S and A pass. An ungraded (U) dependency passes here and is left to the
              // completion check below.
              if ((levelRules.ContainsKey(MasterOfUnlocking.requiresARankKey) &&
                (bool)levelRules[MasterOfUnlocking.requiresARankKey] &&
                Singleton<InventoryManager>.Instance.GetLevelGrade(dependentLevel) != InventoryManager.LevelGrade.U &&
                  Singleton<InventoryManager>.Instance.GetLevelGrade(dependentLevel) >
                  InventoryManager.LevelGrade.A)
                ) {
                dependenciesMet = false;
                break;
              }
              // Every dependency must have its CompleteLevel objective done, and the first failure
              // ends the loop.
              if (!Singleton<ObjectivesManager>.Instance.IsObjectiveCompleted(
                dependentLevel,
                ObjectivesManager.ObjectiveType.CompleteLevel)) {
                dependenciesMet = false;
                break;
              }
            }
            locked = !dependenciesMet;
          }
        }
      }
    }

    return locked;
  }

  /// <summary>
  /// Applies only the dependency part of GetLocked, skipping unlockedByDefault, crests,
  /// underConstruction and the rank rule. Returns true for an unknown level or one with no
  /// dependsOn.
  /// </summary>
  public bool GetDependentLevelsComplete(string levelName) {
    bool complete = true;

    if (progressionRules.ContainsKey(levelName)) {
      Dictionary<string, object> levelRules = (Dictionary<string, object>)progressionRules[levelName];
      if (levelRules.ContainsKey(MasterOfUnlocking.dependsOnKey)) {
        string[] dependentLevels = (string[])levelRules[MasterOfUnlocking.dependsOnKey];
        bool dependenciesMet = true;
        bool unlockedFullGame = Singleton<InventoryManager>.Instance.GetUnlockedFullGame();
        for (int i = 0; i < dependentLevels.Length; i++) {
          string dependentLevel = dependentLevels[i];
          if (!unlockedFullGame && IsLastFreeLevel(dependentLevel)) {
            dependenciesMet = false;
            break;
          }
          if (!Singleton<ObjectivesManager>.Instance.IsObjectiveCompleted(
            dependentLevel,
            ObjectivesManager.ObjectiveType.CompleteLevel)) {
            dependenciesMet = false;
            break;
          }
        }
        complete = dependenciesMet;
      }
    }
    return complete;
  }

  /// <summary>
  /// Walks dependsOn recursively and reports whether any ancestor is the last free level, whatever
  /// the player's unlock state. Dependency chains must be acyclic, because each dependency is
  /// recursed into without tracking visited levels.
  /// </summary>
  public bool RequiresGameUnlock(string levelName) {
    bool requiresGameUnlock = false;
    if (progressionRules.ContainsKey(levelName)) {
      Dictionary<string, object> levelRules = (Dictionary<string, object>)progressionRules[levelName];
      if (levelRules.ContainsKey(MasterOfUnlocking.dependsOnKey)) {
        string[] dependentLevels = (string[])levelRules[MasterOfUnlocking.dependsOnKey];
        for (int i = 0; i < dependentLevels.Length; i++) {
          if (IsLastFreeLevel(dependentLevels[i])) {
            requiresGameUnlock = true;
            break;
          }
          if (RequiresGameUnlock(dependentLevels[i])) {
            requiresGameUnlock = true;
            break;
          }
        }
      }
    }
    return requiresGameUnlock;
  }

  /// <summary>
  /// Reads the requiresARank flag, the same one GetLocked uses for its rank rule.
  /// </summary>
  public bool GetNeedSRanks(string levelName) {
    bool needsSRanks = false;
    if (progressionRules.ContainsKey(levelName)) {
      Dictionary<string, object> levelRules = (Dictionary<string, object>)progressionRules[levelName];
      if (levelRules.ContainsKey(MasterOfUnlocking.requiresARankKey) &&
        (bool)levelRules[MasterOfUnlocking.requiresARankKey]) {
        needsSRanks = true;
      }
    }
    return needsSRanks;
  }

  /// <summary>
  /// Returns the crest count already lowered by test.unlocklevelindex, so the result can be
  /// negative; ConfigChanged compares against this adjusted value.
  /// </summary>
  public int GetNeedsCrests(string levelName) {
    int requiresCrests = 0;
    if (progressionRules.ContainsKey(levelName)) {
      Dictionary<string, object> levelRules = (Dictionary<string, object>)progressionRules[levelName];
      if (levelRules.ContainsKey(MasterOfUnlocking.requiresCrestsKey)) {
        requiresCrests = (int)levelRules[MasterOfUnlocking.requiresCrestsKey];
        requiresCrests -= test.unlocklevelindex;
      }
    }
    return requiresCrests;
  }
  /// <summary>
  /// Returns the raw requiresCrests value and also stores it in test.unlocklevelneed; an unknown
  /// level, or one without the key, leaves that field as it was.
  /// </summary>
  public int GetNeedsCrests_unlock(string levelName) {
    int requiresCrests = 0;
    if (progressionRules.ContainsKey(levelName)) {
      Dictionary<string, object> levelRules = (Dictionary<string, object>)progressionRules[levelName];
      if (levelRules.ContainsKey(MasterOfUnlocking.requiresCrestsKey)) {
        requiresCrests = (int)levelRules[MasterOfUnlocking.requiresCrestsKey];
        test.unlocklevelneed = requiresCrests;
      }
    }
    return requiresCrests;
  }

  /// <summary>
  /// Checks only the first of requiresItem, requiresSetting and requiresEquipment that is present,
  /// in that order. Whenever one is present it reports the required value through
  /// requiredItemIdentifier, met or not. No such key means the requirement is met.
  /// </summary>
  public bool ItemRequirementsMet(string levelName, out string requiredItemIdentifier) {
    bool requirementsMet = true;
    requiredItemIdentifier = null;
    if (progressionRules.ContainsKey(levelName)) {
      Dictionary<string, object> levelRules = (Dictionary<string, object>)progressionRules[levelName];
      if (levelRules.ContainsKey(MasterOfUnlocking.requiresItemKey)) {
        string requiredItem = (string)levelRules[MasterOfUnlocking.requiresItemKey];
        requirementsMet = Singleton<InventoryManager>.Instance.GetEquipped(requiredItem);
        requiredItemIdentifier = requiredItem;
      } else if (levelRules.ContainsKey(MasterOfUnlocking.requiresSettingKey)) {
        string requiredSetting = (string)levelRules[MasterOfUnlocking.requiresSettingKey];
        // Only rateMePlease is tested, against the RATE_ME_KEY event; specialOffer or any other
        // setting leaves the requirement met.
        if (requiredSetting.CompareTo(MasterOfUnlocking.rateMeValue) == 0) {
          requirementsMet = Singleton<InventoryManager>.Instance.GetEvent(
            InventoryManager.SpecialEvents.RATE_ME_KEY
            );
        } else if (requiredSetting.CompareTo(MasterOfUnlocking.specialOfferValue) == 0) {
        }
        requiredItemIdentifier = requiredSetting;
      } else if (levelRules.ContainsKey(MasterOfUnlocking.requiresEquipmentKey)) {
        string requiredEquip = (string)levelRules[MasterOfUnlocking.requiresEquipmentKey];
        requiredItemIdentifier = requiredEquip;
        Dictionary<string, bool> ownedItems = Singleton<InventoryManager>.Instance.GetOwnedItems();
        ItemDatabase itemDatabase = Singleton<ItemDatabase>.Instance;
        // The requirement is met once any owned item whose flag is true attaches at the point
        // named by requiredEquip (head, body, weapon or shield); any other name never matches.
        requirementsMet = false;
        foreach (KeyValuePair<string, bool> kvp in ownedItems) {
          if (kvp.Value) {
            ItemDatabase.ItemInfo info = itemDatabase.Get(kvp.Key);
            if (info != null && info.attachInfo != null) {
              switch (info.attachInfo.attachPoint) {
                case ItemDatabase.AttachPoint.Head:
                  if (requiredEquip == "head") {
                    requirementsMet = true;
                  }
                  break;
                case ItemDatabase.AttachPoint.Body:
                  if (requiredEquip == "body") {
                    requirementsMet = true;
                  }
                  break;
                case ItemDatabase.AttachPoint.Weapon:
                  if (requiredEquip == "weapon") {
                    requirementsMet = true;
                  }
                  break;
                case ItemDatabase.AttachPoint.Shield:
                  if (requiredEquip == "shield") {
                    requirementsMet = true;
                  }
                  break;
              }
              // The break statements in the cases only leave the switch, while this one leaves the
              // foreach.
              if (requirementsMet) { break; }
            }
          }
        }
      }
    }
    return requirementsMet;
  }

  #endregion//Public Methods
  //=================================================================================================

  private void ConfigChanged() {
    // Reads the config keys progression.lastFreeLevel and progression.<level>.requiredCrests,
    // passing the current values as fallbacks.
    lastFreeLevel = ConfigManager.Instance.GetValue("progression.lastFreeLevel", lastFreeLevel);
    string[] levelNames = GetAllLevelNames();
    foreach (string levelName in levelNames) {
      int currentNeedsCrests = GetNeedsCrests(levelName);
      int newNeedsCrests = ConfigManager.Instance.GetValue(
        "progression." + levelName + ".requiredCrests",
        currentNeedsCrests);
      // Example: stored 12, test.unlocklevelindex 2 and config 15 give a current value of 10; 15
      // differs and is stored raw, so GetLocked then needs 13. A level without requiresCrests has
      // a current value of 0. A nonzero config value adds the key, which GetLocked then checks in
      // place of underConstruction.
      if (newNeedsCrests != currentNeedsCrests) {
        Dictionary<string, object> levelRules = (Dictionary<string, object>)progressionRules[levelName];
        levelRules[MasterOfUnlocking.requiresCrestsKey] = newNeedsCrests;
      }
    }
  }

  #region Private Methods

  /// <summary>
  /// Rule keys exactly as they must appear in the JSON; the Dictionary lookups here are
  /// case-sensitive.
  /// </summary>
  private static readonly string dependsOnKey = "dependsOn";
  private static readonly string requiresItemKey = "requiresItem";
  private static readonly string requiresEquipmentKey = "requiresEquipment";
  private static readonly string unlockedByDefaultKey = "unlockedByDefault";
  private static readonly string requiresSettingKey = "requiresSetting";
  private static readonly string awardItemKey = "awardItem";
  private static readonly string objectivesKey = "objectives";
  private static readonly string nextLevelKey = "nextLevel";
  private static readonly string requiresARankKey = "requiresARank";
  private static readonly string musicKey = "music";
  private static readonly string lastFreeLevelKey = "lastFreeLevel";
  private static readonly string requiresCrestsKey = "requiresCrests";
  private static readonly string cutsceneKey = "cutscene";
  private static readonly string underConstruction = "underConstruction";

  /// <summary>
  /// The requiresSetting values that ItemRequirementsMet recognises.
  /// </summary>
  private static readonly string rateMeValue = "rateMePlease";
  private static readonly string specialOfferValue = "specialOffer";

  #endregion//Private Methods
  //=================================================================================================
}
