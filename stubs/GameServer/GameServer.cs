// The stand-in game server (DESIGN.md "The stand-in game server"). Plain HTTP on 127.0.0.1: each
// POST body is an A8_CMD; each of its commands is answered with the next id, cmd_result 0 or the
// refusal the request earns, and the _a message computed from the request and from what earlier
// requests stored. Prices come from the game's own GM tables. Real-money orders are refused: there
// is no billing here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using com.elvodor.model;
using ProtoBuf;
using CR = com.elvodor.model.Command_Result;

public class GameServer : IDisposable
{
    public const uint Arena = 888;          // the level id the arena's requests carry
    const int Avatars = 12;                 // UI_PlayerAvatar_1 to _12
    const ulong GiftWait = 3600, GiftLife = 86400;
    static readonly PlayerStat[] Players = ReadFileTool.AddressToClasses<PlayerStat>("data/players1");
    static readonly PlayerStat_Goods[] Goods = ReadFileTool.AddressToClasses_Goods<PlayerStat_Goods>("Data/Goods");
    static readonly PlayerStat_CommLevelSetting[] Settings = ReadFileTool.AddressToClasses_CommSetting<PlayerStat_CommLevelSetting>("Data/CommLevelSetting");
    static readonly int Levels = JsonDocument.Parse(((UnityEngine.TextAsset)UnityEngine.Resources.Load("Data/progression")).text).RootElement.EnumerateObject().Count();

