/// <summary>
/// A choice between two attacks, Attack1 and Attack2, numbered 0 and 1.
/// </summary>
public enum SelectAttack
{
    Attack1,
    Attack2
}
