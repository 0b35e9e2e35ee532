// Stand-in for the Unity Ads service, which is not rebuilt: there is no ad network here, so no ad
// is ready unless a test sets it so; Show of a ready ad counts it and reports it finished.
namespace UnityEngine.Advertisements {

	public enum ShowResult { Finished, Skipped, Failed }

	public class ShowOptions {
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement {

		public static bool ready;
		public static int shown;

		public static bool IsReady () {
			return ready;
		}

		public static void Show (ShowOptions options) {
			if (ready) {
				shown++;
				options.resultCallback (ShowResult.Finished);
			}
		}
	}
}
