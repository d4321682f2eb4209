/// <summary>
/// Fourteen skills, three of them fever attacks, named as spelled here.
/// </summary>
public enum OhGongSKill
{
    BrokenAttack,
    CirticalAttack,
    Cloud,
    CopyLeft,
    CopyRight,
    Heal,
    Shield,
    StoneSkin,
    SwingArrow,
    SwingAttack,
    BagicAttack,
    FeverLighting,
    FeverSword,
    FeverFire

}
