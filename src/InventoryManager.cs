/*
 * Keeps the player's persistent state in memory as a singleton: a SaveData record holding
 * currencies, owned and equipped items, level grades, objective progress, event flags,
 * achievements, counters and miscellaneous values, plus a LocalSaveData record of device-only
 * settings. Most mutating methods change both the live inventory and a parallel deltaInventory,
 * log currency moves as Transaction entries, and call ScheduleSave, which arms timers that Update
 * checks every frame. When a timer fires, Update writes the encrypted local files after saveDelay
 * or asks the backend to save after networkWriteDelay. Awake loads all three local files. Server
 * data arrives through InitFromUserinfo, FromNetData and UpdateState; UpdateState replays the
 * recorded deltas over a server snapshot and then saves.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using JsonFx.Json;

using com.elvodor.model;

//*******************************************//
// 
//   * 本地数据保存读取。
//   1、和网络匹配的数据。	 eg. 剩余的各种货币。
//   2、非网络数据。 	 eg. 过关状态。
// 
//*******************************************//
public class InventoryManager : Singleton<InventoryManager>
{
	/// <summary>
	/// Each member's numeric value, cast to uint, is the key stored in the counts dictionary, so
	/// reordering or inserting members changes which saved count a member reads.
	/// </summary>
	public enum Count
	{
		Enemies,
		TournamentPlays,
		Bootups,
		ArmoryPurchases,
		IAPPurchases,
		TournamentFinished,
		LevelCompleted
	}

	/// <summary>
	/// Members are cast to uint and used as keys in the events dictionary, so their numeric values
	/// are persisted and must stay stable. NONE is -1, which the (uint) cast turns into
	/// uint.MaxValue. String-keyed events share the same dictionary through hashed keys.
	/// </summary>
	public enum SpecialEvents
	{
		TOOK_ARMOR_HIT,
		SPECIAL_CHECKPOINT_ACH,
		CHECKPOINT_ACH,
		UNLOCK_WORLD3,
		UNLOCK_WORLD4,
		RATE_ME_KEY,
		FACEBOOK_PLUG_KEY,
		GOOGLE_PLUS_PLUG_KEY,
		SPECIAL_OFFER_EXPIRED,
		PUSH_UNLOCK,
		TWITTER_PLUG_KEY,
		UNLOCK_WORLD2,
		SECRET_TENT,
		EMAIL_INTRO,
		EMAIL_NEEDHATS,
		EMAIL_FOUNDHAT,
		PUSH_LAST_CHANCE_UNLOCK,
		PUSH_TOURNAMENT,
		EMAIL_FOUND_HAT_BEFORE_TELLING,
		FOUND_A_HAT,
		EMAIL_QUESTS,
		EMAIL_FOUNDHAT2,
		EMAIL_FOUNDHAT3,
		EMAIL_FOUNDHAT4,
		EMAIL_TOURNAMENT,
		TOURNAMENT_RULES,
		EMAIL_QUESTS_STARTED,
		DID_SOME_QUESTS,
		PERSISTANCE_ACH,

		NONE = -1
	}

	/// <summary>
	/// LocalSaveData writes mappings under these member names and reads them back by casting the
	/// name's index to this enum. The values must therefore stay 0..n-1 in declaration order.
	/// </summary>
	public enum ConfigurableKey
	{
		Left,
		Right,
		Up,
		Down,
		Attack,
		Jump,
		Pause
	}

	/// <summary>
	/// Awake hashes this string with get_liner_hash into uSPECIAL_OFFER_KEY, replacing the initial
	/// value on the next line before any offer lookup runs.
	/// </summary>
	private static readonly string SPECIAL_OFFER_KEY = "-1";
	private static uint uSPECIAL_OFFER_KEY = 0x00010000;

	private static readonly int INVENTORY_FORMAT_VERSION;

	// 本地存储文件名称
	private static readonly string SAVE_DATA_FILE_NAME = "saveData.bin";
	/// <summary>
	/// The three encrypted files: Load reads all of them, Save writes the save-data and
	/// transactions files, and SaveLocalData writes the local settings file.
	/// </summary>
	private static readonly string LOCAL_DATA_FILE_NAME = "localData.bin";
	private static readonly string TRANSACTIONS_FILE_NAME = "transactions.bin";

	// 货币类型
	[System.Serializable]
	public class SaveData
	{
        /// <summary>
        /// -1 means no world. Reset sets it, and ApplyDeltaInventory treats -1 in the delta as "not
        /// changed".
        /// </summary>
        public int lastWorld;
        public uint wallet; //金币
        public uint walletzuanshi; //钻石
        public uint tournamentjifen;
        public uint tournamentcompletlevel;

        public int tournamentLives;
        /// <summary>
        /// Holds 0 or 1; UnlockFullGame only ever moves it from 0 to 1.
        /// </summary>
        public uint unlockedFullGame;
        /// <summary>
        /// Stored signed here but sent as ulong by ToNetData and cast back to long by FromNet.
        /// </summary>
        public long dailyRewardTimeStamp;
        public ulong tournamentHighScore;
        public ulong lastTournamentDay;
        /// <summary>
        /// Incremented by every Save and ForceSave. FromNetData and OnlyUpdateAchievement accept
        /// server data only when its version is larger.
        /// </summary>
        public ulong version;
        /// <summary>
        /// 0 makes ToNetData return an empty record. CheckUser_id compares this against the
        /// logged-in id.
        /// </summary>
        public uint user_id;

        /// <summary>
        /// Keyed by item id. A key being present means the item is owned; its value true means the
        /// item is currently equipped.
        /// </summary>
        public Dictionary<uint, bool> ownedItems = new Dictionary<uint, bool>();
        /// <summary>
        /// Level id mapped to the objectives completed on that level. SetLevelObjectiveComplete
        /// keeps each array free of duplicates.
        /// </summary>
        public Dictionary<uint, ObjectivesManager.ObjectiveType[]> progression = new Dictionary<uint, ObjectivesManager.ObjectiveType[]>();
        /// <summary>
        /// Level id mapped to grade; a missing level reads as LevelGrade.U in GetLevelGrade.
        /// </summary>
        public Dictionary<uint, InventoryManager.LevelGrade> grades = new Dictionary<uint, InventoryManager.LevelGrade>();
        /// <summary>
        /// Keys are either SpecialEvents values cast to uint or get_liner_hash of a string,
        /// including the special offer and social media keys.
        /// </summary>
        public Dictionary<uint, bool> events = new Dictionary<uint, bool>();
        public Dictionary<uint, uint> achievements = new Dictionary<uint, uint>();
        public Dictionary<uint, uint> otherData = new Dictionary<uint, uint>();
        public Dictionary<uint, uint> counts = new Dictionary<uint, uint>();

        // Data 类型初始化
        public void Reset()
        {
            // Clears every dictionary in place, so anything holding a reference to this object
            // sees the emptied collections.
            ownedItems.Clear();
            progression.Clear();
            grades.Clear();
            events.Clear();
            achievements.Clear();
            otherData.Clear();
            counts.Clear();

            // -1 is the "no world" sentinel that ApplyDeltaInventory checks, so a freshly reset
            // delta never overwrites lastWorld.
            lastWorld = -1;
            wallet = 0;
            tournamentLives = 0;
            unlockedFullGame = 0;
            dailyRewardTimeStamp = 0;
            tournamentHighScore = 0;
            lastTournamentDay = 0;
            version = 0;
            user_id = 0;
        }

