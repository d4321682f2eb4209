/// <summary>
/// Stage kinds Non, Item and Boss; StageIcon picks its sprites from these.
/// </summary>
public enum SpecialStage
{
    Non,
    Item,
    Boss
}
