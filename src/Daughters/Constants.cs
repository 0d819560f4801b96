namespace Daughters
{
	public static class Constants
	{
		/// <summary>
		/// Joins an asset bundle's file name and the asset's name in a resource name.
		/// </summary>
		public const string separatorAssetBundle = "|";
	}
}