        // 用于其它玩家时 只使用成就
        public void OnlyUpdateAchievement( KnightmareSaveData data )
        {
            // Applies only a strictly newer record, then adopts its version so the same record
            // applied twice is ignored the second time. Keys present locally but absent from data
            // are kept; matching keys are overwritten.
            if ( version < data.version )
            {
                foreach ( KeyValuePair kvp in data.achievements )
                {
                    achievements[kvp.key] = kvp.value;
                }

                foreach ( KeyArrayPair karp in data.progression )
                {
                    // Rebuilds each level's objective array from the wire's uint list.
                    // Enum.ToObject does not check that a number is a defined member, so unknown
                    // values are kept as they are.
                    ObjectivesManager.ObjectiveType[] objs = new ObjectivesManager.ObjectiveType[karp.values.Count];

                    for ( int i = 0; i < karp.values.Count; ++i )
                    {
                        objs[i] = (ObjectivesManager.ObjectiveType)System.Enum.ToObject(typeof(ObjectivesManager.ObjectiveType), karp.values[i]);
                    }

                    progression[karp.key] = objs;
                }

                version = data.version;
            }
        }
        /// <summary>
        /// With bAchiement false (GetForceData), progression and achievements are left out; grades,
        /// events, otherData and counts are always copied. ownedItems and user_id are never copied,
        /// since FixFromLogin rebuilds items from the login package.
        /// </summary>
        public KnightmareSaveData ToNetData( bool bAchiement)
        {
            KnightmareSaveData sd = new KnightmareSaveData();

            // With no user id the caller receives a default-constructed record with empty lists.
            if ( user_id == 0 )
            {  
                return sd;
            }

            // lastWorld -1 becomes 4294967295 here, and FromNet's (int) cast turns it back into
            // -1.
            sd.lastWorld = (uint)lastWorld;
            sd.wallet = wallet;
            sd.walletzuanshi = walletzuanshi;
            sd.tournamentjifen = tournamentjifen;
            sd.tournamentcompletlevel = tournamentcompletlevel;
            sd.tournamentLives = (uint)tournamentLives;
            sd.unlockedFullGame = unlockedFullGame;
            sd.dailyRewardTimeStamp = (ulong)dailyRewardTimeStamp;
            sd.tournamentHighScore = tournamentHighScore;
            sd.lastTournamentDay = lastTournamentDay;
            sd.version = version;

            if (bAchiement)
            {
                // progression
                foreach (KeyValuePair<uint, ObjectivesManager.ObjectiveType[]> kvp in progression)
                {
                    KeyArrayPair karp = new KeyArrayPair();
                    karp.key = kvp.Key;
                    ObjectivesManager.ObjectiveType[] objs = kvp.Value;
                    for (int i = 0; i < objs.Length; ++i)
                    {
                        karp.values.Add((uint)objs[i]);
                    }
                    sd.progression.Add(karp);
                }
            }

            //grades
            foreach (KeyValuePair<uint, InventoryManager.LevelGrade> kvp in grades)
            {
                KeyValuePair kvp2 = new KeyValuePair();
                kvp2.key = kvp.Key;
                kvp2.value = (uint)kvp.Value;
                sd.grades.Add(kvp2);
            }

            foreach (KeyValuePair<uint, bool> kvp in events)
            {
                KeyValuePair kvp2 = new KeyValuePair();
                kvp2.key = kvp.Key;
                // Booleans travel as 1 or 0; FromNet reads only the value 1 as true.
                kvp2.value = (kvp.Value == true) ? (uint)1 : (uint)0;
                sd.events.Add(kvp2);
            }

            if (bAchiement)
            {
                foreach (KeyValuePair<uint, uint> kvp in achievements)
                {
                    KeyValuePair kvp2 = new KeyValuePair();
                    kvp2.key = kvp.Key;
                    kvp2.value = kvp.Value;
                    sd.achievements.Add(kvp2);
                }
            }

            foreach (KeyValuePair<uint, uint> kvp in otherData)
            {
                KeyValuePair kvp2 = new KeyValuePair();
                kvp2.key = kvp.Key;
                kvp2.value = kvp.Value;
                sd.otherData.Add(kvp2);
            }

            foreach (KeyValuePair<uint, uint> kvp in counts)
            {
                KeyValuePair kvp2 = new KeyValuePair();
                kvp2.key = kvp.Key;
                kvp2.value = kvp.Value;
                sd.counts.Add(kvp2);
            }

            return sd;
        }

        // 如果服务器的id和本地保存的一致， 则可每个项目修改
        // 不一致则重置掉。
        public bool CheckUser_id(uint u_id)
        {
            // With the same id the local data is kept for merging. With a different id the record
            // is wiped and the new id adopted, so data from one account never merges into another.
            if ( user_id == u_id )
            {
                return true;
            } 
             
            Reset();
            user_id = u_id;
            return false;
        }
        // 登陆时 只需要刷新3个参数就可以
        public void FixFromLogin(UserInfo ui)
        {
            // The login package overrides the diamond and arena-score balances outright.
            walletzuanshi = (uint)ui.crystal;
            tournamentjifen = (uint)ui.arena_score;

            // ownedItems is rebuilt from scratch: each listed item becomes owned and unequipped,
            // then each equipped item is set true. An equipped item missing from the item list
            // still becomes owned and equipped.
            ownedItems.Clear();
            int item_count = ui.user_item_list.Count;
            for (int i = 0; i < item_count; ++i)
            {
                Item it = ui.user_item_list[i];
                ownedItems[it.item_id] = false;
            }
            for (int i = 0; i < ui.user_equip.Count; ++i)
            {
                Item it = ui.user_equip[i];
                ownedItems[it.item_id] = true;
            }
        }
        // 从服务器获取数据时使用
        public void FromNet(KnightmareSaveData data)
        {
            // Copies scalar fields except wallet, walletzuanshi, tournamentjifen, version and
            // user_id, which keep their local values or come from FixFromLogin. Dictionaries are
            // merged key by key, so local entries absent from the server record survive.
            lastWorld = (int)data.lastWorld;
            tournamentcompletlevel = data.tournamentcompletlevel;
            tournamentLives = (int)data.tournamentLives;
            unlockedFullGame = data.unlockedFullGame;
            dailyRewardTimeStamp = (long)data.dailyRewardTimeStamp;
            tournamentHighScore = data.tournamentHighScore;
            lastTournamentDay = data.lastTournamentDay;

            foreach (KeyArrayPair kvp in data.progression)
            {
                ObjectivesManager.ObjectiveType[] objs = new ObjectivesManager.ObjectiveType[kvp.values.Count];
                for (int i = 0; i < kvp.values.Count; ++i)
                {
                    objs[i] = (ObjectivesManager.ObjectiveType)System.Enum.ToObject(typeof(ObjectivesManager.ObjectiveType), kvp.values[i]);
                }

                progression[kvp.key] = objs;
            }
            foreach (KeyValuePair kvp in data.grades)
            {
                grades[kvp.key] = (InventoryManager.LevelGrade)kvp.value;
            }
            foreach (KeyValuePair kvp in data.events)
            {
                events[kvp.key] = (kvp.value == 1) ? true : false;
            }
            foreach (KeyValuePair kvp in data.achievements)
            {
                achievements[kvp.key] = kvp.value;
            }
            foreach (KeyValuePair kvp in data.otherData)
            {
                otherData[kvp.key] = kvp.value;
            }
            foreach (KeyValuePair kvp in data.counts)
            {
                counts[kvp.key] = kvp.value;
            }
        }

        /// <summary>
        /// Looks the id up by name and writes the flag. This adds the item as owned if it was
        /// missing. It does not touch deltaInventory and does not schedule a save.
        /// </summary>
        public void OwendItem(string item_name, bool equip)
        {
            uint item_id = GM.intance.GetItemID(item_name);
            ownedItems[item_id] = equip;
        }
        
        /// <summary>
        /// Writes one field per level, named "&lt;name&gt;@&lt;levelId&gt;", whose value is the
        /// objective names joined by commas. For example, level 7 with two objectives becomes field
        /// "progression@7" holding "first,second". Deserialize splits on '@' and ',' to reverse
        /// this.
        /// </summary>
        protected void WriteObjectives(Dictionary<uint, ObjectivesManager.ObjectiveType[]> dict, string name, BinaryBufferWriter writer)
        {
            foreach (KeyValuePair<uint, ObjectivesManager.ObjectiveType[]> kvp in dict)
            {
                ObjectivesManager.ObjectiveType[] objs = kvp.Value;
                System.Text.StringBuilder buffer = new System.Text.StringBuilder();

                for (int i = 0; i < objs.Length; ++i)
                {
                    if (i != 0)
                    {
                        buffer.Append(",");
                    }

                    buffer.Append(objs[i].ToString());
                }

                writer.AddField(name + "@" + kvp.Key, buffer.ToString());
            }
        }

        /// <summary>
        /// Fixed scalars are written under their own names. Each dictionary entry becomes a
        /// separate field "&lt;dictionary&gt;@&lt;key&gt;", which Deserialize recognises by the
        /// '@'.
        /// </summary>
        public byte[] Serialize()
        {
            BinaryBufferWriter writer = new EncryptedBinaryBufferWriter();

            writer.AddField("lastWorld", lastWorld);
            writer.AddField("wallet", wallet);
            writer.AddField("walletzuanshi", walletzuanshi);
            writer.AddField("tournamentjifen", tournamentjifen);
            writer.AddField("tournamentcompletlevel", tournamentcompletlevel);
            writer.AddField("tournamentLives", tournamentLives);
            writer.AddField("unlockedFullGame", unlockedFullGame);
            writer.AddField("dailyRewardTimeStamp", dailyRewardTimeStamp);
            writer.AddField("tournamentHighScore", tournamentHighScore);
            writer.AddField("lastTournamentDay", lastTournamentDay);
            writer.AddField("version", version);
            writer.AddField("user_id", user_id);

            foreach (KeyValuePair<uint, bool> kvp in ownedItems)
            {
                writer.AddField("ownedItems@" + kvp.Key, kvp.Value);
            }

            WriteObjectives(progression, "progression", writer);

            foreach ( KeyValuePair<uint, InventoryManager.LevelGrade> kvp in grades )
            {
                writer.AddField( "grades@" + kvp.Key, (int)kvp.Value );
            }

            foreach ( KeyValuePair<uint, bool> kvp in events)
            {
                writer.AddField("events@" + kvp.Key, kvp.Value);
            }

            foreach (KeyValuePair<uint, uint> kvp in achievements)
            {
                writer.AddField("achievements@" + kvp.Key, kvp.Value);
            }

            foreach (KeyValuePair<uint, uint> kvp in otherData)
            {
                writer.AddField("otherData@" + kvp.Key, kvp.Value);
            }

            foreach ( KeyValuePair<uint, uint> kvp in counts )
            {
                writer.AddField( "counts@" + kvp.Key, kvp.Value );
            }

            return writer.Serialize();
        }

