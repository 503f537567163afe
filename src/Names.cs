/*
 * Supplies string constants used as object names and as keys for stored settings, including
 * per-airplane upgrade keys. The class inherits MonoBehaviour but holds only constants, so callers
 * read them through the type without any instance.
 */
using UnityEngine;

public class Names : MonoBehaviour {

    public const string plane_Magnet = "Plane_Magnet";
    public const string plane_Nitro = "Plane_Nitro";
    public const string plane_Shield = "Plane_Shield";

    /// <summary>
    /// These match Tags.CoinSilver and Tags.CoinGold character for character.
    /// </summary>
    public const string coinSilver = "CoinSilver";
    public const string coinGold = "CoinGold";

    // Prefs(set, get)

    public const string firstGameRun = "FirstGameRun";
    public const string music = "Music";             // Button check music status
    public const string sound = "Sound";             // Button check sound status

    public const string musicValue = "MusicValue";
    public const string soundValue = "SoundValue";

    public const string currentPlayerPlane = "CurrentPlayerPlane";

    /// <summary>
    /// Keys follow the AirPlaneN_Stat pattern for planes 1 to 4 and the stats Speed, Armor and
    /// Battery, twelve keys in all.
    /// </summary>
    public const string airPlane1_Speed = "AirPlane1_Speed";
    public const string airPlane1_Armor = "AirPlane1_Armor";
    public const string airPlane1_Battery = "AirPlane1_Battery";

    public const string airPlane2_Speed = "AirPlane2_Speed";
    public const string airPlane2_Armor = "AirPlane2_Armor";
    public const string airPlane2_Battery = "AirPlane2_Battery";

    public const string airPlane3_Speed = "AirPlane3_Speed";
    public const string airPlane3_Armor = "AirPlane3_Armor";
    public const string airPlane3_Battery = "AirPlane3_Battery";

    public const string airPlane4_Speed = "AirPlane4_Speed";
    public const string airPlane4_Armor = "AirPlane4_Armor";
    public const string airPlane4_Battery = "AirPlane4_Battery";
    /// <summary>
    /// Unlike the keys above, this one carries no plane number.
    /// </summary>
    public const string airplaneSpeed = "AirplaneSpeed";

    public const string sensitivityValue = "SensitivityValue";

}
