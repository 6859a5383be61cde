// Stand-in for the Google Play Games plugin: Activate only records that it was called. Sign-in and
// the leaderboard are the engine's Social stand-in (stubs/UnityEngine/Social.cs).
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static int activations = 0;

		public static void Activate()
		{
			activations++;
		}
	}
}