        /// <summary>
        /// Existing state is not cleared first. Every scalar read passes the current value as its
        /// default, so a missing field keeps the prior value, and dictionary entries are merged
        /// over what is already present.
        /// </summary>
        public void Deserialize(byte[] data)
        {

            BinaryBufferReader reader = new EncryptedBinaryBufferReader( data );
            lastWorld = reader.GetInt("lastWorld", lastWorld);
            wallet = reader.GetUInt("wallet", wallet);
            walletzuanshi = reader.GetUInt("walletzuanshi", walletzuanshi);
            tournamentjifen = reader.GetUInt("tournamentjifen", tournamentjifen);
            tournamentcompletlevel = reader.GetUInt("tournamentcompletlevel", tournamentcompletlevel);
            tournamentLives = reader.GetInt("tournamentLives", tournamentLives);
            unlockedFullGame =  reader.GetUInt("unlockedFullGame", unlockedFullGame);
            dailyRewardTimeStamp = reader.GetLong("dailyRewardTimeStamp", dailyRewardTimeStamp);
            tournamentHighScore = reader.GetULong("tournamentHighScore", tournamentHighScore);
            lastTournamentDay = reader.GetULong("lastTournamentDay", lastTournamentDay);
            version = reader.GetULong("version", version);
            user_id = reader.GetUInt("user_id", user_id);

            char[] delimeter1 = new char[1] { '@' };
            char[] delimeter2 = new char[1] { ',' };
            string[] fieldNames = reader.GetFieldNames();
            for (int i = 0, n = fieldNames.Length; i < n; ++i)
            {
                // Fields without '@' are the scalars already read above.
                if (fieldNames[i].IndexOf(delimeter1[0]) == -1)
                {
                    continue;
                }

                string[] parts = fieldNames[i].Split(delimeter1);
                if (parts.Length != 2)
                {
                    continue;
                }

                uint tmp = uint.MaxValue;
                // A key part that is not a uint stops deserialization at that point, so fields
                // listed after it are not loaded.
                if (!uint.TryParse(parts[1], out tmp))
                {
                    return;
                }

                if (parts[0] == "ownedItems")
                {
                    ownedItems[tmp] = reader.GetBool(fieldNames[i]);
                }
                else if (parts[0] == "progression")
                {

                    // Splits the comma-joined names written by WriteObjectives and parses each one
                    // back into an ObjectiveType by name.
                    string serializedObjectives = reader.GetString(fieldNames[i], string.Empty);
                    string[] objsStrings = serializedObjectives.Split(delimeter2);
                    ObjectivesManager.ObjectiveType[] objs = new ObjectivesManager.ObjectiveType[objsStrings.Length];
                    for (int j = 0; j < objsStrings.Length; ++j)
                    {
                        objs[j] = (ObjectivesManager.ObjectiveType)System.Enum.Parse(typeof(ObjectivesManager.ObjectiveType), objsStrings[j]);
                    }

                    progression[tmp] = objs;
                }
                else if (parts[0] == "grades")
                {
                    // Grades are stored as int by Serialize and cast back to LevelGrade here.
                    // Field prefixes that match no branch are ignored.
                    grades[tmp] = (LevelGrade)reader.GetInt(fieldNames[i]);
                }
                else if (parts[0] == "events")
                {
                    events[tmp] = reader.GetBool(fieldNames[i]);
                }
                else if (parts[0] == "achievements")
                {
                    achievements[tmp] = reader.GetUInt(fieldNames[i]);
                }
                else if (parts[0] == "otherData")
                {
                    otherData[tmp] = reader.GetUInt(fieldNames[i]);
                }
                else if (parts[0] == "counts")
                {
                    counts[tmp] = reader.GetUInt(fieldNames[i]);
                }
            }
        }
    };

    // 关卡等级表示
	public enum LevelGrade { S, A, B, C, U };
    // 有默认初始化， 确保加载后也会有初始化参数
	private SaveData inventory = new SaveData();

    
    // 纠正玩家的穿着状态
	public void ValidateEquipment()
	{
		// Marks the six default items as owned and unequipped first, so they always exist and
		// cannot win a slot in the scan below. The checks at the end then re-equip a default only
		// for slots left empty.
		inventory.OwendItem("helm_feathered", false);
		inventory.OwendItem("default_head", false);
		inventory.OwendItem("default_body", false);
		inventory.OwendItem("default_shield", false);
		inventory.OwendItem("default_sword", false);
		inventory.OwendItem("trail_blue", false);
		
		Dictionary<string, string> equipped = new Dictionary<string, string>();
		Dictionary<string, bool> owned = GetOwnedItems();
		// Sorts each equipped item into a slot by substring, testing in this order: helm, body,
		// weapon or sword, shi, trail. A name matching several substrings goes to the first match.
		// Which item counts as "first" in a slot depends on dictionary enumeration order.
		foreach ( KeyValuePair<string, bool> kvp in owned )
		{
			if ( kvp.Value == true )
			{
				if (kvp.Key.Contains("helm"))
				{
					CheckEquip(ref equipped, "helm", "helm_feathered", kvp.Key);
				}
				else if (kvp.Key.Contains("body"))
				{
					CheckEquip(ref equipped, "body", "default_body", kvp.Key);
				}
				else if ( kvp.Key.Contains( "weapon" ) || kvp.Key.Contains( "sword" ) )
				{
					CheckEquip(ref equipped, "weapon", "default_sword", kvp.Key);
				}
				else if (kvp.Key.Contains("shi"))
				{
					CheckEquip(ref equipped, "shi", "default_shield", kvp.Key);
				}
				else if (kvp.Key.Contains("trail"))
				{
					// Keeps the first equipped trail seen; every later one is unequipped through
					// SetEquipped, which also records the delta and schedules a save.
					if (equipped.ContainsKey("trail"))
					{
						SetEquipped(kvp.Key, false);
					}
					else
					{
						equipped["trail"] = kvp.Key;
					}
				}
			}
		}
		
		// Slots with nothing equipped get their default item equipped. These calls go through
		// OwendItem, so they are not recorded in deltaInventory.
		if (equipped.ContainsKey("helm") == false)
		{
			inventory.OwendItem("helm_feathered", true);
		}
		
		if (equipped.ContainsKey("body") == false)
		{
			inventory.OwendItem("default_body", true);
		}
		
		if (equipped.ContainsKey("weapon") == false)
		{
			inventory.OwendItem("default_sword", true);
		}
		
		if (equipped.ContainsKey("trail") == false)
		{
			inventory.OwendItem("trail_blue", true);
		}
		
		if (equipped.ContainsKey("shi") == false)
		{
			inventory.OwendItem("default_shield", true);
		}
	}
	
	/// <summary>
	/// Resolves a slot conflict. If the slot is free, req_eq takes it. If the slot holds the
	/// default, the default is unequipped and replaced by req_eq. Otherwise the slot keeps its
	/// current holder and req_eq is unequipped.
	/// </summary>
	private void CheckEquip(ref Dictionary<string, string> eq, string key, string def_eq, string req_eq)
	{
		if (eq.ContainsKey(key))
		{
			if (eq[key] == def_eq)
			{
				SetEquipped(def_eq, false);
				eq[key] = req_eq;
			}
			else
			{
				SetEquipped(req_eq, false);
			}
		}
		else
		{
			eq[key] = req_eq;
		}
	}

    // 本地数据保存
	[System.Serializable]
	public class LocalSaveData
	{
		/// <summary>
		/// These defaults stay in effect when the local file lacks the field, because Deserialize
		/// passes the current values as defaults.
		/// </summary>
		public bool soundOn = true;
		public bool checkpointsOn = true;
		public bool musicOn = true;
        public long offerTimeStart;
        public int offerTimeDuration;
        public int version;
        public double sampledQualityMean;
        public double sampledQualityDeviation;


		public Dictionary<InventoryManager.ConfigurableKey, string> controllerMappings
			= new Dictionary<InventoryManager.ConfigurableKey, string>();

		public LocalSaveData()
		{
		}

		public byte[] Serialize()
		{
			BinaryBufferWriter writer = new EncryptedBinaryBufferWriter();

			writer.AddField("soundOn", soundOn);
			writer.AddField("offerTimeStart", offerTimeStart);
			writer.AddField( "offerTimeDuration", offerTimeDuration );
			writer.AddField("version", version);
			writer.AddField("checkpointsOn", checkpointsOn);
			writer.AddField("musicOn", musicOn);
			writer.AddField("sampledQualityMean", sampledQualityMean);
			writer.AddField("sampledQualityDeviation", sampledQualityDeviation);

			// Enum.GetNames returns names in order of value, so casting the index i gives the
			// matching key. Keys without a mapping are not written at all.
			string[] keyNames = System.Enum.GetNames(typeof(InventoryManager.ConfigurableKey));
			for (int i = 0, n = keyNames.Length; i < n; ++i)
			{
				InventoryManager.ConfigurableKey key = (ConfigurableKey)i;
				if (!controllerMappings.ContainsKey(key))
				{
					continue;
				}

				writer.AddField(keyNames[i], controllerMappings[key]);
			}

			return writer.Serialize();
		}

