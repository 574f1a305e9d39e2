// this is a generated file - do not manually edit!
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

/// <summary>
/// Ids are compile-time constants, so they can serve as switch cases.
/// </summary>
public static class GPGSIds {
	public const string leaderboard_scoreleaderboard = "LEADERBOARD_SCORE_ID_PLACEHOLDER"; //score leaderboard
	public const string leaderboard_honorleaderboard = "LEADERBOARD_HONOR_ID_PLACEHOLDER"; //honor leaderboard
} 
