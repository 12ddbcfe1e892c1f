/// <summary>
/// Leaderboard and achievement ids of the sign-in service.
/// </summary>
public class IAPScript
{
	public const string StageLeaderBoard = "leaderboard_stage";
	public const string ACHIEVEMENT_levelled = "achievement_levelled";
}