		public void Deserialize(byte[] buffer)
		{
			BinaryBufferReader reader = new EncryptedBinaryBufferReader(buffer);

			soundOn = reader.GetBool("soundOn", soundOn);
			offerTimeStart = reader.GetLong("offerTimeStart", offerTimeStart);
			offerTimeDuration = reader.GetInt("offerTimeDuration", offerTimeDuration);
			version = reader.GetInt("version", version);
			checkpointsOn = reader.GetBool("checkpointsOn", checkpointsOn);
			musicOn = reader.GetBool("musicOn", musicOn);
			sampledQualityMean = reader.GetDouble("sampledQualityMean", sampledQualityMean);
			sampledQualityDeviation = reader.GetDouble("sampledQualityDeviation", sampledQualityDeviation);

			string configurableValue;
			string[] keyNames = System.Enum.GetNames(typeof(InventoryManager.ConfigurableKey));
			for (int i = 0, n = keyNames.Length; i < n; ++i)
			{
				// A null result means the key was never stored, and any mapping already in memory
				// for it is kept.
				configurableValue = reader.GetString(keyNames[i]);
				if (configurableValue == null)
				{
					continue;
				}

				InventoryManager.ConfigurableKey key = (ConfigurableKey)i;
				controllerMappings[key] = configurableValue;
			}
		}
	}

	/// <summary>
	/// One logged change. field names what was bought (empty for a pure currency change), change is
	/// its quantity, currency names the balance, and amount is the signed change to that balance.
	/// CollapseTransactions merges runs of entries whose field is empty.
	/// </summary>
	[System.Serializable]
	public class Transaction
	{
		public string field;
		public long change;
		public string currency;
		public long amount;

		public Transaction()
		{
		}

		public Transaction(string field, long change, string currency, long amount)
		{
			this.field = field;
			this.change = change;
			this.currency = currency;
			this.amount = amount;
		}

		/// <summary>
		/// Parses the '@'-joined form produced by ToString by position: field, change, currency,
		/// amount. No part may contain '@', or the four positions shift.
		/// </summary>
		public Transaction(string transaction)
		{
			char[] delimeter = new char[1] { '@' };
			string[] parts = transaction.Split(delimeter);
			field = parts[0];
			change = long.Parse(parts[1]);
			currency = parts[2];
			amount = long.Parse(parts[3]);
		}

		/// <summary>
		/// Declared with new, so it hides object.ToString. Only calls made through a
		/// Transaction-typed reference, such as the one in Save, produce this format. For example,
		/// ("tournamentLives", 3, "wallet", -200) becomes "tournamentLives@3@wallet@-200".
		/// </summary>
		public new string ToString()
		{
			return field + "@" + change + "@" + currency + "@" + amount;
		}
	}
	
	/// <summary>
	/// Gates only the timed Save in Update. A pending save stays armed while saves are disallowed
	/// and runs once they are allowed again. Direct Save calls, network writes and local settings
	/// saves are not affected.
	/// </summary>
	public bool AllowSaves
	{
		set
		{
			savesAreAllowed = value;
		}
	}

    // 有默认初始化， 确保加载后也会有初始化参数
	private LocalSaveData localSettings = new LocalSaveData();

	/// <summary>
	/// Set by StartDeltaInventory and cleared by ApplyDeltaInventory; while set, a second start
	/// does not wipe the delta.
	/// </summary>
	private bool deltaRecordInProgress;
	/// <summary>
	/// Currency and purchase log accumulated since the last clear. Save writes it to the
	/// transactions file and SerializeTransactions collapses it for upload.
	/// </summary>
	private List<Transaction> transactions = new List<Transaction>();
	/// <summary>
	/// Mirrors each local change made since it was last reset, so UpdateState can replay those
	/// changes over a server snapshot.
	/// </summary>
	private SaveData deltaInventory = new SaveData();

    /// <summary>
    /// Values of -1 mean no save is pending; otherwise the field holds a Time.realtimeSinceStartup
    /// deadline checked by Update.
    /// </summary>
    float nextSaveTime = -1.0f;
	/// <summary>
	/// Delay in seconds used for both the save-data file and the local settings file.
	/// </summary>
	float saveDelay = 1.0f;

	// 安装数据存储指定时间更新
	float networkWriteDelay = 30.0f;
    /// <summary>
    /// Deadline for the next backend save, armed by ScheduleSave; UpdateConfig can change
    /// networkWriteDelay for timers armed later.
    /// </summary>
    float nextNetworkWrite = -1.0f;

    float nextLocalSaveTime = -1.0f;

	bool savesAreAllowed = true;
	/// <summary>
	/// Clears only objective progression, without recording a delta or scheduling a save.
	/// </summary>
	public void Reset()
	{
		Logger.Log("Inventory Progression Cleared");
		
		inventory.progression.Clear();
	
	}
	
	/// <summary>
	/// Returns the new total; the first call for a key returns 1. The delta's count holds the
	/// number of increments since the delta was last reset. No save is scheduled here.
	/// </summary>
	public int IncrementCount(Count count)
	{
		uint key = (uint)count;
		uint value = 0;
		if (inventory.counts.ContainsKey(key) == false)
		{
			inventory.counts[key] = 1;
			value = 1;
		}
		else
		{
			value = inventory.counts[key] + 1;
			inventory.counts[key] = value;
		}
		
		deltaInventory.counts[key] = deltaInventory.counts.ContainsKey(key) ? deltaInventory.counts[key] + 1: 1;
		
		return (int)value;
	}


	/// <summary>
	/// Acts only on the first unlock. The transaction has an empty field, so CollapseTransactions
	/// treats it as a currency entry with currency "unlockedFullGame".
	/// </summary>
	public void UnlockFullGame()
	{
		if (inventory.unlockedFullGame == 0)
		{
			inventory.unlockedFullGame = 1;
			deltaInventory.unlockedFullGame = 1;

			Transaction t = new Transaction(string.Empty, 0, "unlockedFullGame", 1);
			transactions.Add(t);

			ScheduleSave();
		}
	}
	
	/// <summary>
	/// Checks the balance before subtracting, so the uint wallet in inventory cannot wrap. For
	/// example, 3 lives for 200 logs "tournamentLives@3@wallet@-200".
	/// </summary>
	public bool BuyTournamentLives(int lives, uint cost)
	{
		bool success = false;

		if (inventory.wallet >= cost)
		{
			{
				inventory.tournamentLives += lives;
				inventory.wallet -= cost;
				
				deltaInventory.tournamentLives += lives;
				deltaInventory.wallet -= cost;

				Transaction t = new Transaction("tournamentLives", lives, "wallet", -(long)cost);
				transactions.Add(t);
				
				success = true;
				
				ScheduleSave();
			}
		}
		
		return success;
	}
	
	/// <summary>
	/// Succeeds only if enough lives remain. A count of 0 always succeeds and still schedules a
	/// save.
	/// </summary>
	public bool SpendTournamentLives(int count)
	{
		bool success = false;
		if (inventory.tournamentLives >= count)
		{
			inventory.tournamentLives -= count;
			deltaInventory.tournamentLives -= count;
			Transaction t = new Transaction(string.Empty, 0, "tournamentLives", -count);
			transactions.Add(t);
			ScheduleSave();

			success = true;
		}
		
		return success;
	}

	/// <summary>
	/// Assigns the value rather than adding it; the transaction's amount carries that new value.
	/// </summary>
	public void AddtournamentLevel(uint amount)
	{
		{
			inventory.tournamentcompletlevel = amount;
			deltaInventory.tournamentcompletlevel = amount;
			Transaction t = new Transaction(string.Empty, 0, "tournamentcompletlevel", amount);
			transactions.Add(t);
			
			ScheduleSave();
		}
	}

	/// <summary>
	/// Callers must pass a non-negative amount: the uint cast turns -1 into 4294967295.
	/// </summary>
	public void Addcoin(int coinid, int amount, string type)
	{
		Addcoin (coinid, ((uint)amount), type);
	}
	/// <summary>
	/// coinid 1 credits diamonds, 2 credits arena points, 3 credits gold and reports to the Android
	/// activity, and 4 credits gold in units of 10000. A zero amount or any other coinid changes
	/// nothing. buyinfo is "type,label,amount,newBalance", built after the balance is updated.
	/// </summary>
	public void Addcoin(int coinid, uint amount, string type)
	{
		if (amount > 0)
		{
			string buyinfo = ",,,";
			if (coinid == 1)
			{
				inventory.walletzuanshi += (uint)amount;
				deltaInventory.walletzuanshi += (uint)amount;
				Transaction t = new Transaction(string.Empty, 0, "walletzuanshi", amount);
				transactions.Add(t);

				ScheduleSave();
				buyinfo = type + ",钻石," + amount.ToString() + ',' + GetWalletZuan().ToString();

				Debug.Log("now diamand's string is : " + buyinfo);
			}
			else if (coinid == 2)
			{
				inventory.tournamentjifen += (uint)amount;
				deltaInventory.tournamentjifen += (uint)amount;
				Transaction t = new Transaction(string.Empty, 0, "tournamentjifen", amount);
				transactions.Add(t);
				
				ScheduleSave();
				buyinfo = type + ",积分," + amount.ToString() + ',' + GetWalletJifen().ToString();

				Debug.Log("now credit's string is : " + buyinfo);
			}
			else if (coinid == 3)
			{
				inventory.wallet += (uint)amount;
				deltaInventory.wallet += (uint)amount;
				Transaction t = new Transaction(string.Empty, 0, "wallet", amount);
				transactions.Add(t);
				
				ScheduleSave();
				buyinfo = type + ",金币," + amount.ToString() + ',' + GetWallet().ToString();

				Debug.Log("now gold's string is : " + buyinfo);

        // Only gold credits (coinid 3) call the Java method GetCurrency on the current Unity
        // player activity, passing buyinfo.
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
        {
          androidJavaObject.Call("GetCurrency", buyinfo);
        }
      }
			else if (coinid == 4) //从钻石购买1万金币
			{
				// For example, amount 2 adds 20000 gold, and buyinfo reports 20000 as the credited
				// amount.
				inventory.wallet += amount * 10000;
				deltaInventory.wallet += amount * 10000;
				Transaction t = new Transaction(string.Empty, 0, "wallet", amount);
				transactions.Add(t);
				
				ScheduleSave();

				buyinfo = type + ",金币," + (amount*10000).ToString() + ',' + GetWallet().ToString();
				
				Debug.Log("now gold's string is : " + buyinfo);
			}
		}
	}	

