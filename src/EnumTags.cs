/// <summary>
/// Lists tag values, with None first so it is the default zero value.
/// </summary>
public enum EnumTags
{
    None,
    GameController,
    Player,
    Enemy,
    Battery,
    Coin,
    CoinSilver,
    CoinGold,
    PowerPickup,
}
