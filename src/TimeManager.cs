using UnityEngine;

/// <summary>
/// Stamina (tili) for levels (tilizhi_PVE) and for the tournament (tilizhi), each refilling one
/// point per recovery period up to its cap (GM's CommLevelSetting rows), and the restarts
/// (Fuhuocishu) and friend-help restarts (Xiezhucishu) left in a run. Made on first use and kept
/// across scenes.
/// </summary>
public class TimeManager : Singleton<TimeManager> {
    public static int tilizhi;
    public static int tilizhi_PVE;

    public int tilishangxian = 3;
    // Seconds to the next level stamina point.
    public float tilitime;
    public float m_MaxPVETime;
    public int Fuhuocishu;
    public int FuhuocishuShangxian;
    public int Xiezhucishu;
    public int XiezhucishuShangxian = 3;
    // The tournament stamina: time to its next point ("    max" when full) and "count/cap".
    public string tilizhiStr = string.Empty;
    public string tilizhishuStr = string.Empty;
    // The same for the level stamina.
    public string tilizhiStr_PVE = string.Empty;
    public string tilizhishuStr_PVE = string.Empty;

    private int maxPVE;
    private float tournamentTime;
    private float maxTournamentTime;

    public static TimeManager intance {
        get { return Instance; }
    }

    /// <summary>
    /// The stamina pools come from the login (BackendInterface.SetUserInfo).
    /// </summary>
    void Start() {
        GM.commlvset_Parameters levelSetting = GM.intance.commlvsetKey[0];
        maxPVE = int.Parse(levelSetting.strlength_max);
        m_MaxPVETime = float.Parse(levelSetting.strlength_recover_speed);
        FuhuocishuShangxian = int.Parse(levelSetting.level_recover_max);
        maxTournamentTime = float.Parse(GM.intance.commlvsetKey_pvp[1].strlength_recover_speed);
        tilitime = m_MaxPVETime;
        tournamentTime = maxTournamentTime;
        Fuhuocishu = FuhuocishuShangxian;
        Xiezhucishu = XiezhucishuShangxian;
    }

    void Update() {
        tilitime = Recover(ref tilizhi_PVE, maxPVE, tilitime, m_MaxPVETime);
        tournamentTime = Recover(ref tilizhi, tilishangxian, tournamentTime, maxTournamentTime);
        tilizhishuStr = tilizhi + "/" + tilishangxian;
        tilizhiStr = Countdown(tilizhi, tilishangxian, tournamentTime);
        tilizhishuStr_PVE = tilizhi_PVE + "/" + maxPVE;
        tilizhiStr_PVE = Countdown(tilizhi_PVE, maxPVE, tilitime);
    }

    // "mm:ss" to the next point, or "    max" when the pool is full.
    private static string Countdown(int tili, int max, float left) {
        return tili >= max ? "    max" : string.Format("{0:00}:{1:00}", (int)left / 60, (int)left % 60);
    }

    /// <summary>
    /// Counts down in real time, so stamina also refills while the game is paused. A full pool
    /// holds the clock at a whole period.
    /// </summary>
    private float Recover(ref int tili, int max, float left, float period) {
        if (tili >= max) {
            return period;
        }
        left -= RealTime.deltaTime;
        if (left <= 0) {
            tili++;
            left += period;
        }
        return left;
    }
}
