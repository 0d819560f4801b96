using UnityEngine;

/// <summary>
/// Puts the dictionary's text for its key into the label on its object.
/// </summary>
public class UILocalizeAOE : MonoBehaviour
{
	private string key;

	public string Key
	{
		get
		{
			return key;
		}
		set
		{
			key = value;
			GetComponent<UILabel>().text = DMUtility.GetDicMappedString(value);
		}
	}
}
