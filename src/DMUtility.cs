using DataModelImplements;

public static class DMUtility
{
	public static string GetDicMappedString(string key)
	{
		return G.uiDicMapping.Get(key);
	}
}
