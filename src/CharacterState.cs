/// <summary>
/// Ten character states: Idle, Move, three attacks, Dead and four skills.
/// </summary>
public enum CharacterState
{
    Idle,
    Move,
    Attack1,
    Attack2,
    Attack3,
    Dead,
    Skill2,
    Skill3,
    Skill4,
    Skill5,
}
