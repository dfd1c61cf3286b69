/*
 * Category prefixes for analytics events; TrackController joins one to an event name with an
 * underscore.
 */
namespace Assets.CustomAssets.Scripts.Foundation.TrackUtil {
	public class TrackCategory {
		public static string NORMAL = "COD";
		public static string NEW_USER ="NewUser";
		public static string LOADING_ITEM = "LI";
		public static string DOWNLOAD = "DL";
	}
}
