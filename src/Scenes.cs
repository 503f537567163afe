/// <summary>
/// Maps scene roles to scene name strings; Scene2 and Scene3 hold the same name, so both refer to
/// one scene.
/// </summary>
public class Scenes
{
    public const string MainMenu = "S1_MainMenu";
    public const string SelectMission = "S2_SelectMission";
    public const string SelectLevel = "S2_SelectLevel";
    public const string Scene1 = "S3_CityToy";
    public const string Scene2 = "S3_GamePlay";
    public const string Scene3 = "S3_GamePlay";
}
