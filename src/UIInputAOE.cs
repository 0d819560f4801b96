using UnityEngine;

/// <summary>
/// A text field: its value shows in its label.
/// </summary>
public class UIInputAOE : MonoBehaviour
{
	[SerializeField]
	public UILabel label;

	public string value
	{
		get
		{
			return label.text;
		}
		set
		{
			label.text = value;
		}
	}

	/// <summary>
	/// True when the label is too narrow to show the whole value.
	/// </summary>
	public bool IsOverflow
	{
		get
		{
			return label.processedText.Length < value.Length;
		}
	}
}
