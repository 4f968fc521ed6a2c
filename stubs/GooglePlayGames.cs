// A plain stand-in for the Play Games services plugin (GooglePlayGames), which can't be had here: the
// clients that PlayGamesClientFactory makes, with no sign-in.
using System;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi {

	public interface IPlayGamesClient {
	}

	public class PlayGamesClientConfiguration {
	}

	public class DummyClient : IPlayGamesClient {
	}
}

namespace GooglePlayGames.OurUtils {

	public class Logger {
		public static void d(string msg){
			Console.WriteLine("[Play Games] " + msg);
		}
	}
}

namespace GooglePlayGames.Native {

	public class NativeClient : IPlayGamesClient {
		public readonly PlayGamesClientConfiguration configuration;
		public readonly IPlayGamesClient client;

		public NativeClient(PlayGamesClientConfiguration configuration, IPlayGamesClient client){
			this.configuration = configuration;
			this.client = client;
		}
	}
}

namespace GooglePlayGames.Android {

	public class AndroidClient : IPlayGamesClient {
	}
}
