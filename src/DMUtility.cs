using DataModel;

using DataModelImplements;

public static class DMUtility
{
	public static string GetDicMappedString(string key)
	{
		return G.uiDicMapping.Get(key);
	}

	/// <summary>
	/// The bundle of the buildings common to every civilization.
	/// </summary>
	public static string GetBuildingAssetBundleName()
	{
		return "building-common.unity3d";
	}

	public static string GetBuildingAssetBundleName(int civilizationId)
	{
		return "building-civ" + civilizationId + ".unity3d";
	}

	/// <summary>
	/// The bundle of a civilization's buildings of one age; the class picks the atlas in it.
	/// </summary>
	public static string GetBuildingAssetBundleName(int buildingClassId, int civilizationAge, int civilizationId)
	{
		return "building-civ" + civilizationId + "-age" + civilizationAge + ".unity3d";
	}

	public static string GetBuildingAtlasName()
	{
		return "BuildingAtlas-common";
	}

	public static string GetBuildingAtlasName(int civilizationId)
	{
		return "BuildingAtlas-civ" + civilizationId;
	}

	public static string GetBuildingAtlasName(int buildingClassId, int civilizationAge, int civilizationId)
	{
		return "BuildingAtlas-civ" + civilizationId + "-age" + civilizationAge + "-" + buildingClassId;
	}

	public static string AssetBundlePathOf(string assetBundleName, string assetName)
	{
		return assetBundleName + Daughters.Constants.separatorAssetBundle + assetName;
	}

	/// <summary>
	/// The name of the civilization's background picture in the ui-background bundle.
	/// </summary>
	public static string CivilizationToBackgroundName(ICivilization civilization)
	{
		return "bg-window-" + civilization.CivilizationMaster.Code;
	}

	/// <summary>
	/// The bundle of the atlas that holds a campaign map sprite, named after it.
	/// </summary>
	public static string CampaignMapSpriteToAssetBundle(string assetPath)
	{
		return AssetBundlePathOf(assetPath + ".unity3d", assetPath);
	}
}
