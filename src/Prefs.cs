/// <summary>
/// Holds string keys as constants that name settings and progress values: money, current player,
/// mission and level ids, the unlocked level count, slider and toggle values, control type and
/// power-up times. FirstGameRun has the same text as Names.firstGameRun, so both constants name the
/// same entry.
/// </summary>
public class Prefs {

    public const string FirstGameRun = "FirstGameRun";
    public const string MoneyInBank = "MoneyInBank";
    public const string CurrentMoney = "CurrentMoney";
    public const string PlayerId = "PlayerId";
    public const string MissionId = "MissionId";
    public const string LevelId = "LevelId";
    public const string TotalLevelsUnlocked = "TotalLevelsUnlocked";
    public const string SdrTouchPadSenitivityVal = "SdrTouchPadSenitivityVal";
    public const string SdrSfxVal = "SdrSfxVal";
    public const string SdrMusicVal = "SdrMusicVal";
    public const string SdrVignetteVal = "SdrVignetteVal";
    public const string SdrColorSatVal = "SdrColorSatVal";
    public const string TglRain = "TglRain";
    public const string ControlType = "ControlType";
    public const string MagnetTime = "MagnetTime";
    public const string NitroTime = "NitroTime";
    public const string ShieldTime = "ShieldTime";

}
