// Stand-in for Unity's Social API: its calls go to the platform made active (Play Games' Activate).
namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(System.Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, System.Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static SocialPlatforms.ISocialPlatform Active;

		public static SocialPlatforms.ILocalUser localUser => Active.localUser;

		public static void ReportScore(long score, string board, System.Action<bool> callback) => Active.ReportScore(score, board, callback);
	}
}
