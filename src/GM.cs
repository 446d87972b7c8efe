/*
 * Loads the game's config tables once per run and splits their rows into lookup maps that other
 * scripts read through the static intance. Awake_GM fills the static row arrays from ReadFileTool,
 * picking one of two player tables by a stored inventory value, and then Start_GM walks the
 * arrays. The first CommLevelSetting row becomes the PVE settings and later rows the PVP ones,
 * goods strings are trimmed and keyed by id, and each player-table row is routed by its name to
 * the item maps or to a reward, tournament, recovery or sign-in table. Changeprice empties most of
 * these maps, and GetItemID and GetItemName translate between item names and ids.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class GM : MonoBehaviour {
        #region Player data properties
        /// <summary>
        /// Resources paths of the tab-separated tables read by ReadFileTool.
        /// </summary>
        const string addressPlayercut = "data/playerscut";
        const string addressPlayer = "data/players1";
		const string addressZiKu = "Data/ziku";
		const string addressCommSetting = "Data/CommLevelSetting";
		const string addressGoods="Data/Goods";


	/// <summary>
	/// Raw rows of the player table in file order; as static fields they are filled once by
	/// Awake_GM and kept across scenes.
	/// </summary>
	public static PlayerStat[] players = null;
    public static PlayerStat_ZiKu[] ziku = null;//功能值是否解禁子库
	public static PlayerStat_CommLevelSetting[] commlevelsetting = null;//码值设置
	public static PlayerStat_Goods[] goods;//商品数据
  
    /// <summary>
    /// Set by every Awake, so it refers to the most recently woken GM.
    /// </summary>
    public static GM intance;

    #endregion
	/// <summary>
	/// Function value, currency and price of one item at one level, stored in ItemKey under the
	/// item name joined with its level.
	/// </summary>
	public struct LevelAtt
	{
        public int fnctionvalue;
		public string currency;
		public int price;
	};
	/// <summary>
	/// Level, name and Strengthen value of one item row, stored in ItemGetKey under that row's id.
	/// </summary>
	public struct ItemgetLevel
	{
		public int Level;
		public string Name;
		public int Stren;//升级界面物体开关
	};


	#region Award of EveryDay
	/// <summary>
	/// One reward row; record rows fill every field, while Reward_PVP rows leave descriptid and
	/// locks empty.
	/// </summary>
	public struct Reward
	{
	    public string descriptid;
		public int jifen;
		public int gold;
		public int zuanshi;
		public string locks;
        public int otherdata;
	}
	/// <summary>
	/// A tournament level list: indexStr holds the comma-separated level numbers that
	/// randomFunindex parses, and groupends comes from the Otherdata column.
	/// </summary>
	public struct TourIndex
	{
        public string indexStr;
		public int groupends;
	}
	/// <summary>
	/// Rewardcount holds the last record level of 100 or less that was read and RewardcountDay the
	/// last one above 100; RewardcountDay stays 100 if there is none.
	/// </summary>
	public int Rewardcount=0;//每日奖励的个数
	public int RewardcountDay=100;//每天登陆的个数
	public int tourindexlvcount = 0;
	public int tourindexlvcount1 = 0;
	public int tourindexlvcount2 = 0;
	public int Fuhuocount = 0;//复活最高次数
	/// <summary>
	/// Keyed by item name plus level, e.g. name "bomb" at level 2 gives key "bomb2"; Dictionary.Add
	/// throws if two rows produce the same key.
	/// </summary>
	public Dictionary<string, LevelAtt> ItemKey = new Dictionary<string, LevelAtt>();
	public Dictionary<int, ItemgetLevel> ItemGetKey = new Dictionary<int, ItemgetLevel>();
	public Dictionary<string, int> StrenYes = new Dictionary<string, int>();
	/// <summary>
	/// ItemsID maps name plus level to the row id, while ItemsNameID, ItemGradeKey and StrenYes
	/// keep only the first row seen for each name.
	/// </summary>
	public Dictionary<string, int> ItemsID = new Dictionary<string, int>();//确保单局进入只分配一个唯一的Id
	public Dictionary<string, int> ItemsNameID = new Dictionary<string, int>();

	/// <summary>
	/// TourindexKey, TourindexKey1 and TourindexKey2 are filled from Tourmentlevelindex,
	/// Tourmentlevelindexa and Tourmentlevelindexb rows, keyed by level.
	/// </summary>
	public Dictionary<int, TourIndex> TourindexKey0 = new Dictionary<int, TourIndex>();//体力
	public Dictionary<int, TourIndex> TourindexKey = new Dictionary<int, TourIndex>();//体力
	public Dictionary<int, TourIndex> TourindexKey1 = new Dictionary<int, TourIndex>();
	public Dictionary<int, TourIndex> TourindexKey2 = new Dictionary<int, TourIndex>();
	public int tilihuifucount = 0;//体力回复的个数
	public int tilihuifucount_pve = 0;
	public int guanqiacount_pve = 0;
    public int ItemId;
    /// <summary>
    /// Key for the next CommLevelSetting row; the value 0 marks the first row, the only one that
    /// goes to commlvsetKey.
    /// </summary>
    int commlvsetkeyID=0;
	/// <summary>
	/// Gets the name of every item row, so a name appears once per level.
	/// </summary>
	public List<string> itemName = new List<string>();
    public List<uint> zikuList = new List<uint>();
	/// <summary>
	/// Output of randomFunindex: position in the chosen list mapped to a level number.
	/// </summary>
	public Dictionary<int, int> TourindexList = new Dictionary<int, int>();

	public Dictionary<int, Reward> rewarddiction = new Dictionary<int, Reward>();
	public Dictionary<int, Reward> reward_tourRank = new Dictionary<int, Reward>();

	public struct Tourtcurrent
	{
		public int Price;
		public int otherData;
		public string Current;
	}
	/// <summary>
	/// Filled from Tilihuifu rows, keyed by level.
	/// </summary>
	public Dictionary<int, Tourtcurrent> tourcoinKey = new Dictionary<int, Tourtcurrent>();
	/// <summary>
	/// TourFuhuo and TourComKey map a Fuhuotour or CompleteReward level to its price.
	/// </summary>
	public Dictionary<int, int> TourFuhuo = new Dictionary<int, int>();
	public Dictionary<int, int> TourComKey = new Dictionary<int, int>();
	//PVE
	public Dictionary<int, Tourtcurrent> tilihuifuKey_pve = new Dictionary<int, Tourtcurrent>();
	public Dictionary<int, Tourtcurrent> guanqiaKey_pve = new Dictionary<int, Tourtcurrent>();
	public Dictionary<int, Tourtcurrent> dailysignKey = new Dictionary<int, Tourtcurrent>();
	#region
	//商品
    //使用商品id作为key
    public struct goods_Parameters
    {
        public string goods_special;
        public string item_list;
        public string goods_sale;
        public string goods_price;
    }
	/// <summary>
	/// Keyed by the parsed goods_id; goods_price and item_list arrive here with their outer
	/// characters trimmed by Start_GM.
	/// </summary>
	public Dictionary<int, goods_Parameters> goodsKey = new Dictionary<int, goods_Parameters>();//商品
	#endregion
    #region
    //码与设置
    //根据level的值作为key
    public struct commlvset_Parameters
    {
        public string level_recover_max;
        public string strlength_accept_max;
        public string strlength_max;
        public string strlength_recover_count_max;
        public string strlength_recover_max;
        public string strlength_recover_speed;
    }
	//PVP
	public struct commlvset_Parameters_pvp
	{
		public string arena_rank_reset_time;
		public string arena_reward_mail_expired_time;
		public string strlength_accept_max;
		public string strlength_level_id;
		public string strlength_max;
		public string strlength_recover_count_max;
		public string strlength_recover_max;
		public string strlength_recover_speed;
		public string strlength_reward;
	}
	/// <summary>
	/// commlvsetKey holds only key 0, from the first CommLevelSetting row; commlvsetKey_pvp holds
	/// the later rows under keys 1, 2 and so on.
	/// </summary>
	public Dictionary<int, commlvset_Parameters> commlvsetKey = new Dictionary<int,commlvset_Parameters>();//码值设置
	public Dictionary<int, commlvset_Parameters_pvp> commlvsetKey_pvp = new Dictionary<int, commlvset_Parameters_pvp>();//码值设置
    #endregion
   
	#endregion
    public Dictionary<string, string> ItemGradeKey = new Dictionary<string, string>();
	public static WWW enwww;
	/// <summary>
	/// Stays true until a GM wakes in a scene other than loadassets, so Awake loads the tables at
	/// most once per run.
	/// </summary>
	static public bool isFirst = true;
	void Awake()
	{
		intance = this;
		// In the loadassets scene nothing is loaded, and isFirst stays true so the next GM to wake
		// does the load.
		if (Application.loadedLevelName != "loadassets") {
            //关卡切换至主界面执行全局初始化
			Awake_GM ();
			isFirst=false;
		}
	}
	//游戏主体切换就清空之前数据
	public void Changeprice()
	{
		zikuList.Clear();
		commlvsetKey.Clear();
		commlvsetKey_pvp.Clear();
		goodsKey.Clear();
		ItemGetKey.Clear();
		ItemsID.Clear();
		ItemKey.Clear();
		ItemsNameID.Clear();
		ItemGradeKey.Clear();
		StrenYes.Clear();
		rewarddiction.Clear();
		TourindexKey.Clear();
		TourindexKey1.Clear();
		TourindexKey2.Clear();
		tourcoinKey.Clear();
		TourFuhuo.Clear();
		TourComKey.Clear();
		tilihuifuKey_pve.Clear();
		guanqiaKey_pve.Clear();
		reward_tourRank.Clear();
		dailysignKey.Clear();

	}
	//全局数据的初始化
    public void Awake_GM()
    {
		// Runs only while isFirst is true; Awake sets it to false right after this call.
		if (isFirst) {
            // A stored isbuy_zhouka value of 2 selects addressPlayercut; any other value selects
            // addressPlayer.
            players = Singleton<InventoryManager>.Instance.GetotherData("isbuy_zhouka") == 2 ? ReadFileTool.AddressToClasses<PlayerStat>(addressPlayercut) : ReadFileTool.AddressToClasses<PlayerStat>(addressPlayer);
			ziku = ReadFileTool.AddressToClasses_ZiKu<PlayerStat_ZiKu>(addressZiKu);
			commlevelsetting = ReadFileTool.AddressToClasses_CommSetting<PlayerStat_CommLevelSetting>(addressCommSetting);
			goods = ReadFileTool.AddressToClasses_Goods<PlayerStat_Goods>(addressGoods);
            // Start_GM has to follow the four loads, since it iterates every array and throws on
            // one that is null.
            Start_GM(); 
		}
	}

    //功能解锁的返回值
	public int ReturnCurrentID(string current)
	{
		int id=0;
		if (current=="g") {
			id=3;
		} 
		else if(current=="z"){
			id=1;
		}
		else if(current=="j"){
			id=2;
		}
		return id;
	}
	/// <summary>
	/// 每日锦标的关卡列表
	/// </summary>
	public void randomFunindex(Dictionary<int,TourIndex> TourindexKey)
	{
		// With an empty table Range(1, 1) returns 1, so the lookup throws KeyNotFoundException
		// before the list is cleared.
		int randomf=UnityEngine.Random.Range(1,TourindexKey.Count+1);
		string[] currents=TourindexKey[randomf].indexStr.Split(',');
			TourindexList.Clear();
			for (int i = 0; i < currents.Length; i++)
			{	
				
				// Each comma-separated part must parse as an int, e.g. "3,7,12" gives 0→3, 1→7,
				// 2→12; a bad part throws and leaves the earlier entries in the list.
				TourindexList.Add(i, int.Parse(currents[i]));
			}
	}
    /// <summary>
    /// Turns the loaded row arrays into the lookup maps. It assumes the arrays are filled and that
    /// the maps don't already hold these keys, since every insert uses Dictionary.Add, which throws
    /// on a duplicate key.
    /// </summary>
    private void Start_GM()
    {

		// Function values from ziku, kept in file order.
		foreach (var item in ziku) {
            zikuList.Add(item.Functionvalue);
		}
		foreach (var item in commlevelsetting) {
			// Routing by counter: with three rows, row one goes to commlvsetKey[0] and rows two
			// and three go to commlvsetKey_pvp[1] and [2].
			if(commlvsetkeyID==0)
			{
				commlvset_Parameters commlvset_p=new commlvset_Parameters();
				commlvset_p.level_recover_max=item.level_recover_max;
				commlvset_p.strlength_accept_max=item.strlength_accept_max;
				commlvset_p.strlength_max=item.strlength_max;
				commlvset_p.strlength_recover_count_max=item.strlength_recover_count_max;
				commlvset_p.strlength_recover_max=item.strlength_recover_max;
				commlvset_p.strlength_recover_speed=item.strlength_recover_speed;
				commlvsetKey.Add(commlvsetkeyID,commlvset_p);
				commlvsetkeyID++;
			}
			else
			{
				// PVP rows copy the arena and reward columns but not level_recover_max.
				commlvset_Parameters_pvp commlvset_p_pvp=new commlvset_Parameters_pvp();
				// strlength_level_id has no column, so it stays null.
				commlvset_p_pvp.arena_rank_reset_time=item.arena_rank_reset_time;
				commlvset_p_pvp.arena_reward_mail_expired_time=item.arena_reward_mail_expired_time;
				commlvset_p_pvp.strlength_accept_max=item.strlength_accept_max;
				commlvset_p_pvp.strlength_max=item.strlength_max;
				commlvset_p_pvp.strlength_recover_count_max=item.strlength_recover_count_max;
				commlvset_p_pvp.strlength_recover_max=item.strlength_recover_max;
				commlvset_p_pvp.strlength_recover_speed=item.strlength_recover_speed;
				commlvset_p_pvp.strlength_reward=item.strlength_reward;
				commlvsetKey_pvp.Add(commlvsetkeyID,commlvset_p_pvp);
				commlvsetkeyID++;
			}
		}

        //商品
		foreach (var item in goods) {
			goods_Parameters goodsitem=new goods_Parameters();
			// Drops the first and last character, e.g. "[100]" becomes "100"; a value shorter than
			// two characters, an empty cell included, throws ArgumentOutOfRangeException.
			goodsitem.goods_price=item.goods_price.Substring(1,item.goods_price.Length-2);
			goodsitem.goods_special=item.goods_special;
            // Drops two characters from each end, e.g. "[[1,2]]" becomes "1,2", so the value needs
            // at least four characters.
            goodsitem.item_list =item.item_list.Substring(2, item.item_list.Length - 4);
			goodsitem.goods_sale=item.goods_sale;
			// goods_id must parse as an int and be unique.
			goodsKey.Add(int.Parse(item.goods_id),goodsitem);
		}
	
        foreach (var item in players)
        {

			// Any name outside these eleven reserved row names counts as an item row, the empty
			// name included.
			if(item.name!="record" && item.name!="Tourmentlevelindex" && item.name!="Tilihuifu" &&item.name!="Fuhuotour"&&item.name!="CompleteReward"&&item.name!="Tilihuifu_PVE"&&item.name!="Guanqia_PVE"&&item.name!="Reward_PVP"&&item.name!="dailysign"&&item.name!="Tourmentlevelindexa"&&item.name!="Tourmentlevelindexb")
			{

				// ItemId ends up holding the id of the last item row read.
				ItemId=item.id;
				itemName.Add(item.name);
				LevelAtt itemAtt = new LevelAtt();
				itemAtt.fnctionvalue=item.Functionvalue;
				itemAtt.currency=item.Currency;
				itemAtt.price=item.Price;
				ItemKey.Add(item.name+item.level, itemAtt);
				ItemgetLevel ItemG=new ItemgetLevel();
				ItemG.Level=item.level;
				ItemG.Name=item.name;
                ItemG.Stren = item.Strengthen;
				ItemGetKey.Add(ItemId,ItemG);
						ItemsID.Add(item.name+item.level,ItemId);
						// Only the first row for each name sets its id and grade, so GetItemID
						// returns the id of whichever level of that item comes first in the file.
						if(!ItemsNameID.ContainsKey(item.name))
						{
							ItemsNameID.Add(item.name,ItemId);
							ItemGradeKey.Add(item.name,item.Grade);
						}
						if (!StrenYes.ContainsKey (item.name)) {
							StrenYes.Add (item.name, item.Strengthen);
						}
		
			}
			else if (item.name=="record")
			{
				Reward itemReward = new Reward();
				itemReward.descriptid = item.Currency;
				itemReward.gold = item.Gold;
				itemReward.jifen = item.Price;
				itemReward.locks = item.Unlock;
				itemReward.zuanshi = item.Zuanshi;
                itemReward.otherdata = item.Otherdata;
				rewarddiction.Add(item.level, itemReward); 
					// With record levels 1 to 7 and 101 to 130 in ascending order, Rewardcount
					// ends at 7 and RewardcountDay at 130.
					if(item.level<=100)
				{
					Rewardcount = item.level;
				}
				else
				{
					RewardcountDay = item.level;
				}
			}
			else if(item.name=="Tourmentlevelindex")
			{
				TourIndex tourRe = new TourIndex();
				tourRe.indexStr = item.Currency;
				tourRe.groupends = item.Otherdata;
				TourindexKey.Add (item.level, tourRe);

				// Holds the last level read.
				tourindexlvcount = item.level;
			}
			else if(item.name=="Tourmentlevelindexa")
			{
				TourIndex tourRe = new TourIndex();
				tourRe.indexStr = item.Currency;
				tourRe.groupends = item.Otherdata;
				TourindexKey1.Add (item.level, tourRe);

				tourindexlvcount1 = item.level;
			}
			else if(item.name=="Tourmentlevelindexb")
			{
				TourIndex tourRe = new TourIndex();
				tourRe.indexStr = item.Currency;
				tourRe.groupends = item.Otherdata;
				TourindexKey2.Add (item.level, tourRe);

				tourindexlvcount2 = item.level;
			}
			else if(item.name=="Tilihuifu")
			{
				Tourtcurrent tourC = new Tourtcurrent();
				tourC.Current = item.Currency;
				tourC.Price = item.Price;
				tourC.otherData = item.Otherdata;
				// Tilihuifu rows go to tourcoinKey, and tilihuifucount keeps the last level read.
				tourcoinKey.Add (item.level, tourC);
				tilihuifucount = item.level;
			}
			else if(item.name=="Fuhuotour")
			{
				// Fuhuotour keeps only the price column, and Fuhuocount keeps the last level read.
				TourFuhuo.Add (item.level, item.Price);
				Fuhuocount = item.level;
			}
			else if(item.name=="CompleteReward")
			{
				// CompleteReward keeps only the price and updates no counter.
				TourComKey.Add (item.level, item.Price);
			}
			else if(item.name=="Tilihuifu_PVE")
			{
				
					Tourtcurrent tilitourC = new Tourtcurrent();
					tilitourC.Current = item.Currency;
					tilitourC.Price = item.Price;
					tilitourC.otherData = item.Otherdata;
					tilihuifuKey_pve.Add (item.level, tilitourC);
					tilihuifucount_pve = item.level;
			}
			else if(item.name=="Guanqia_PVE")
			{
				Tourtcurrent gqtourC = new Tourtcurrent();
				gqtourC.Current = item.Currency;
				gqtourC.Price = item.Price;
				gqtourC.otherData = item.Otherdata;
				guanqiaKey_pve.Add (item.level,gqtourC);
				guanqiacount_pve = item.level;
			}
			else if(item.name=="Reward_PVP")
			{
				Reward itemReward_tourRank = new Reward();
				// PVP rank rewards have no description or unlock text, so both are set empty.
				itemReward_tourRank.descriptid = string.Empty;
				itemReward_tourRank.gold = item.Gold;
				itemReward_tourRank.jifen = item.Price;
				itemReward_tourRank.locks = string.Empty;
				itemReward_tourRank.zuanshi = item.Zuanshi;
				itemReward_tourRank.otherdata = item.Otherdata;
				reward_tourRank.Add(item.level, itemReward_tourRank);
			}
			else if(item.name=="dailysign")
			{
				Tourtcurrent signtourC = new Tourtcurrent();
				signtourC.Current = item.Currency;
				signtourC.Price = item.Price;
				signtourC.otherData = item.Otherdata;
				// dailysign rows update no counter.
				dailysignKey.Add(item.level,signtourC);
			}
		} 

	}
	

	/// <summary>
	/// Returns the id of the first row loaded for that item name, or 0 when the name isn't an item,
	/// so reserved row names such as record also give 0.
	/// </summary>
	public uint GetItemID(string strItem)
	{
		if (ItemsNameID.ContainsKey(strItem))
		{
			return (uint)ItemsNameID[strItem];
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// An id above int.MaxValue wraps to a negative int in the cast and finds no entry, so it
	/// returns null like any unknown id.
	/// </summary>
	public string GetItemName(uint item_id)
	{
		int intId = (int)item_id;
		if (ItemGetKey.ContainsKey(intId))
		{
			return ItemGetKey[intId].Name;
		}
		else
		{
			return null;
		}
	}
}
