using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the knight's items are: each item of GM's item table, by name or id, with the point it
/// attaches to and its prefab. An item has one ItemInfo, so callers can compare them by reference.
/// </summary>
public class ItemDatabase : Singleton<ItemDatabase>
{
    /// <summary>
    /// Values are the knight's attachment slots (KnightInventory indexes its arrays by them).
    /// </summary>
    public enum AttachPoint
    {
        Head = 0,
        Body = 1,
        Weapon = 2,
        Shield = 3,
        Trail = 4
    }

    public class AttachInfo
    {
        public AttachPoint attachPoint;
        public GameObject prefab;
    }

    public class ItemInfo
    {
        public string name;
        public AttachInfo attachInfo;
    }

    /// <summary>
    /// The words in an item's name that tell its attach point, in AttachPoint order.
    /// </summary>
    private static readonly string[][] attachWords =
    {
        new string[] { "helm", "head" },
        new string[] { "body" },
        new string[] { "weapon", "sword" },
        new string[] { "shield" },
        new string[] { "trail" }
    };

    private static Dictionary<string, string> spriteNames = new Dictionary<string, string>();

    private Dictionary<string, ItemInfo> items = new Dictionary<string, ItemInfo>();

    /// <summary>
    /// Icon sprite of each item in GM's table, by item name; an item's icon carries its name.
    /// </summary>
    public static Dictionary<string, string> nowSpritename
    {
        get
        {
            foreach (string name in GM.intance.ItemsNameID.Keys)
            {
                spriteNames[name] = name;
            }
            return spriteNames;
        }
    }

    /// <summary>
    /// Null for a name that is not in GM's item table. attachInfo is null when the name tells no
    /// attach point.
    /// </summary>
    public ItemInfo Get(string name)
    {
        ItemInfo info;
        if (!items.TryGetValue(name, out info) && GM.intance.ItemsNameID.ContainsKey(name))
        {
            info = new ItemInfo();
            info.name = name;
            for (int i = 0; i < attachWords.Length && info.attachInfo == null; i++)
            {
                foreach (string word in attachWords[i])
                {
                    if (name.Contains(word))
                    {
                        info.attachInfo = new AttachInfo();
                        info.attachInfo.attachPoint = (AttachPoint)i;
                        break;
                    }
                }
            }
            items[name] = info;
        }
        return info;
    }

    public ItemInfo Get(uint id)
    {
        string name = GM.intance.GetItemName(id);
        return name == null ? null : Get(name);
    }

    /// <summary>
    /// Get, with the item's prefab loaded from Resources under its name the first time.
    /// </summary>
    public ItemInfo LoadAndGet(string name)
    {
        ItemInfo info = Get(name);
        if (info != null && info.attachInfo != null && info.attachInfo.prefab == null)
        {
            info.attachInfo.prefab = Resources.Load(name) as GameObject;
        }
        return info;
    }
}
