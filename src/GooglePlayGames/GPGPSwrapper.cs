/*
 * Internal platform contract that builds a platform configuration and a token client, fetches
 * player stats through a callback and sets popup gravity. It also declares ReportProgress, a
 * delegate taking an id, a progress value and a bool callback.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;


namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(
            PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);

        void GetPlayerStats(IntPtr apiClientPtr,
            Action<CommonStatusCodes, PlayerStats> callback);

        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }

    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
