/*
 * Fixed tuning numbers for coins, batteries, power-up durations, airplane stats and prices, and
 * control mode codes, all compile-time constants read through the type.
 */
using UnityEngine;

public class Values : MonoBehaviour {

    // price
    public const int CoinSilverValue = 1;
    /// <summary>
    /// One gold coin is worth 100 silver coins.
    /// </summary>
    public const int CoinGoldValue = 100;

    // battery
    public const int BatteryType1 = 1;
    public const int BatteryType2 = 2;
    public const int BatteryType3 = 3;

    /// <summary>
    /// Charge per pickup is ten times the battery type, so type 2 gives 20.
    /// </summary>
    public const float BatteryType1Charge = 10.0f;
    public const float BatteryType2Charge = 20.0f;
    public const float BatteryType3Charge = 30.0f;

    /// <summary>
    /// Capacity rises by 50 per type, from 100 to 200.
    /// </summary>
    public const float TotalBattery1Charge = 100.0f;
    public const float TotalBattery2Charge = 150.0f;
    public const float TotalBattery3Charge = 200.0f;

    // power ups
    public const float MagnetTime1 = 5.0f;
    /// <summary>
    /// Magnet, nitro and shield share the same 5, 10 and 15 tiers.
    /// </summary>
    public const float MagnetTime2 = 10.0f;
    public const float MagnetTime3 = 15.0f;

    public const float NitroTime1 = 5.0f;
    public const float NitroTime2 = 10.0f;
    public const float NitroTime3 = 15.0f;

    public const float ShieldTime1 = 5.0f;
    public const float ShieldTime2 = 10.0f;
    public const float ShieldTime3 = 15.0f;

    // airplanes prices
    public const int Airplane1Price = 0;
    /// <summary>
    /// The first airplane costs nothing; its price is an int while the others are floats.
    /// </summary>
    public const float Airplane1Speed = 100.0f;
    public const float Airplane1Armor = 80.0f;
    public const float Airplane1Battery = 80.0f;

    public const float Airplane2Price = 1000.0f;
    public const float Airplane2Speed = 100.0f;
    public const float Airplane2Armor = 120.0f;
    public const float Airplane2Battery = 80.0f;

    public const float Airplane3Price = 5000.0f;
    public const float Airplane3Speed = 120.0f;
    public const float Airplane3Armor = 100.0f;
    public const float Airplane3Battery = 110.0f;

    public const float Airplane4Price = 10000.0f;
    public const float Airplane4Speed = 150.0f;
    public const float Airplane4Armor = 160.0f;
    public const float Airplane4Battery = 140.0f;

    /// <summary>
    /// Control modes are told apart by these codes, 0 and 1.
    /// </summary>
    public const int ControlTypeButtons = 0;
    public const int ControlTypeAccelerometer = 1;

}
