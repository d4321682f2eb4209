/// <summary>
/// Seven fever kinds: Heal, Shield, Fire, Lighting, Sword, Bright and Boomb.
/// </summary>
public enum FeverID
{
    Heal,
    Shield,
    Fire,
    Lighting,
    Sword,
    Bright,
    Boomb
}
