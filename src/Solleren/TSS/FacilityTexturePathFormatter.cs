/*
 * Builds a resource path by appending the facility id to "Facility/Textures/"; for example, 12
 * gives "Facility/Textures/12".
 */
namespace Solleren.TSS
{
	internal static class FacilityTexturePathFormatter
	{
		#region メソッド
		#region 公開
		public static string GetTexturePath(int facilityId)
		{
			string path = "Facility/Textures/" + facilityId;

			return path;
		}
		#endregion
		#endregion
	}
}
