using DataModel;

using DataModelImplements;

public static class DMUtility
{
	public static string GetDicMappedString(string key)
	{
		return G.uiDicMapping.Get(key);
	}

	/// <summary>
	/// The name of the civilization's background picture in the ui-background bundle.
	/// </summary>
	public static string CivilizationToBackgroundName(ICivilization civilization)
	{
		return "bg-window-" + civilization.CivilizationMaster.Code;
	}
}