    public readonly State Data = new State();
    public TextWriter Log = Console.Out;
    readonly TcpListener listener;
    readonly string file;

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }
    public string Url { get { return "http://127.0.0.1:" + Port; } }

    // GameServer [port [state file]]: port 0 takes a free one; a state file keeps the users between runs.
    public static void Main(string[] args)
    {
        GameServer server = Start(args.Length > 0 ? int.Parse(args[0]) : 8007, args.Length > 1 ? args[1] : null);
        server.Log.WriteLine("server: listening on " + server.Url);
        Thread.Sleep(Timeout.Infinite);
    }

    public static GameServer Start(int port, string file = null)
    {
        GameServer server = new GameServer(port, file);
        server.listener.Start();
        new Thread(server.Accept) { IsBackground = true }.Start();
        return server;
    }

    GameServer(int port, string file)
    {
        this.file = file;
        if (file != null && File.Exists(file)) using (Stream s = File.OpenRead(file)) Data = Serializer.Deserialize<State>(s);
        listener = new TcpListener(IPAddress.Loopback, port);
    }

    public void Stop() { listener.Stop(); }
    public void Dispose() { Stop(); }

    void Accept()
    {
        try
        {
            for (;;)
            {
                TcpClient c = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(_ => Answer(c));
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
    }

    // One exchange a connection: the request's body in, the answer out.
    void Answer(TcpClient c)
    {
        using (c)
        {
            try
            {
                NetworkStream s = c.GetStream();
                byte[] body = ReadBody(s), reply = new byte[0];
                if (body == null) return;
                string status = "200 OK";
                try { reply = Handle(body); }
                catch (Exception e) { Log.WriteLine("server: bad request: " + e.Message); status = "400 Bad Request"; }
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: application/octet-stream\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n");
                s.Write(head, 0, head.Length);
                s.Write(reply, 0, reply.Length);
            }
            catch (IOException) { }
        }
    }

    // Null when the connection closes before a request.
    static byte[] ReadBody(Stream s)
    {
        StringBuilder head = new StringBuilder();
        while (head.Length < 4 || head.ToString(head.Length - 4, 4) != "\r\n\r\n")
        {
            int b = s.ReadByte();
            if (b < 0) return null;
            head.Append((char)b);
        }
        int length = 0;
        foreach (string line in head.ToString().Split('\n'))
            if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
        byte[] body = new byte[length];
        for (int n = 0; n < length; )
        {
            int r = s.Read(body, n, length - n);
            if (r <= 0) return null;
            n += r;
        }
        return body;
    }

    public byte[] Handle(byte[] body)
    {
        A8_CMD request = P<A8_CMD>(body), answer = new A8_CMD();
        lock (Data)
        {
            answer.user_id = request.user_id;
            foreach (CMD c in request.cmd_list)
            {
                CMD a = new CMD { cmd_id = c.cmd_id + 1 };
                object m = null;
                try { a.cmd_parameter = B(m = Run(c.cmd_id, request, c.cmd_parameter ?? new byte[0])); }
                catch (Refused r) { a.cmd_result = (uint)r.Code; }
                catch (Exception e) { Log.WriteLine("server: cmd " + c.cmd_id + ": " + e.Message); a.cmd_result = (uint)CR.cmd_parameter_error; }
                answer.cmd_list.Add(a);
                Log.WriteLine("server: user " + request.user_id + " cmd " + c.cmd_id + " -> " + a.cmd_id + " " + (CR)a.cmd_result + (m is KnightmareSaveData ? " version " + ((KnightmareSaveData)m).version : ""));
            }
            if (file != null) using (Stream s = File.Create(file)) Serializer.Serialize(s, Data);
        }
        return B(answer);
    }

    object Run(uint cmd, A8_CMD request, byte[] p)
    {
        if (cmd == 1) return Register(request.key);
        Check(cmd != 7, CR.cmd_recharge_error);   // a real-money order: no billing here
        User u = Find(cmd == 3 ? P<Login_r_Parameters>(p).user_id : request.user_id);
        Check(u != null, CR.cmd_user_not_found);
        switch (cmd)
        {
            case 3:
                Check(request.key != null && u.Key != null && request.key.SequenceEqual(u.Key), CR.cmd_auth_error);   // the key the device registered with
                u.LastLogin = Now;
                return new Login_a_Parameters { user_info = Info(u, true) };
            case 5: return Purchase(u, P<Purchase_r_Parameters>(p));
            case 9: return Rank(u, P<Rank_r_Parameters>(p));
            case 13: return Invite(u, P<Friend_Invite_r_Parameters>(p).friend_id);
            case 15:
                string name = Encoding.UTF8.GetString(P<UserInfo>(p).nickname ?? new byte[0]).Trim();
                Check(name != "", CR.cmd_parameter_error);
                u.Name = name;
                return Info(u, false);
            case 17: return SaveData(u, P<KnightmareSaveData>(p));
            case 19:
                int icon = P<UserInfo>(p).icon_id;
                Check(icon >= 0 && icon < Avatars, CR.cmd_parameter_error);
                u.Icon = icon;
                return Info(u, false);
            case 23: return Friends(u);
            case 25:
                User other = Find(P<UserInfo>(p).user_id);
                Check(other != null, CR.cmd_user_not_found);
                return Info(other, other == u);
            case 27:
                Friend_Recommand_a_Parameters recommand = new Friend_Recommand_a_Parameters();
                recommand.recommand_list.AddRange(Data.Users.Where(o => o != u && !u.Friends.Contains(o.Id)).OrderByDescending(o => o.LastLogin)
                    .Take((int)P<Friend_Recommand_r_Parameters>(p).req_count).Select(Unit));
                return recommand;
            case 29: return MailList(u, P<MailList_r_Parameters>(p).req_mail_type);
            case 31: return ReadMail(u, P<MailRead_r_Parameters>(p).mail_id);
            case 33:
                MailOf(u, P<MailDel_r_Parameters>(p).mail_id).mail_flag = (uint)Mail_Flag.mail_del;
                return new MailDel_a_Parameters();
            case 35: return Sign(u);
            case 37: return Enter(u, P<EnterLevel_r_Parameters>(p));
            case 39: return EndLevel(u, P<EndLevel_r_Parameters>(p).level_score);
            case 41: return new Achievement_a_Parameters { achievment_reward = Claim(u, u.Achievements, P<Achievement_r_Parameters>(p).achievement_id, false) };
            case 43:
                if (u.TaskDay != Today) { u.TaskDay = Today; u.Tasks.Clear(); }
                Claim(u, u.Tasks, P<Daily_Task_r_Parameters>(p).task_id, true);
                return new Daily_Task_a_Parameters();
            case 45: return Revive(u, P<Arena_Revive_r_Parameters>(p));
            case 47: return Recover(u, P<Strlength_Recover_r_Parameter>(p));
            case 49:
                uint chapter = P<Arena_Chapter_Finish_r_Parameter>(p).chapter_id;
                PlayerStat done = Row("CompleteReward", (int)chapter);
                Check(done != null, CR.cmd_level_not_found);
                return new Arena_Chapter_Finish_a_Parameter { chapter_id = chapter, chapter_reward = new Reward_Info_Parameters { arena_scores = (uint)done.Price } };
            case 51:
                Update_Equip_r_Parameter equip = P<Update_Equip_r_Parameter>(p);
                Check(equip.equit_list.All(i => i.item_id == 0 || ItemRow(i.item_id) != null), CR.cmd_item_not_exist);
                u.Equip = equip.equit_list.Select(i => i.item_id).ToList();
                Update_Equip_a_Parameter equipped = new Update_Equip_a_Parameter();
                equipped.equit_list.AddRange(equip.equit_list);
                return equipped;
            case 55: return Gift(u, P<Friend_Interactive_r_Parameter>(p).friend_id);
            case 57:
                Player_Assist_List_a_Parameter assist = new Player_Assist_List_a_Parameter();
                foreach (User o in Data.Users.Where(o => o != u).OrderByDescending(o => u.Friends.Contains(o.Id)).ThenByDescending(o => o.LastLogin))
                {
                    Assist_Unit a = new Assist_Unit { user_id = o.Id, nickname = Name(o), icon_id = o.Icon, is_friend = u.Friends.Contains(o.Id) ? 1u : 0u };
                    a.user_equip.AddRange(o.Equip.Select(id => new Item { item_id = id }));
                    assist.assist_list.Add(a);
                }
                return assist;
            case 59: return BuyGoods(u, P<Buy_Goods_r_Parameter>(p));
            case 67:
                u.Trans.AddRange(P<UpdateTrans_r_Parameter>(p).translist);
                return null;
            case 69: return Activity(u, P<UpdateActivity_Status_r_Parameter>(p));
            case 75:
                DeviceInfo device = P<Reg_r_Parameters>(p).dev_info;
                u.Key = device != null && device.Unique_id != null ? device.Unique_id : request.key;
                return new Reg_a_Parameters { user_id = u.Id };
        }
        throw new Refused(CR.cmd_parameter_error);
    }

    Reg_a_Parameters Register(byte[] key)
    {
        User u = new User { Id = Data.NextUser++, Key = key, LastLogin = Now };
        u.Levels.Points = Max(0);
        u.Arena.Points = Max(1);
        Data.Users.Add(u);
        Send(u.Id, null, Mail_Type.mail_comm, "Announcement", Data.Notice, 0);
        Send(u.Id, null, Mail_Type.mail_reward, "Welcome gift", "A gift for a new knight.", 0, new Mail_Attachment_Parameters { coins = 500, crystals = 10 });
        Log.WriteLine("server: registered user " + u.Id);
        return new Reg_a_Parameters { user_id = u.Id };
    }

    // The user's own view holds the wallet, save data, items and activity states; another's only what others see.
    UserInfo Info(User u, bool own)
    {
        UserInfo i = new UserInfo { user_id = u.Id, nickname = Name(u), icon_id = u.Icon, arena_score = (int)u.Scores, last_login_time = u.LastLogin };
        i.user_equip.AddRange(u.Equip.Where(id => id != 0).Select(id => new Item { item_id = id, item_count = 1 }));
        if (!own) return i;
        i.crystal = (int)u.Crystals;
        i.coins = (int)u.Coins;
        i.user_bin = u.Bin == null ? null : B(u.Bin);
        i.user_item_list.AddRange(u.Items.Select(id => new Item { item_id = id, item_count = 1 }));
        i.comm_strlength_info = Stamina(u, 0);
        i.arena_strlength_info = Stamina(u, 1);
        i.daily_sign = new Daily_Signed_Info { today_signed = u.SignDay == Today ? 1u : 0u, signed_days = SignedDays(u) };
        for (uint id = 1; id <= 6; id++)
        {
            if (id == 2 && u.WeekCard == null) continue;
            i.activity_info.Add(new ActivityInfo { activity_id = id, activity_status = Status(u, id), activity_parameters = id == 2 ? B(u.WeekCard) : null });
        }
        return i;
    }

    // 1 first-recharge gift: 0 none, 1 to collect, 2 collected; 2 week card: 0 over, 1 to collect
    // today, 2 collected today; 3-6 free rewards: 2 collected today.
    uint Status(User u, uint id)
    {
        ulong day;
        bool today = u.Claimed.TryGetValue(id, out day) && day == Today;
        if (id == 1) return u.FirstRecharge;
        if (id == 2) return u.WeekCard.left_days == 0 ? 0u : today ? 2u : 1u;
        return today ? 2u : 0u;
    }

    // Collecting (status 2): the first-recharge gift as the game grants it, the week card's daily
    // crystals, and the free rewards once a day: 3 coins, 4 crystals (the game reads them from the
    // coins field), 5 and 6 a level and an arena stamina point.
    UpdateActivity_Status_a_Parameter Activity(User u, UpdateActivity_Status_r_Parameter r)
    {
        uint id = r.activity_id;
        Check(r.activity_status == 2 && id >= 1 && id <= 6, CR.cmd_parameter_error);
        Check(id != 1 || u.FirstRecharge == 1, CR.cmd_parameter_error);
        Check(id != 2 || (u.WeekCard != null && u.WeekCard.left_days > 0), CR.cmd_parameter_error);
        Check(Status(u, id) != 2, CR.cmd_today_has_signed);
        Reward_Info_Parameters reward = new Reward_Info_Parameters();
        if (id == 1) { u.FirstRecharge = 2; reward.crystals = 128; reward.coins = 4888; }
        if (id == 2) { u.WeekCard.left_days--; u.WeekCard.last_draw_time = Now; reward.crystals = 50; }
        if (id == 3) reward.coins = 500;
        if (id == 4) { reward.coins = 10; u.Crystals += 10; }
        int pool = id == 6 ? 1 : 0;
        if ((id == 5 || id == 6) && Strength(u, pool) < Max(pool)) AddStamina(u, pool, 1);
        if (id != 4) Grant(u, reward);
        u.Claimed[id] = Today;
        return new UpdateActivity_Status_a_Parameter { activity_id = id, activity_status = Status(u, id), activity_reward = reward };
    }

    // A newer copy is kept, with the achievements and progression a forced save leaves out; its
    // wallet is the user's.
    KnightmareSaveData SaveData(User u, KnightmareSaveData d)
    {
        if (u.Bin == null || d.version > u.Bin.version)
        {
            if (u.Bin != null && d.achievements.Count == 0 && d.progression.Count == 0)
            {
                d.achievements.AddRange(u.Bin.achievements);
                d.progression.AddRange(u.Bin.progression);
            }
            u.Bin = d;
            u.Coins = d.wallet;
            u.Crystals = d.walletzuanshi;
            u.Scores = d.tournamentjifen;
        }
        return u.Bin;
    }

    // An item row of the table at the price in its currency: g coins, z crystals, j arena scores.
    Purchase_a_Parameters Purchase(User u, Purchase_r_Parameters r)
    {
        PlayerStat item = ItemRow(r.item_id);
        Check(item != null, CR.cmd_item_not_exist);
        Money cost = r.cost_money ?? new Money();
        uint price = (uint)item.Price;
        uint coins = item.Currency == "g" ? price : 0, crystals = item.Currency == "z" ? price : 0, scores = item.Currency == "j" ? price : 0;
        Check(cost.coins == coins && cost.crystals == crystals && cost.scores == scores, CR.cmd_parameter_error);
        Pay(u, coins, crystals, scores);
        if (!u.Items.Contains(r.item_id)) u.Items.Add(r.item_id);
        return new Purchase_a_Parameters { item_id = r.item_id };
    }

    // Goods: price [coins, crystals, arena scores, money]; a money price is refused. item_list is a
    // currency and amount (1 crystals, 2 arena scores, 3 coins), a service ([0, 1]) or item ids.
    Buy_Goods_a_Parameter BuyGoods(User u, Buy_Goods_r_Parameter r)
    {
        PlayerStat_Goods g = Goods.FirstOrDefault(x => x.goods_id == r.goods_id.ToString());
        Check(g != null, CR.cmd_item_not_exist);
        uint n = Math.Max(r.goods_count, 1);
        uint[] price = Numbers(g.goods_price), list = Numbers(g.item_list);
        Check(price[3] == 0, CR.cmd_recharge_error);
        Pay(u, price[0] * n, price[1] * n, price[2] * n);
        Reward_Info_Parameters reward = new Reward_Info_Parameters();
        if (list.Length == 2 && list[0] == 1) reward.crystals = list[1] * n;
        if (list.Length == 2 && list[0] == 2) reward.arena_scores = list[1] * n;
        if (list.Length == 2 && list[0] == 3) reward.coins = list[1] * n;
        if (list.Length > 2) reward.item_list.AddRange(list.Select(id => new Item { item_id = id, item_count = 1 }));
        Grant(u, reward);
        return new Buy_Goods_a_Parameter { goods_id = r.goods_id, goods_count = n, goods_cost = new Money { coins = price[0] * n, crystals = price[1] * n, scores = price[2] * n }, goods_reward = reward };
    }

    // The days of the sign-in run signed, today's included: a run goes on from yesterday, starts
    // again after its last day, and ends on a day missed.
    static uint SignedDays(User u)
    {
        if (u.SignDay == Today) return u.SignCount;
        return u.SignDay == Today - 1 ? u.SignCount % (uint)Players.Count(x => x.name == "dailysign") : 0;
    }

    Daily_signed_a_Parameters Sign(User u)
    {
        Check(u.SignDay != Today, CR.cmd_today_has_signed);
        u.SignCount = SignedDays(u) + 1;
        u.SignDay = Today;
        PlayerStat day = Row("dailysign", (int)u.SignCount);
        Reward_Info_Parameters reward = new Reward_Info_Parameters { coins = day.Currency == "icon_coins" ? (uint)day.Price : 0, crystals = day.Currency == "zuanshi" ? (uint)day.Price : 0 };
        Grant(u, reward);
        return new Daily_signed_a_Parameters { sign_reward = reward };
    }

    // The "record" rows: achievements up to 100, daily tasks above; gold, crystals, arena scores.
    Reward_Info_Parameters Claim(User u, List<uint> done, uint id, bool daily)
    {
        PlayerStat row = Row("record", (int)id);
        Check(row != null && (id > 100) == daily, CR.cmd_item_not_exist);
        Check(!done.Contains(id), daily ? CR.cmd_task_finished_alread : CR.cmd_achievement_finished_alread);
        done.Add(id);
        Reward_Info_Parameters reward = new Reward_Info_Parameters { coins = (uint)row.Gold, crystals = (uint)row.Zuanshi, arena_scores = (uint)row.Price };
        Grant(u, reward);
        return reward;
    }

    EnterLevel_a_Parameters Enter(User u, EnterLevel_r_Parameters r)
    {
        Check(IsLevel((int)r.level_id), CR.cmd_level_not_found);
        int pool = r.level_id == Arena ? 1 : 0;
        Check(Strength(u, pool) > 0, CR.cmd_strlength_not_enough);
        Check(r.assist_id == 0 || Find(r.assist_id) != null, CR.cmd_friend_not_found);
        PoolOf(u, pool).Points--;
        if (pool == 1) u.Revives = 0;
        return new EnterLevel_a_Parameters { level_id = r.level_id, strlength_cost = 1, strlength_left = PoolOf(u, pool).Points };
    }

    EndLevel_a_Parameters EndLevel(User u, LevelScore s)
    {
        Check(s != null && IsLevel(s.level_id), CR.cmd_level_not_found);
        LevelScore best;
        if (!u.Best.TryGetValue(s.level_id, out best) || s.level_score > best.level_score) u.Best[s.level_id] = best = s;
        return new EndLevel_a_Parameters { level_score = best, level_rank = RankOf(u, s.level_id, Board(s.level_id, null)) };
    }

    // Best scores on the level, highest first; friend_rank limits it to the user and friends.
    Rank_a_Parameters Rank(User u, Rank_r_Parameters r)
    {
        List<User> board = Board((int)r.level_id, r.friend_rank != 0 ? u : null);
        Rank_a_Parameters a = new Rank_a_Parameters { self_rank = RankOf(u, (int)r.level_id, board) };
        for (int i = (int)Math.Max(r.rank_from, 1) - 1; i < board.Count && i < r.rank_to; i++) a.rank_list.Add(RankOf(board[i], (int)r.level_id, board));
        return a;
    }

    List<User> Board(int level, User friendsOf)
    {
        return Data.Users.Where(o => o.Best.ContainsKey(level) && (friendsOf == null || o == friendsOf || friendsOf.Friends.Contains(o.Id)))
            .OrderByDescending(o => o.Best[level].level_score).ThenBy(o => o.Id).ToList();
    }

    static Rank_Unit RankOf(User o, int level, List<User> board)
    {
        LevelScore s;
        o.Best.TryGetValue(level, out s);
        int at = board.IndexOf(o);
        return new Rank_Unit { user_id = o.Id, nickname = Name(o), icon_id = o.Icon, level_score = s == null ? 0 : s.level_score, chapter_count = s == null ? 0 : s.chapter_count, rank_index = at < 0 ? -1 : at + 1 };
    }

    // The n-th revive of an arena run costs the n-th Fuhuotour row in crystals.
    Arena_Revive_a_Parameters Revive(User u, Arena_Revive_r_Parameters r)
    {
        Check(r.revive_count <= Players.Count(x => x.name == "Fuhuotour"), CR.cmd_revive_count_max);
        Check(r.revive_count == u.Revives + 1, CR.cmd_revive_count_error);
        uint price = (uint)Row("Fuhuotour", (int)r.revive_count).Price;
        Pay(u, 0, price, 0);
        u.Revives = r.revive_count;
        return new Arena_Revive_a_Parameters { revive_count = r.revive_count, revive_cost = new Money { crystals = price } };
    }

    // The n-th refill of the day costs the n-th Tilihuifu (arena) or Tilihuifu_PVE row in crystals
    // and gives its Otherdata in stamina.
    Strlength_Recover_a_Parameter Recover(User u, Strlength_Recover_r_Parameter r)
    {
        int pool = r.level_id == Arena ? 1 : 0;
        string table = pool == 1 ? "Tilihuifu" : "Tilihuifu_PVE";
        Pool s = PoolOf(u, pool);
        if (s.BoughtDay != Today) { s.BoughtDay = Today; s.Bought = 0; }
        Check(r.recover_count <= Math.Min(Players.Count(x => x.name == table), int.Parse(Settings[pool].strlength_recover_count_max)), CR.cmd_strlengthrecover_count_max);
        Check(r.recover_count == s.Bought + 1, CR.cmd_strlengthrecover_count_error);
        PlayerStat row = Row(table, (int)r.recover_count);
        Pay(u, 0, (uint)row.Price, 0);
        s.Bought++;
        AddStamina(u, pool, (uint)row.Otherdata);
        return new Strlength_Recover_a_Parameter { recover_count = r.recover_count, level_id = r.level_id, recover_cost = new Money { crystals = (uint)row.Price } };
    }

    // Stamina refills a point each recovery period up to its cap (CommLevelSetting: row 1 levels, row 2 arena).
    uint Strength(User u, int pool)
    {
        Pool s = PoolOf(u, pool);
        uint max = Max(pool), speed = uint.Parse(Settings[pool].strlength_recover_speed);
        ulong now = Now;
        if (s.Points < max)
        {
            ulong add = Math.Min((now - s.Since) / speed, max - s.Points);
            s.Points += (uint)add;
            s.Since += add * speed;
        }
        if (s.Points >= max) s.Since = now;
        return s.Points;
    }

    // A pool's points and its refills today.
    StrlengthInfo Stamina(User u, int pool)
    {
        Pool s = PoolOf(u, pool);
        return new StrlengthInfo { cur_strlength = Strength(u, pool), strlength_buy_count = s.BoughtDay == Today ? s.Bought : 0 };
    }

    // A gift or a refill may take stamina past its cap.
    void AddStamina(User u, int pool, uint points) { PoolOf(u, pool).Points = Strength(u, pool) + points; }

    static uint Max(int pool) { return uint.Parse(Settings[pool].strlength_max); }
    static Pool PoolOf(User u, int pool) { return pool == 1 ? u.Arena : u.Levels; }

    Friend_Invite_a_Parameters Invite(User u, uint id)
    {
        User f = Find(id);
        Check(f != null, CR.cmd_user_not_found);
        Check(f != u, CR.cmd_parameter_error);
        Check(!u.Friends.Contains(id), CR.cmd_friend_add_alread);
        Check(!Data.Mails.Any(m => m.receiver_id == id && m.sender_id == u.Id && m.mail_type == (uint)Mail_Type.mail_friend_req && m.mail_flag == 0), CR.cmd_friend_invite_alread);
        Send(id, u, Mail_Type.mail_friend_req, "", "", 0);
        return new Friend_Invite_a_Parameters();
    }

    // A stamina gift: a mail to the friend, once an hour a friend.
    Friend_Interactive_a_Parameter Gift(User u, uint id)
    {
        Check(u.Friends.Contains(id), CR.cmd_friend_not_found);
        ulong sent;
        Check(!u.Gifts.TryGetValue(id, out sent) || Now - sent >= GiftWait, CR.cmd_interactive_alread);
        u.Gifts[id] = Now;
        Send(id, u, Mail_Type.mail_friend_interactive, "", "", Now + GiftLife);
        return new Friend_Interactive_a_Parameter { friend_id = id };
    }

    Friends_List_a Friends(User u)
    {
        Friends_List_a a = new Friends_List_a();
        foreach (User f in u.Friends.Select(Find).Where(f => f != null))
        {
            Friend_Unit unit = Unit(f);
            ulong sent;
            u.Gifts.TryGetValue(f.Id, out sent);
            unit.can_interactive = Now - sent >= GiftWait ? 1u : 0u;
            unit.last_interactive_time = sent;
            a.friends.Add(unit);
        }
        return a;
    }

    static Friend_Unit Unit(User o)
    {
        Friend_Unit unit = new Friend_Unit { user_id = o.Id, nickname = Name(o), icon_id = o.Icon, last_login_time = o.LastLogin };
        unit.user_equip.AddRange(o.Equip.Where(id => id != 0).Select(id => new Item { item_id = id }));
        return unit;
    }

    // The user's mails of the kinds in the mask (Mail_Type bits), newest first; expired_time goes out
    // as the seconds left.
    MailList_a_Parameters MailList(User u, uint kinds)
    {
        MailList_a_Parameters a = new MailList_a_Parameters();
        foreach (Mail m in Data.Mails.Where(m => m.receiver_id == u.Id && m.mail_flag != (uint)Mail_Flag.mail_del && (m.mail_type & kinds) != 0 && (m.expired_time == 0 || m.expired_time > Now)).Reverse())
        {
            Mail copy = Serializer.DeepClone(m);
            if (m.expired_time != 0) copy.expired_time = (uint)(m.expired_time - Now);
            a.mail_list.Add(copy);
        }
        return a;
    }

    // Reading a friend request accepts it; reading a stamina gift collects it (strlength_accept_max a
    // day); reading a reward mail grants its attachment (a new one only, so once).
    MailRead_a_Parameters ReadMail(User u, ulong id)
    {
        Mail m = MailOf(u, id);
        Check(m.mail_flag == (uint)Mail_Flag.mail_new || m.mail_type == (uint)Mail_Type.mail_comm, CR.cmd_mail_not_exist);
        if (m.mail_type == (uint)Mail_Type.mail_friend_req)
        {
            User f = Find(m.sender_id);
            Check(f != null, CR.cmd_user_not_found);
            Check(!u.Friends.Contains(f.Id), CR.cmd_friend_add_alread);
            u.Friends.Add(f.Id);
            f.Friends.Add(u.Id);
        }
        if (m.mail_type == (uint)Mail_Type.mail_friend_interactive)
        {
            if (u.AcceptDay != Today) { u.AcceptDay = Today; u.Accepted = 0; }
            Check(u.Accepted < uint.Parse(Settings[0].strlength_accept_max), CR.cmd_interactive_accept_max);
            u.Accepted++;
            AddStamina(u, 0, 1);
        }
        if (m.mail_type == (uint)Mail_Type.mail_reward)
        {
            Mail_Attachment_Parameters gift = P<Mail_Attachment_Parameters>(m.attachment);
            Reward_Info_Parameters reward = new Reward_Info_Parameters { coins = gift.coins, crystals = gift.crystals, arena_scores = gift.arena_scores };
            reward.item_list.AddRange(gift.item_list);
            Grant(u, reward);
        }
        m.mail_flag = (uint)Mail_Flag.mail_read;
        return new MailRead_a_Parameters { mail_id = id };
    }

    Mail MailOf(User u, ulong id)
    {
        Mail m = Data.Mails.FirstOrDefault(x => x.mail_id == id && x.receiver_id == u.Id && x.mail_flag != (uint)Mail_Flag.mail_del);
        Check(m != null, CR.cmd_mail_not_exist);
        return m;
    }

    void Send(uint to, User from, Mail_Type type, string title, string content, ulong expires, Mail_Attachment_Parameters gift = null)
    {
        Data.Mails.Add(new Mail
        {
            mail_id = Data.NextMail++, receiver_id = to, sender_id = from == null ? 0 : from.Id, sender_name = Name(from), icon_id = from == null ? 0 : (uint)from.Icon,
            mail_type = (uint)type, title = Encoding.UTF8.GetBytes(title), content = Encoding.UTF8.GetBytes(content), attachment = gift == null ? new byte[0] : B(gift), create_time = Now, expired_time = (uint)expires
        });
    }

    static void Pay(User u, uint coins, uint crystals, uint scores)
    {
        Check(u.Coins >= coins, CR.cmd_coins_not_enough);
        Check(u.Crystals >= crystals, CR.cmd_crystal_not_enough);
        Check(u.Scores >= scores, CR.cmd_arena_score_not_enough);
        u.Coins -= coins;
        u.Crystals -= crystals;
        u.Scores -= scores;
    }

    static void Grant(User u, Reward_Info_Parameters r)
    {
        u.Coins += r.coins;
        u.Crystals += r.crystals;
        u.Scores += r.arena_scores;
        foreach (Item i in r.item_list) if (!u.Items.Contains(i.item_id)) u.Items.Add(i.item_id);
    }

    public User Find(uint id) { return Data.Users.FirstOrDefault(x => x.Id == id); }
    static bool IsLevel(int id) { return id == Arena || (id >= 1 && id <= Levels); }
    static PlayerStat ItemRow(uint id) { return Players.FirstOrDefault(x => x.id != 0 && x.id == id); }
    static PlayerStat Row(string name, int level) { return Players.FirstOrDefault(x => x.name == name && x.level == level); }
    static uint[] Numbers(string list) { return list.Trim('[', ']').Split(',').Select(uint.Parse).ToArray(); }
    static byte[] Name(User u) { return Encoding.UTF8.GetBytes(u == null ? "" : u.Name); }
    static ulong Now { get { return (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }
    static ulong Today { get { return (ulong)(DateTime.Now.Date - new DateTime(1970, 1, 1)).Days; } }
    static void Check(bool ok, CR refusal) { if (!ok) throw new Refused(refusal); }
    static T P<T>(byte[] b) { return Serializer.Deserialize<T>(new MemoryStream(b)); }

    static byte[] B(object message)
    {
        MemoryStream s = new MemoryStream();
        if (message != null) Serializer.NonGeneric.Serialize(s, message);
        return s.ToArray();
    }

    class Refused : Exception
    {
        public readonly CR Code;
        public Refused(CR code) { Code = code; }
    }

    // What the requests stored; written to the state file after each request when there is one.
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class State
    {
        public uint NextUser = 1;
        public ulong NextMail = 1;
        public string Notice = "Welcome, knight! This is the stand-in server: no billing, so no real-money orders.";
        public List<User> Users = new List<User>();
        public List<Mail> Mails = new List<Mail>();
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class User
    {
        public uint Id;
        public byte[] Key;
        public string Name = "";
        public int Icon;
        public uint Coins, Crystals, Scores;
        public KnightmareSaveData Bin;
        public List<uint> Items = new List<uint>(), Equip = new List<uint>(), Friends = new List<uint>(), Achievements = new List<uint>(), Tasks = new List<uint>();
        public ulong LastLogin, SignDay, TaskDay, AcceptDay;
        public uint SignCount, Accepted, Revives, FirstRecharge;
        public Pool Levels = new Pool(), Arena = new Pool();
        public Dictionary<int, LevelScore> Best = new Dictionary<int, LevelScore>();
        public Dictionary<uint, ulong> Gifts = new Dictionary<uint, ulong>(), Claimed = new Dictionary<uint, ulong>();
        public InvestmentActivity WeekCard;
        public List<KnightmareTrans> Trans = new List<KnightmareTrans>();
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class Pool
    {
        public uint Points, Bought;
        public ulong Since, BoughtDay;
    }
}
