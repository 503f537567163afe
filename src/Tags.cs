/*
 * Lists tag strings for gameplay objects and menu elements as constants; the class inherits
 * MonoBehaviour but needs no instance to read them.
 */
using UnityEngine;

public class Tags : MonoBehaviour
{
    public const string GameController = "GameController";
    public const string Player = "Player";
    public const string Enemy = "Enemy";
    public const string Battery = "Battery";
    public const string Coin = "Coin";
    public const string CoinSilver = "CoinSilver";
    public const string CoinGold = "CoinGold";
    public const string PowerPickup = "PowerPickup";

    /// <summary>
    /// Menu and audio toggle tags; each On/Off pair is two separate tags.
    /// </summary>
    public const string MainMenu = "MainMenu";
    public const string Settings = "Settings";
    public const string Quit = "Quit";
    public const string MusicOn = "MusicOn";
    public const string MusicOff = "MusicOff";
    public const string SoundOn = "SoundOn";
    public const string SoundOff = "SoundOff";
}
