/*
 * Name registration screen. Show first runs a loading command that loads the window background
 * unless it is already held, then adds the screen and calls Setup, which starts with the confirm
 * button disabled. Leaving the input field and clicking confirm both run checkName. That method
 * replaces the input with the naming service's final text and enables the button only for an
 * acceptable name. On confirm, a valid name is stored in the pre-data model and the civilization
 * selection screen opens.
 */
using Daughters;

using DataModel;

using UnityEngine;

public class RegisterUI : UISceneNode
{
	private const string bgName = "ui-background.unity3d|bg-window-win";

	[SerializeField]
	private UITextureBackground background;

	[SerializeField]
	private UIInputAOE inputArea;

	[SerializeField]
	private UISprite editIcon;

	[SerializeField]
	private UILabel nameLabel;

	[SerializeField]
	private UILabel promptLabel;

	[SerializeField]
	private UIButtonAOE confirmButton;

	/// <summary>
	/// The last input that was too short or accepted; it is put back into the field after a
	/// banned-word dialog.
	/// </summary>
	private string preValidName;

	public override UISceneAttributes Attributes
	{
		get
		{
			return UISceneAttributes.WeakHeader | UISceneAttributes.WeakFrame;
		}
	}

	public override string Name
	{
		get
		{
			return "NAME_REGISTRATION";
		}
	}

	public static void Show()
	{
		RegisterLoadingCommand command = new RegisterLoadingCommand();
		UISceneManager.Instance.ProcessLoadingIndicatorCommand(command, delegate
		{
			UISceneManager.Instance.AddScreen("Prefabs/Startup/RegisterUI", new TransitionFade(), Daughters.CategoryEnum.Opening, delegate(GameObject go)
			{
				go.GetComponent<RegisterUI>().Setup();
			});
		}, true);
	}

	public void Setup()
	{
		background.mainTexture = ResourceManager.Get<Texture2D>(bgName, Daughters.CategoryEnum.Opening);
		confirmButton.bright = false;
		confirmButton.isEnabled = false;
		preValidName = string.Empty;
		ResetPromptLabel();
	}

	public void OnSelectInputText()
	{
		editIcon.gameObject.SetActive(false);
	}

	public void OnDeselectInputText()
	{
		checkName();
	}

	public void OnConfirmClicked()
	{
		if (checkName())
		{
			Model.Instance.PreDataModel.SetName(inputArea.value);
			CivilizationSelectScreen.Show(CivilizationUIHelper.Trigger.Startup, new TransitionFade(), Daughters.CategoryEnum.Opening);
		}
	}

	protected override void OnShowing()
	{
		base.OnShowing();
		// The title music is started only when it is not already playing, so it is not restarted.
		if (!SoundManager.Instance.IsPlayBGM("Play_BGM_TITLE"))
		{
			SoundManager.Instance.PlayBGM("Play_BGM_TITLE");
		}
	}

	/// <summary>
	/// Returns true for any status other than SHORT or NGWORD; SHORT also disables the confirm
	/// button.
	/// </summary>
	private bool checkName()
	{
		ITextStatusResult namingStatus = Model.Instance.D.TextService.GetNamingStatus(inputArea.value);
		inputArea.value = namingStatus.FinalText;
		switch (namingStatus.Status)
		{
		case TextStatus.SHORT:
			preValidName = inputArea.value;
			confirmButton.bright = false;
			confirmButton.isEnabled = false;
			ResetPromptLabel();
			return false;
		// The dialog does not block, so the field keeps the rejected text until OK puts back
		// preValidName. If that is empty, the prompt and edit icon are reset too.
		case TextStatus.NGWORD:
		{
			string includedNgWord = namingStatus.IncludedNgWord;
			UICommonDialog.Show(string.Format(DMUtility.GetDicMappedString("INPUT_DIALOG_NGWORD_DES"), includedNgWord), UICommonDialog.ButtonStyle.Positive, DMUtility.GetDicMappedString("INPUT_DIALOG_NGWORD_OK"), delegate
			{
				inputArea.value = preValidName;
				if (string.IsNullOrEmpty(preValidName))
				{
					ResetPromptLabel();
				}
			});
			return false;
		}
		default:
			// Overflowing input is cut to the label's processed text, and that shortened text is
			// accepted.
			if (inputArea.IsOverflow)
			{
				UICommonDialog.Show(DMUtility.GetDicMappedString("INPUT_DIALOG_ERROR_OVER_NUMBER_OF_CHARACTERS"), UICommonDialog.ButtonStyle.Positive, DMUtility.GetDicMappedString("INPUT_DIALOG_ERROR_OVER_NUMBER_OF_CHARACTERS_OK"));
				inputArea.value = inputArea.label.processedText;
			}
			preValidName = inputArea.value;
			confirmButton.bright = true;
			confirmButton.isEnabled = true;
			promptLabel.text = DMUtility.GetDicMappedString("NAME_SELECT_CONFIRM");
			return true;
		}
	}

	private void ResetPromptLabel()
	{
		promptLabel.text = DMUtility.GetDicMappedString("NAME_SELECT_DESCRIPTION");
		editIcon.gameObject.SetActive(true);
	}

	/// <summary>
	/// Done at once when the background is already reserved, since required and count are both 0;
	/// otherwise done when its single load request completes.
	/// </summary>
	private class RegisterLoadingCommand : ILoadingIndicatorCommand
	{
		private int required;

		private int count;

		public bool isDone
		{
			get
			{
				return required == count;
			}
		}

		public void Process()
		{
			if (!ResourceManager.ReserveIfContains(bgName, null))
			{
				required++;
				ResourceManager.AddLoadRequest<Texture2D>(bgName, PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, delegate
				{
					count++;
				});
			}
		}
	}
}
