using System;

using Daughters;

using UnityEngine;

/// <summary>
/// A message with one button; the button closes the dialog and calls back with its index.
/// </summary>
public class UICommonDialog : UISceneNode
{
	public enum ButtonStyle
	{
		Positive
	}

	public enum ButtonType
	{
		Positive
	}

	[SerializeField]
	private UILabel messageLabel;

	[SerializeField]
	private UILabel buttonLabel;

	private Action<int> onClose;

	public override UISceneAttributes Attributes
	{
		get
		{
			return UISceneAttributes.StrongDialog;
		}
	}

	public static void Show(string message, ButtonStyle style, string buttonText, Action<int> onClose = null)
	{
		UISceneManager.Instance.AddScreen("Prefabs/Common/UICommonDialog", new TransitionDialog(), CategoryEnum.Default, delegate(GameObject go)
		{
			UICommonDialog dialog = go.GetComponent<UICommonDialog>();
			dialog.messageLabel.text = message;
			dialog.buttonLabel.text = buttonText;
			dialog.onClose = onClose;
		});
	}

	/// <summary>
	/// The button shows the dictionary's text for its type; the last flag (true at one call) means
	/// nothing here.
	/// </summary>
	public static void Show(string message, ButtonType type, Action<int> onClose, bool flag4 = false)
	{
		Show(message, ButtonStyle.Positive, DMUtility.GetDicMappedString("COMMON_DIALOG_BUTTON_" + type.ToString().ToUpperInvariant()), onClose);
	}

	public void OnButtonClick(int index)
	{
		Action<int> callback = onClose;
		onClose = null;
		UISceneManager.Instance.RemoveScreen(false);
		if (callback != null)
		{
			callback(index);
		}
	}
}
