/// <summary>
/// Four move directions: Left, Right, Up and Down.
/// </summary>
public enum MoveDirection
{
    Left,
    Right,
    Up,
    Down
}