	public bool Buycontinue(int coinID, int cost)
	{
		return Buycontinue (coinID, ((uint)cost));
	}
	/// <summary>
	/// While the tutorial is on, the cost is forced to 0, so every branch succeeds. coinID 1 spends
	/// diamonds, 2 spends arena points, and any other value spends gold. It returns false with no
	/// changes when the balance is too low.
	/// </summary>
	public bool Buycontinue(int coinID, uint cost)
	{
		if ( TutorialGameObject.Instance.m_IsTutorialOn)
		{
			cost = 0;
		}
		bool success = false;
		if (coinID == 1)
		{
			Debug.Log("cost:    " + cost);
			Debug.Log("inventory.walletzuanshi:    " + inventory.walletzuanshi);
			if (inventory.walletzuanshi >= cost)
			{	
				Debug.Log("dsfsfsfsfsfsfsfsfsfsfsfsfsfsfsfsfsfsfsfsfsfsfsfsfsfsfsfsfsfsfsfsf---->" + cost);
				inventory.walletzuanshi -= cost;
				deltaInventory.walletzuanshi -= cost;
				Transaction t = new Transaction(string.Empty, 0, "walletzuanshi", -(long)cost);
				transactions.Add(t);
				
				ScheduleSave();
				
				success = true;
			}
		}
		else if (coinID == 2)
		{
			if (inventory.tournamentjifen >= cost)
			{
				inventory.tournamentjifen -= cost;
				deltaInventory.tournamentjifen -= cost;
				
				Transaction t = new Transaction(string.Empty, 0, "tournamentjifen", -(long)cost);
				transactions.Add(t);
				
				ScheduleSave();
				
				success = true;
			}
		}
		else if (inventory.wallet >= cost)
		{
			inventory.wallet -= cost;
			deltaInventory.wallet -= cost;
			
			Transaction t = new Transaction(string.Empty, 0, "wallet", -(long)cost);
			transactions.Add(t);
			
			ScheduleSave();
			
			success = true;
		}

		return success;
	}

	/// <summary>
	/// The currency is chosen by UIStoremanager_sc.icoinname: "icon_coins" uses gold, "zuanshi"
	/// uses diamonds, and anything else uses arena points. These paths run only when the
	/// achievement status "&lt;itemName&gt;id" is 0. An item already owned or an insufficient
	/// balance yields false. A new purchase is owned but unequipped.
	/// </summary>
	public bool BuyItem(string itemName, uint cost)
	{
		bool success = false;
		uint itemId = GM.intance.GetItemID(itemName);

		if (UIStoremanager_sc.icoinname == "icon_coins" && Singleton<InventoryManager>.Instance.GetAchievementStatus(itemName + "id") == 0)
		{
			if (inventory.ownedItems.ContainsKey(itemId) == false && inventory.wallet >= cost)
			{
				inventory.ownedItems[itemId] = false;
				inventory.wallet -= cost;
				
				deltaInventory.ownedItems[itemId] = false;
				deltaInventory.wallet -= cost;
				
				Transaction t = new Transaction("ownedItems." + itemName, 1, "wallet", -(long)cost);
				transactions.Add(t);
				
				ScheduleSave();
				
				success = true;
			}
		}
		else if (UIStoremanager_sc.icoinname == "zuanshi" && Singleton<InventoryManager>.Instance.GetAchievementStatus(itemName + "id") == 0)
		{
			if (inventory.ownedItems.ContainsKey(itemId) == false && inventory.walletzuanshi >= cost)
			{
				inventory.ownedItems[itemId] = false;
				inventory.walletzuanshi -= cost;
				
				deltaInventory.ownedItems[itemId] = false;
				deltaInventory.walletzuanshi -= cost;
				
				Transaction t = new Transaction("ownedItems." + itemName, 1, "walletzuanshi", -(long)cost);
				transactions.Add(t);
				
				ScheduleSave();
				
				success = true;
			}
		}
		else if (Singleton<InventoryManager>.Instance.GetAchievementStatus(itemName + "id") == 0)
		{
			if (inventory.ownedItems.ContainsKey(itemId) == false && inventory.tournamentjifen >= cost)
			{
				inventory.ownedItems[itemId] = false;
				inventory.tournamentjifen -= cost;
				
				deltaInventory.ownedItems[itemId] = false;
				deltaInventory.tournamentjifen -= cost;
				
				Transaction t = new Transaction("ownedItems." + itemName, 1, "tournamentjifen", -(long)cost);
				transactions.Add(t);
				
				ScheduleSave();
				
				success = true;
			}
		}
		// A status of exactly 1 grants the item without deducting any balance. It also sets an
		// already-owned item back to unequipped and returns true. Any status other than 0 or 1
		// makes the purchase fail.
		if (Singleton<InventoryManager>.Instance.GetAchievementStatus(itemName + "id") == 1)
		{
			inventory.ownedItems[itemId] = false;
			inventory.tournamentjifen -= 0;
			
			deltaInventory.ownedItems[itemId] = false;
			deltaInventory.tournamentjifen -= 0;
			
			Transaction t = new Transaction("ownedItems." + itemName, 1, "tournamentjifen", -(long)cost);
			transactions.Add(t);
			
			ScheduleSave();
			
			success = true;
		}

		return success;
	}

    // GetOwnedItems， Equipped这些放在饰品店里面的状态管理方式。


	/// <summary>
	/// 剔除所有的穿着
	/// </summary>
	public void UnequipEverything()
	{
		// Copies the keys first, because assigning through the indexer while enumerating the
		// dictionary itself invalidates the enumerator. Changes made here are not recorded in the
		// delta and schedule no save.
		uint[] keys = new uint[inventory.ownedItems.Keys.Count];
		inventory.ownedItems.Keys.CopyTo(keys, 0);
		for (int i = 0; i < keys.Length; ++i)
		{
			if (inventory.ownedItems[keys[i]])
			{
				inventory.ownedItems[keys[i]] = false;
			}
		}
	}

	/// <summary>
	/// Unequips only the first equipped item sharing attach's attach point, then returns.
	/// attach.attachInfo must be non-null, since it is dereferenced for every equipped item that
	/// has attach info.
	/// </summary>
	public void UnequipAttachPoint(ItemDatabase.ItemInfo attach)
	{
		uint[] keys = new uint[inventory.ownedItems.Keys.Count];
		inventory.ownedItems.Keys.CopyTo(keys, 0);
		for (int i = 0; i < keys.Length; ++i)
		{
			if (inventory.ownedItems[keys[i]] && ItemDatabase.Instance.Get(keys[i]).attachInfo != null && ItemDatabase.Instance.Get(keys[i]).attachInfo.attachPoint == attach.attachInfo.attachPoint)
			{
				inventory.ownedItems[keys[i]] = false;
				return;
			}
		}
	}

	// 返回可以控制的ConfigurableKey类型的字符串
	public string GetControllerMapping(ConfigurableKey key)
	{
		// Returns null when the key has no mapping.
		string value = null;
		localSettings.controllerMappings.TryGetValue(key, out value);
		return value;
	}

/// <summary>
/// 获取销售的物品
/// </summary>
/// <returns></returns>
	public Dictionary<string, bool> GetOwnedItems()
	{
		// Builds a name-keyed copy. Ids with no known name are skipped, and if two ids map to the
		// same name, the later one in enumeration order wins.
		Dictionary<string, bool> ownedItems = new Dictionary<string, bool>();
		foreach (KeyValuePair<uint, bool> kvp in inventory.ownedItems)
		{
			string itemName = GM.intance.GetItemName(kvp.Key);
			if (itemName == null)
			{
				continue;
			}

			ownedItems[itemName] = kvp.Value;
		}

		return ownedItems;
	}

	public bool GetOwned(uint item_id)
	{
		return inventory.ownedItems.ContainsKey(item_id);
	}
	public bool GetOwned(string itemName)
	{
		uint itemId = GM.intance.GetItemID(itemName);
		
		return GetOwned(itemId);
	}

