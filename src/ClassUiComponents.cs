/*
 * Groups references to scene UI objects (panels, buttons, images, sliders and texts) into plain
 * serializable classes nested under ClassUi, so that Unity serializes each group as one field and
 * the Inspector can fill it.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ClassUi
{
    public ClassPanels Panels;
    public ClassButtons Buttons;
    public ClassImages Images;
    public ClassSliders Sliders;
    public ClassTexts Texts;

    /// <summary>
    /// Space(5) only adds a five-pixel gap above this field in the Inspector and does not affect
    /// data.
    /// </summary>
    [Space(5)] public ClassControlTypes ControlTypes;
}
[Serializable]
public class ClassPanels
{
    public GameObject
        Parent,
        MainMenu,
        Garage,
        SelectMode,
        SelectLevel,
        GamePlay,
        SelectColor,
        SelectWheels,
        VehicleUpgrade,
        VehicleStickers,
        LevelComplete,
        Pause,
        Settings,
        Quit;
}
[Serializable]
public class ClassButtons
{
    public Button
        MusicOn,
        MusicOff,
        SoundOn,
        SoundOff,
        ControlTypeButton,
        ControlTypeAccelerometer,
        BuyPlayer;
}
[Serializable]
public class ClassImages
{
    /// <summary>
    /// An array, unlike the single images below, can hold any number of lock images.
    /// </summary>
    public Image[]
        PlayerLock;
    public Image
        BarSpeed,
        BarHandling, 
        BarBattery;
}
[Serializable]
public class ClassSliders
{
    public Slider
        Music,
        Sfx;
}
[Serializable]
public class ClassTexts
{
    /// <summary>
    /// Each field here is an array, so it can hold several text objects rather than one.
    /// </summary>
    public TMP_Text[]
        MoneyInBank,
        MoneyCollected,
        DistanceCovered,
        BatteryChargeAmount;
    
    [Space(5)] public TMP_Text PlayerPrice;

}
