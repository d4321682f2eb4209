/// <summary>
/// Three attack ranges: Short, Middle and Long, numbered 0 to 2.
/// </summary>
public enum AttackType
{
    Short,
    Middle,
    Long,
}