	public bool GetEquipped(uint item_id)
	{
		// Returns true only for an item that is both owned and flagged as equipped.
		return inventory.ownedItems.ContainsKey(item_id) && inventory.ownedItems[item_id];
	}
	
	public bool GetEquipped(string itemName)
	{
		uint itemId = GM.intance.GetItemID(itemName);
		return GetEquipped(itemId);
	}


	public void SetEquipped(string itemName, bool equipped)
	{
		uint itemId = GM.intance.GetItemID(itemName);
		// Changes only items already owned; it never grants an item. Both inventory and delta are
		// updated.
		if (inventory.ownedItems.ContainsKey(itemId))
		{
			inventory.ownedItems[itemId] = equipped;

			deltaInventory.ownedItems[itemId] = equipped;

			ScheduleSave();
		}
		else
		{
			// 玩家可能有新版本的物品，此时会找不到。
			foreach (KeyValuePair<uint, bool> kvp in inventory.ownedItems)
			{
				if (GM.intance.GetItemName(kvp.Key) == itemName)
				{
					itemId = kvp.Key;
					
					inventory.ownedItems[itemId] = equipped;

					deltaInventory.ownedItems[itemId] = equipped;

					ScheduleSave();

					break;
				}
			}
		}
	}

	// 取回最后一次游戏时的World指向
	public int GetLastWorld()
	{
		return inventory.lastWorld;
	}

	// 存储最后一次游戏时的World
	public void SetLastWorld(int value)
	{
		// Also copied into the delta, so UpdateState keeps the local value unless it is the -1
		// sentinel.
		inventory.lastWorld = value;

		deltaInventory.lastWorld = value;

		ScheduleSave();
	}

	// 获取竞技场剩余的复活次数
	public int GetTournamentLives()
	{
		return inventory.tournamentLives;
	}

	// 竞技场最高得分记录
	public ulong GetTournamentHighScore()
	{
		return inventory.tournamentHighScore;
	}
	
	public void SetTournamentHighScore(ulong value)
	{
		// Not recorded in deltaInventory, so a later UpdateState keeps whatever the server
		// snapshot holds for this value.
		inventory.tournamentHighScore = value;
		
		ScheduleSave();
	}

	// 竞技场游玩时期
	public ulong GetTournamentLastDay()
	{
		return inventory.lastTournamentDay;
	}

	public void SetLastTournamentDay(ulong day)
	{
		// Like the high score, this is not recorded in deltaInventory.
		inventory.lastTournamentDay = day;
		
		ScheduleSave();
	}

	// 获取行动次数
	public int GetCount(Count count)
	{
		uint key = (uint)count;
		uint value = 0;
		// A counter that was never incremented reads as 0.
		if (inventory.counts.ContainsKey(key))
		{
			value = inventory.counts[key];
		}
		
		return (int)value;
	}

	public bool GetEvent(SpecialEvents eventName)
	{
		uint key = (uint)eventName;
		bool value = false;
		if (inventory.events.ContainsKey(key))
		{
			value = inventory.events[key];
		}
		
		return value;
	}
	
	public bool GetEventString(string eventName)
	{
		bool value = false;

		// String events are keyed by get_liner_hash of the name, in the same dictionary as
		// SpecialEvents keys.
		uint key = eventName.get_liner_hash();

		if (inventory.events.ContainsKey(key))
		{
			value = inventory.events[key];
		}
		
		return value;
	}

	public void SetEvent(SpecialEvents eventName, bool on)
	{
		uint key = (uint)eventName;
		inventory.events[key] = on;

		deltaInventory.events[key] = on;

		ScheduleSave();
	}
	
	public void SetEventString(string eventName, bool on)
	{
		uint key =  eventName.get_liner_hash();
		inventory.events[key] = on;

		deltaInventory.events[key] = on;

		ScheduleSave();
	}

	public long GetDailyRewardTimestamp()
	{
		return inventory.dailyRewardTimeStamp;
	}
	
	public void SetDailyRewardTimestamp(long value)
	{
		// Saved locally and sent by ToNetData, but not recorded in deltaInventory.
		inventory.dailyRewardTimeStamp = value;
		
		ScheduleSave();
	}
	
	// 金币数量获取， 存储
	public uint GetWallet()
	{
		return inventory.wallet;
	}

	public uint GetWalletZuan()
	{
		return inventory.walletzuanshi;
	}

	public uint GetWalletJifen()
	{
		return inventory.tournamentjifen;
	}

	public uint GetCompletlevel()
	{
		return inventory.tournamentcompletlevel;
	}
		
	public bool GetUnlockedFullGame()
	{
		return true;
	}
	
	public LevelGrade GetLevelGrade(string levelName)
	{
		// Levels are keyed by the id test.intance.GetLevelID returns for the name; a level with no
		// stored grade reads as U.
		uint levelId = test.intance.GetLevelID(levelName);
		LevelGrade grade = LevelGrade.U;
		if (inventory.grades.ContainsKey(levelId))
		{
			grade = inventory.grades[levelId];
		}
		
		return grade;
	}

	public void SetLevelGrade(string levelName, LevelGrade grade)
	{
		uint levelId = test.intance.GetLevelID(levelName);
		inventory.grades[levelId] = grade;

		deltaInventory.grades[levelId] = grade;

		ScheduleSave();
	}
	
	public bool GetLevelObjectiveComplete(string levelName, ObjectivesManager.ObjectiveType objective)
	{
		bool complete = false;
		
		uint levelId = test.intance.GetLevelID(levelName);
		
		ObjectivesManager.ObjectiveType[] objectiveValue = null;
		if (inventory.progression.ContainsKey(levelId))
		{
			objectiveValue = inventory.progression[levelId];
			if (objectiveValue != null)
			{
				// Membership test; a level with no entry, or a null entry, counts as not complete.
				complete = System.Array.IndexOf(objectiveValue, objective) >= 0;
			}
		}
		
		return complete;
	}
	
	public void SetLevelObjectiveComplete(string levelName, ObjectivesManager.ObjectiveType objective)
	{
		uint levelId = test.intance.GetLevelID(levelName);
		
		ObjectivesManager.ObjectiveType[] objectiveValue = null;
		if (inventory.progression.ContainsKey(levelId))
		{
			objectiveValue = inventory.progression[levelId];
		}
		
		// Creates a one-element array for a new level. Otherwise the array is grown only if the
		// objective is new: [X] plus Y becomes [X, Y], while adding X again leaves [X]. A save is
		// scheduled either way.
		if (objectiveValue == null)
		{
			objectiveValue = new ObjectivesManager.ObjectiveType[1];
			objectiveValue[0] = objective;
		}
		else if (System.Array.IndexOf(objectiveValue, objective) == -1)
		{
			System.Array.Resize(ref objectiveValue, objectiveValue.Length + 1);
			objectiveValue[objectiveValue.Length - 1] = objective;
		}
		
		// inventory and delta end up holding the same array instance, so editing it in place would
		// change both.
		inventory.progression[levelId] = objectiveValue;

		deltaInventory.progression[levelId] = objectiveValue;

		ScheduleSave();
	}
	
	public bool GetSpecialOfferUsed()
	{
		bool used = false;
		
		// The key is the hash computed in Awake; before any record exists, the offer reads as
		// unused.
		if (inventory.events.ContainsKey(uSPECIAL_OFFER_KEY))
		{
			used = inventory.events[uSPECIAL_OFFER_KEY];
		}
		
		
		return used;
	}
	
	public void SetSpecialOfferUsed(bool used)
	{
		inventory.events[uSPECIAL_OFFER_KEY] = used;

		deltaInventory.events[uSPECIAL_OFFER_KEY] = used;

		ScheduleSave();
	}
	
	public bool GetSpecialOfferShown()
	{
		// "Shown" means the key exists, whether its stored value is true or false.
		return inventory.events.ContainsKey(uSPECIAL_OFFER_KEY);
	}
	
	public bool GetSocialMediaPlugUsed(string mediaName)
	{
		bool used = false;

		// Media names are hashed into the shared events dictionary.
		uint key =  mediaName.get_liner_hash();

		if (inventory.events.ContainsKey(key))
		{
			used = inventory.events[key];
		}
		
		return used;
	}
	
	public void SetSocialMediaPlugUsed(string mediaName, bool used)
	{
		uint key =  mediaName.get_liner_hash();
		inventory.events[key] = used;

		deltaInventory.events[key] = used;

		ScheduleSave();
	}
	
	// 历史数据存储
	public uint GetotherData(string  name)
	{
		uint value = 0;

		uint key =  name.get_liner_hash();
		
		if (inventory.otherData.ContainsKey(key))
		{
			value = inventory.otherData[key];
		}
		
		return value;
	}

	public void SetotherDataS(string name, string value)
	{
		// Stores the hash of value, not the text, so GetotherData returns that hash. ForceSave
		// then bumps the version and requests an immediate backend save.
		uint valueHash = value.get_liner_hash();
		SetotherData(name, valueHash);

        Debug.Log("SET :" + name + " ,v=" + value + " ,vvv=" + valueHash);
        ForceSave();
	}

