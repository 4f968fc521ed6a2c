/*
 * Picks the Play Games client at runtime. Inside the Unity editor it returns a DummyClient. In any
 * player build it logs and builds a NativeClient from the given configuration and a new
 * AndroidClient.
 */
using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;
using UnityEngine;

namespace GooglePlayGames
{
    internal class PlayGamesClientFactory
    {
        public PlayGamesClientFactory()
        {
        }

        internal static IPlayGamesClient GetPlatformPlayGamesClient(
            PlayGamesClientConfiguration config)
        {
            if (Application.isEditor)
            {
                OurUtils.Logger.d("Creating IPlayGamesClient in editor, using DummyClient.");
                return new DummyClient();
            }
            else
            {
                OurUtils.Logger.d("Creating Android IPlayGamesClient Client");
                // Any non-editor player build reaches this branch, whatever its target platform,
                // and the config is passed through as given.
                return new Native.NativeClient(config, new Android.AndroidClient());
            }
        }
    }
}
