// Stand-in of the Google Play Games plug-in: the types its leftover files name, and a sign-in that finds no account.
using System;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

        // Nothing to set up on this machine.
        public static void Activate()
        {
        }

        // No account is signed in here, so the answer is always no.
        public void Authenticate(Action<bool> _callback)
        {
            _callback(false);
        }
    }
}

// The empty types from here on are kept for the build alone: src/GooglePlayGames/GPGPSwrapper.cs and
// src/Com/Google/Android/Gms name them, and call none of their members.
namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
    }

    public enum CommonStatusCodes
    {
    }

    public class PlayerStats
    {
    }

    public enum Gravity
    {
    }
}

namespace GooglePlayGames.OurUtils
{
    public interface TokenClient
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration
    {
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class PendingResult<T>
    {
    }

    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject
    {
    }
}

namespace Com.Google.Android.Gms.Games.Achievement
{
    public interface Achievements
    {
    }
}

namespace Com.Google.Android.Gms.Games.Leaderboard
{
    public interface Leaderboards
    {
    }
}