	/// <summary>
	/// A negative int wraps to a large uint in the cast.
	/// </summary>
	public void SetotherData(string name, int value)
	{
		SetotherData (name, (uint)value);
	}
	public void SetotherData(string  name, uint value)
	{		

		uint key =  name.get_liner_hash();

		// Writes and schedules a save only when the key is new or its value differs, so repeating
		// the same value causes no save.
		bool is_not_val = !inventory.otherData.ContainsKey(key);
		if ( is_not_val || (!is_not_val && inventory.otherData[key] != value) )
		{
			inventory.otherData[key] = value;
			deltaInventory.otherData[key] = value;

			ScheduleSave();
		}
	}

	// 存储成就数值
	public void SetAchievementStatus(string name, uint status)
	{
		uint key =  name.get_liner_hash();
		
		bool is_not_val = !inventory.achievements.ContainsKey(key);
		// Same write-only-on-change rule as SetotherData, so the delta records only real changes.
		if ( is_not_val || (!is_not_val && inventory.achievements[key] != status) )
		{
			inventory.achievements[key] = status;
			deltaInventory.achievements[key] = status;
			
			ScheduleSave();	
		}
		
	}

	public void SetAchievementStatus(string name, float status)
	{
		// The cast truncates toward zero, so 2.9 is stored as 2.
		uint status2 = (uint)status;
		SetAchievementStatus (name, status2);
	}

	public float GetAchievementStatus(string name)
	{
		// Returns 0 both for a missing key and for a stored 0; BuyItem tests this result against 0
		// and 1.
		float value = 0;
		
		uint key = name.get_liner_hash();
		
		if (inventory.achievements.ContainsKey(key))
		{
			value = inventory.achievements[key];
		}
		
		return value;
	}

	// Whether the status was ever stored, so a stored 0 is told apart from an unset one.
	public bool HasAchievementStatus(string name)
	{
		return inventory.achievements.ContainsKey(name.get_liner_hash());
	}

	// for   items achievement  (init value = 1)

	public int GetAchievementStatus_items(string name)
	{
		// Unlike GetAchievementStatus, a missing key reads as 1 here.
		int value = 1;
		
		uint key = name.get_liner_hash();
		
		if (inventory.achievements.ContainsKey(key))
		{
			value = (int)inventory.achievements[key];
		}
		
		return value;
	}


  // 采样平均值和偏差
	public double GetSampledQualityMean()
	{
		return localSettings.sampledQualityMean;
	}


	public double GetSampledQualityDeviation()
	{
		return localSettings.sampledQualityDeviation;
	}

	public bool GetSoundOn()
	{
		return localSettings.soundOn;
	}
	
	public bool GetCheckpointsOn()
	{
    // Logs on every call.
    Logger.Log(" checkpoints on = " + localSettings.checkpointsOn);
		return localSettings.checkpointsOn;
	}
	
	public bool GetMusicOn()
	{
		return localSettings.musicOn;
	}

	public long GetOfferTimeStart()
	{
		return localSettings.offerTimeStart;
	}

	public int GetOfferTimeDuration()
	{
		return localSettings.offerTimeDuration;
	}

    // ，这些设置不需要向服务器开放， 直接存到本地就可以了

	public void SetControllerMapping(ConfigurableKey key, string mapping)
	{
		// Local settings use their own timer and file and are never sent to the backend.
		localSettings.controllerMappings[key] = mapping;
		
		ScheduleLocalSave();
	}
	
	public void SetOfferTimeStart(long time)
	{
		localSettings.offerTimeStart = time;
		ScheduleLocalSave();
	}

	public void SetOfferTimeDuration(int length)
	{
		localSettings.offerTimeDuration = length;
		ScheduleLocalSave();
	}
	
	public void SetSampledQualityMean(double mean)
	{
		localSettings.sampledQualityMean = mean;
		
		ScheduleLocalSave();
	}
	
	public void SetSampledQualityDeviation(double deviation)
	{
		localSettings.sampledQualityDeviation = deviation;
		
		ScheduleLocalSave();
	}
	
	public void SetSoundOn(bool on)
	{
		localSettings.soundOn = on;
		
		ScheduleLocalSave();
	}

	public void SetCheckpointsOn(bool on)
	{
		localSettings.checkpointsOn = on;
		
		ScheduleLocalSave();
	}

	public void SetMusicOn(bool on)
	{
		localSettings.musicOn = on;
		
		ScheduleLocalSave();
	}

	private void Awake()
	{
		// The hash is computed before Load, so special offer lookups use the hashed key from the
		// start.
		uSPECIAL_OFFER_KEY = SPECIAL_OFFER_KEY.get_liner_hash();;
		
		// A fresh delta has set no world yet.
		deltaInventory.Reset();
		// Reads the save data, the transaction log and the local settings from their encrypted
		// files.
		Load();

		
	}

    // 每一帧存储掉
	private void Update()
	{
        // 1s后保存
		if (savesAreAllowed && nextSaveTime > 0.0f && Time.realtimeSinceStartup > nextSaveTime)
		{
			Save();
			nextSaveTime = -1.0f;
		}

        // 30s后扔送到backend  BackendInterface.Instance.CanSaveGameState()
		if (nextNetworkWrite > 0.0f && Time.realtimeSinceStartup > nextNetworkWrite
		    && BackendInterface.Instance.CanSaveGameState() )
		{
			BackendInterface.Instance.SaveGameState(false, false);
			nextNetworkWrite = -1.0f;
		}

        // 储存本地数据
		if (nextLocalSaveTime > 0.0f && Time.realtimeSinceStartup > nextLocalSaveTime)
		{
			SaveLocalData();
			nextLocalSaveTime = -1.0f;
		}
	}

    // 强制保存数据
	private void ForceSave()
	{
		// Arms the local save like ScheduleSave but not the network timer. It bumps the version
		// and asks the backend to save right away. The timed Save will bump the version again.
		if (nextSaveTime < 0.0f)
		{
			nextSaveTime = Time.realtimeSinceStartup + saveDelay;
			
			Logger.Log("Scheduled save...");
		}

		inventory.version++;

      	BackendInterface.Instance.ForceSaveGameState ();
	}


    // 系统如果没有保存， 开始计时
	private void ScheduleSave()
	{
		// Only the first call arms each timer; later calls do not push it back. For example,
		// changes at 10.0 s and 10.5 s produce one save shortly after 11.0 s.
		if (nextSaveTime < 0.0f)
		{
			nextSaveTime = Time.realtimeSinceStartup + saveDelay;

			Logger.Log("Scheduled save...");
		}

        // 计时开始
		if (nextNetworkWrite < 0.0f)
		{
			 nextNetworkWrite = Time.realtimeSinceStartup + networkWriteDelay;
		}
	}
	
	/// <summary>
	/// Uses the same one-second delay, with a separate deadline from the save-data timer.
	/// </summary>
	private void ScheduleLocalSave()
	{
		if (nextLocalSaveTime < 0.0f)
		{
			nextLocalSaveTime = Time.realtimeSinceStartup + saveDelay;
		}
	}
	
	/// <summary>
	/// Merges each run of consecutive empty-field entries with the same currency into one entry
	/// with change 0. Runs that sum to zero are dropped. Other entries pass through in order. For
	/// example, (wallet +100), (wallet -30), (walletzuanshi +5), then an item purchase of wallet
	/// -50 collapse to wallet +70, walletzuanshi +5, then the purchase.
	/// </summary>
	private void CollapseTransactions()
	{
		List<Transaction> collapsedTransactions = new List<Transaction>();
		int count = transactions.Count;

		long wallet = 0;
		string walletCurrency = string.Empty;
		
		for (int i = 0; i < count; i++)
		{
			if (transactions[i].field == string.Empty) 
			{
				if (walletCurrency == string.Empty || transactions[i].currency.Equals(walletCurrency))
				{
					walletCurrency = transactions[i].currency;
					wallet += transactions[i].amount;
					continue;
				}
				
			}

			// Reached when the run ends, either through a different currency or an entry with a
			// field, so the pending sum is flushed before this entry is handled.
			if (wallet != 0)
			{
				collapsedTransactions.Add(new Transaction(string.Empty, 0, walletCurrency, wallet));
				wallet = 0;
				walletCurrency = string.Empty;
				
			}
			
			// A currency entry that broke the run starts a new run of its own.
			if (transactions[i].field == string.Empty)
			{
				wallet = transactions[i].amount;
				walletCurrency = transactions[i].currency;
			}
			else
			{
				collapsedTransactions.Add(transactions[i]);
			}
		}
		
		if (wallet != 0)
		{
			collapsedTransactions.Add(new Transaction(string.Empty, 0, walletCurrency, wallet));
		}

		for (int i = 0; i < count; i++)
		{
			Logger.Log("'" + transactions[i].field + "' + " + transactions[i].change + " for " + transactions[i].currency + " change: " + transactions[i].amount);
		}
		
		for (int i = 0; i < collapsedTransactions.Count; i++)
		{
			Logger.Log("'" + collapsedTransactions[i].field + "' + " + collapsedTransactions[i].change + " for " + collapsedTransactions[i].currency + " change: " + collapsedTransactions[i].amount);
		}
		
		transactions.Clear();
		
		// The old list is cleared and replaced by the collapsed list.
		transactions = collapsedTransactions;
	}


