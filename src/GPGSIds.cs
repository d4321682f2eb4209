/// <summary>
/// String constants for ten stage-clear achievements, stages 100 through 900 plus 999, and one
/// high-score leaderboard. Each value is its constant's name in uppercase followed by _ID. Because
/// they are const, the strings are copied into calling assemblies at compile time, so changing a
/// value means rebuilding every assembly that uses it.
/// </summary>
public static class GPGSIds
{
    public const string achievement_stage_400_clear = "ACHIEVEMENT_STAGE_400_CLEAR_ID";
    public const string achievement_stage_300_clear = "ACHIEVEMENT_STAGE_300_CLEAR_ID";
    public const string achievement_stage_200_clear = "ACHIEVEMENT_STAGE_200_CLEAR_ID";
    public const string achievement_stage_100_clear = "ACHIEVEMENT_STAGE_100_CLEAR_ID";
    public const string leaderboard_high_score = "LEADERBOARD_HIGH_SCORE_ID";
    public const string achievement_stage_900_clear = "ACHIEVEMENT_STAGE_900_CLEAR_ID";
    public const string achievement_stage_800_clear = "ACHIEVEMENT_STAGE_800_CLEAR_ID";
    public const string achievement_stage_700_clear = "ACHIEVEMENT_STAGE_700_CLEAR_ID";
    public const string achievement_stage_600_clear = "ACHIEVEMENT_STAGE_600_CLEAR_ID";
    public const string achievement_stage_500_clear = "ACHIEVEMENT_STAGE_500_CLEAR_ID";
    public const string achievement_stage_999_clear = "ACHIEVEMENT_STAGE_999_CLEAR_ID";
}
