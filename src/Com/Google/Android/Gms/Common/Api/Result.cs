/*
 * Declares Result, which reports a Status through getStatus.
 */
using Com.Google.Android.Gms.Games.Achievement;
using Com.Google.Android.Gms.Games.Leaderboard;
namespace Com.Google.Android.Gms.Common.Api {
	public interface Result {
		Status getStatus();
	}
}