    // 加载本地存储
	private void Load()
	{
        // Save
		inventory.Deserialize(LocalStorage.Load(SAVE_DATA_FILE_NAME));

        // Transaction
		BinaryBufferReader reader = new EncryptedBinaryBufferReader(LocalStorage.Load(TRANSACTIONS_FILE_NAME));
		string[] names = reader.GetFieldNames();
		transactions.Clear();

		// Each field holds one '@'-joined transaction written by Save; null values are skipped.
		for (int i = 0; i < names.Length; i++)
		{
			string transaction = reader.GetString(names[i]);
			if (transaction != null)
			{
				Transaction t = new Transaction(transaction);
				transactions.Add(t);
			}
		}

        // LocalSaveData
		localSettings.Deserialize(LocalStorage.Load(LOCAL_DATA_FILE_NAME));
	}

	/// <summary>
	/// Frame sprite names indexed by the number SetUser stores.
	/// </summary>
	private string[] spriteName = {"UI_PlayerInfo_Frame","UI_PlayerInfo_Frame2","UI_PlayerInfo_Frame3","UI_PlayerInfo_Frame4"};

	public void SetUser(string userid, uint username)
	{		
		
		// Stores a number under the hash of userid in otherData; GetUser reads it back as an index
		// into spriteName.
		uint key =  userid.get_liner_hash();
		
		bool is_not_val = !inventory.otherData.ContainsKey(key);
		if ( is_not_val || (!is_not_val && inventory.otherData[key] != username) )
		{
			inventory.otherData[key] = username;
			deltaInventory.otherData[key] = username;
			
			ScheduleSave();
		}
	}

	public string GetUser(string userid)
	{
		uint uTemp = userid.get_liner_hash ();

		uint value = 0;
		if (inventory.otherData.ContainsKey(uTemp))
		{
			value = inventory.otherData[uTemp];
		}
		// Out-of-range or missing values fall back to the first frame. For example, 2 gives
		// "UI_PlayerInfo_Frame3" and 7 gives "UI_PlayerInfo_Frame".
		if(value >= spriteName.Length)
			value = 0;
		return spriteName [value];
	}

	public uint GetUserID()
	{
		return inventory.user_id;
	}

	public void SetUserID( uint _id )
	{
		// Neither recorded in the delta nor scheduled for saving.
		inventory.user_id = _id;
	}

    // 存储本地剩余的数据
	public void Save()
	{
		// Each save bumps the version, which FromNetData compares against server records.
		inventory.version++;

		LocalStorage.Save(SAVE_DATA_FILE_NAME, inventory.Serialize());

		BinaryBufferWriter tWriter = new EncryptedBinaryBufferWriter();

		for (int i = 0; i < transactions.Count; i++)
		{
			// Transactions are written as fields named "0", "1" and so on, each holding the
			// ToString form.
			tWriter.AddField(i.ToString(), transactions[i].ToString());
		}

		LocalStorage.Save(TRANSACTIONS_FILE_NAME, tWriter.Serialize());
	}

    

	public void SaveLocalData()
	{
		LocalStorage.Save(LOCAL_DATA_FILE_NAME, localSettings.Serialize());
	}

	/// <summary>
	/// Wipes the record and transaction log and saves at once, then resets the reward ids through
	/// test.intance.
	/// </summary>
	public void Clear()
	{
		inventory.Reset();
		
		transactions.Clear();
		
		Save();
		
		test.intance.resetrewardID();
		
		// Runs after Save, so the default items it adds reach disk only with a later save.
		ValidateEquipment();
	}

	private void StartDeltaInventory()
	{
		// Guards against a second start wiping changes already recorded.
		if (deltaRecordInProgress)
		{
			return;
		}

		deltaInventory.Reset();

		deltaRecordInProgress = true;
	}

	private void ApplyDeltaInventory()
	{
		// Dictionary entries from the delta overwrite the snapshot's values for the same keys.
		ApplyDictionaryDeltas(inventory.grades, deltaInventory.grades);
		ApplyDictionaryDeltas(inventory.events, deltaInventory.events);
		ApplyDictionaryDeltas(inventory.achievements, deltaInventory.achievements);
		ApplyDictionaryDeltas(inventory.otherData, deltaInventory.otherData);
		ApplyDictionaryDeltas(inventory.counts, deltaInventory.counts);

		if (deltaInventory.lastWorld != -1)
		{
			inventory.lastWorld = deltaInventory.lastWorld;
		}

		// Objective arrays are merged as a union: the snapshot's objectives are kept in order, and
		// new ones from the delta are appended.
		foreach (KeyValuePair<uint, ObjectivesManager.ObjectiveType[]> kvp in deltaInventory.progression)
		{
			if (!inventory.progression.ContainsKey(kvp.Key))
			{
				inventory.progression[kvp.Key] = kvp.Value;
			}
			else
			{
				ObjectivesManager.ObjectiveType[] destinationObjectives = inventory.progression[kvp.Key];
				List<ObjectivesManager.ObjectiveType> tmp = new List<ObjectivesManager.ObjectiveType>(destinationObjectives);
				for (int i = 0; i < kvp.Value.Length; i++)
				{
					if (System.Array.IndexOf(destinationObjectives, kvp.Value[i]) == -1)
					{
						tmp.Add(kvp.Value[i]);
					}
				}

				inventory.progression[kvp.Key] = tmp.ToArray();
			}
		}

		// Counts delta items that are equipped and also owned in the snapshot. With 4 or more, the
		// local equipment set replaces the snapshot's; with fewer, the snapshot's equip flags
		// stay. Delta items missing from the snapshot are never added.
		int equippedPairs = 0;
		foreach (KeyValuePair<uint, bool> kvp in deltaInventory.ownedItems)
		{
			if (inventory.ownedItems.ContainsKey(kvp.Key) && kvp.Value == true)
			{
				equippedPairs++;
			}
		}

		if (equippedPairs >= 4)
		{
			UnequipEverything();
			foreach (KeyValuePair<uint, bool> kvp in deltaInventory.ownedItems)
			{
				if (inventory.ownedItems.ContainsKey(kvp.Key) && kvp.Value == true)
				{
					inventory.ownedItems[kvp.Key] = true;
				}
			}
		}

		// Repairs slots afterwards, equipping defaults where nothing ended up equipped.
		ValidateEquipment();

		deltaRecordInProgress = false;
	}

	private void ApplyDictionaryDeltas<Key, Value>(Dictionary<Key, Value> source, Dictionary<Key, Value> delta)
	{
		foreach (KeyValuePair<Key, Value> kvp in delta)
		{
			// Replaces values outright; it does not add numbers together.
			source[kvp.Key] = kvp.Value;
		}
	}
	
	public void ResetState(string strState)
	{
	}
	
	public void UpdateState(SaveData state)
	{
		// Adopts the given object itself as the live record, then replays local changes over it,
		// discards the delta and saves.
		inventory = state;
		
		ApplyDeltaInventory();
		
		deltaInventory.Reset();

		Save();
	}
	
	public void ClearTransactions()
	{
		transactions.Clear();
	}

	public string Serialize()
	{
		// JsonFx serializes the public fields of SaveData, including its dictionaries.
		string value = JsonWriter.Serialize(inventory);

		return value;
	}
	
	public string SerializeTransactions()
	{
		// Collapsing replaces the stored list, so the merged form is also what Save writes
		// afterwards.
		CollapseTransactions();
		
		string value = JsonWriter.Serialize(transactions);
		
		return value;
	}
	
	public void UpdateConfig()
	{
		// Keeps the current delay when the config key is absent; only timers armed afterwards use
		// the new value.
		networkWriteDelay = Singleton<ConfigManager>.Instance.GetValue("network.saveWriteFrequency", networkWriteDelay);
	}
	
	public void NetworkSaveCompletedWithoutUpdates()
	{
		// Discards the recorded local changes once the backend reports a save that brought no
		// updates back.
		deltaInventory.Reset();
	}

    // 获取服务器上的数据打包
	public KnightmareSaveData GetForceData()
	{
		// Leaves out progression and achievements.
		return inventory.ToNetData(false);
	}
	public KnightmareSaveData GetSaveData()
	{
		return inventory.ToNetData(true);
	}

    // 比较后将服务器数据最新的更新到本地。
	public void FromNetData( KnightmareSaveData s )
	{
		// Only a strictly newer server record is applied, and only its achievements and
		// progression.
		if (s.version > inventory.version)
		{
			inventory.OnlyUpdateAchievement(s);
		}
	}

    // 登陆时拿到的初始化信息， 存储本地和用数据库里面的数据刷新本地数据
	public void InitFromUserinfo( KnightmareSaveData s, UserInfo ui)
    {
        inventory.CheckUser_id( ui.user_id ); // 用户不同时～ 重置掉本地记录后 重新赋值
        inventory.FromNet( s );				  // 从网络库获取信息
		inventory.FixFromLogin( ui );		  // 用登陆包 刷新本地记录 
		// Runs last because FixFromLogin clears and rebuilds ownedItems, removing the default
		// items ValidateEquipment adds.
		ValidateEquipment();				  // 数据验证 验证道具 穿戴数据					
    }
}
