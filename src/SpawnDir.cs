/// <summary>
/// Two spawn sides, Left and Right, numbered 0 and 1.
/// </summary>
public enum SpawnDir { Left, Right }
