/*
 * Loading screen that cycles through civilization backgrounds and descriptions while asset bundles
 * download, and shows download progress. Show first preloads the background textures through a
 * loading-indicator command. It then adds the screen, calls Setup and starts the download, whose
 * progress callback writes into this screen's fields. Update reads those fields each frame, turns
 * the page after civiDuration seconds, and when the download ends shows either a completion dialog
 * or, if any file failed, a reboot dialog. A page change is a two-phase tween (fade and slide out,
 * swap content, slide in from the other side and fade in), and isChanging blocks new changes until
 * it ends.
 */
using System;
using System.Collections.Generic;

using Daughters;

using DataModel;

using UnityEngine;

public class LoadingStoryScreen : UISceneNode
{
	/// <summary>
	/// Joined to a background name to form the resource key used for every texture request and
	/// lookup.
	/// </summary>
	public const string AssetBundlePrefix = "ui-background.unity3d|";

	[SerializeField]
	private UITexture background;

	[SerializeField]
	private bool playSwipeSE = true;

	[SerializeField]
	private string pageSwipeEventName = "Play_UI_SWIPE";

	[SerializeField]
	private GameObject bgObj;

	[SerializeField]
	private UILabel civiName;

	[SerializeField]
	private UILabel civiDescription;

	[SerializeField]
	private UIProgressBar pbTotal;

	[SerializeField]
	private UILabel labelStatus;

	[SerializeField]
	private UILabel speedLabel;

	[SerializeField]
	private LoadingStoryBackground loadingStoryBackground;

	[SerializeField]
	private UILabel pageNum;

	[SerializeField]
	private UIButtonAOE leftSlider;

	[SerializeField]
	private UIButtonAOE rightSlider;

	private List<string> debugStr = new List<string>();

	private List<ICivilization> civilizations;

	private float timeCivi;

	private float civiDuration;

	/// <summary>
	/// UpdateIndex may step this one past either end; UpdateCivilization wraps it back into range
	/// before it is used.
	/// </summary>
	private int civiIndex;

	private int bgWidth;

	/// <summary>
	/// True during a page transition or the first background display; while set, UpdateIndex and
	/// UpdateCivilization do nothing.
	/// </summary>
	private bool isChanging;

	/// <summary>
	/// Selects the tween phase: true for the outgoing fade-and-slide, false for the incoming one.
	/// </summary>
	private bool isFadeOut;

	private bool isReadingImage;

	/// <summary>
	/// Direction of the last page step; decides which side the background leaves toward and enters
	/// from.
	/// </summary>
	private bool isIncrement;

	private Transform bgTransform;

	private Vector2 swipeStartPosition;

	private bool isDownloading;

	private long speed;

	private long totalFileNum;

	private long currentFileNum;

	private long failedFileNum;

	private long currentBytes;

	private long totalBytes;

	/// <summary>
	/// Set by the progress callback once currentBytes equals totalBytes; Update handles the
	/// finished download once and clears it.
	/// </summary>
	private bool isMoving;

	/// <summary>
	/// Tween endpoints: moveFrom is the resting position captured at fade-out start, and moveTo
	/// holds the off-screen x.
	/// </summary>
	private Vector3 moveTo = Vector3.zero;

	private Vector3 moveFrom = Vector3.zero;

	private Color bgBaseColor = new Color(0.39f, 0.39f, 0.39f);

	private Action closeCallback;

	private string downloadText;

	public override string Name
	{
		get
		{
			return "LoadingStoryScreen";
		}
	}

	public override UISceneAttributes Attributes
	{
		get
		{
			return UISceneAttributes.None;
		}
	}

	/// <summary>
	/// The screen fields are filled in the AddScreen callback, so Setup runs before the download
	/// starts. The progress callback may fire many times; at 500 of 500 bytes it clears
	/// isDownloading and sets isMoving, which Update then acts on.
	/// </summary>
	public static void Show(ICollection<string> fileList, Action completeDownloadCallback)
	{
		UISceneManager.Instance.ProcessLoadingIndicatorCommand(new DownloadBackgroundTextureCommand(), delegate
		{
			UISceneManager.Instance.AddScreen("Prefabs/Startup/LoadingStoryScreen", new TransitionFade(), Daughters.CategoryEnum.Loading, delegate(GameObject obj)
			{
				LoadingStoryScreen loadingStoryScreen = obj.GetComponent<LoadingStoryScreen>();
				loadingStoryScreen.Setup();
				loadingStoryScreen.closeCallback = completeDownloadCallback;
				loadingStoryScreen.isDownloading = true;
				loadingStoryScreen.isMoving = false;
				loadingStoryScreen.totalFileNum = fileList.Count;
				ResourceManager.DownloadAssetBundles(fileList, delegate(long speed, long currentBytes, long totalBytes, long currentFileNum, long failedFileNum)
				{
					loadingStoryScreen.speed = speed;
					loadingStoryScreen.currentBytes = currentBytes;
					loadingStoryScreen.totalBytes = totalBytes;
					loadingStoryScreen.currentFileNum = currentFileNum;
					loadingStoryScreen.failedFileNum = failedFileNum;
					loadingStoryScreen.isDownloading = currentBytes != totalBytes;
					loadingStoryScreen.isMoving = currentBytes == totalBytes;
				});
			});
		}, true);
	}

	public float ProgressMain
	{
		get
		{
			return pbTotal.value;
		}
		set
		{
			// Writes only when the new value differs beyond Mathf.Approximately tolerance.
			if (!Mathf.Approximately(value, pbTotal.value))
			{
				pbTotal.value = value;
			}
		}
	}

	public bool IsInitialized { get; private set; }

	/// <summary>
	/// Resets page and fade state and requests every civilization background. IsInitialized stays
	/// false until OnSetupComplete runs for a loaded texture, and it gates all download UI in
	/// Update. With 5 civilizations the page label starts as "- 1 / 5 -".
	/// </summary>
	public void Setup()
	{
		IsInitialized = false;
		isFadeOut = false;
		timeCivi = Time.time;
		civiDuration = Model.Instance.D.Constant.CIVILIZATION_DISPLAY_TIME;
		bgWidth = background.width;
		bgTransform = background.transform;
		background.color = bgBaseColor;
		civiName.alpha = 1f;
		civiDescription.alpha = 1f;
		civiName.text = string.Empty;
		civiDescription.text = string.Empty;
		civilizations = Model.Instance.PreDataModel.GetInitCivilizationList(true) as List<ICivilization>;
		civiIndex = 0;
		pageNum.text = string.Format("- {0} / {1} -", civiIndex + 1, civilizations.Count);
		// The trailing placeholders are filled in Update with the current and total file counts.
		downloadText = DMUtility.GetDicMappedString("DATA_DOWNLOAD_FILES") + " {0} / {1}";
		IList<string> path = new List<string>();
		civilizations.ForEach(delegate(ICivilization c)
		{
			path.Add(AssetBundlePrefix + DMUtility.CivilizationToBackgroundName(c));
		});
		ResourceManager.AddLoadRequest<Texture2D>(path, PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, OnSetupComplete);
		// The sliders are made silent because UpdateCivilization plays the swipe sound itself when
		// playSwipeSE is set.
		leftSlider.EnsureInit();
		if (leftSlider.buttonEvent != null)
		{
			leftSlider.buttonEvent.isEnabledSound = false;
		}
		rightSlider.EnsureInit();
		if (rightSlider.buttonEvent != null)
		{
			rightSlider.buttonEvent.isEnabledSound = false;
		}
	}

	public void OnLeftSliderClick()
	{
		if (UpdateIndex(false))
		{
			UpdateCivilization();
		}
	}

	public void OnRightSliderClick()
	{
		if (UpdateIndex(true))
		{
			UpdateCivilization();
		}
	}

	/// <summary>
	/// A negative x delta goes to the next page and a positive one to the previous page; zero does
	/// nothing.
	/// </summary>
	public void OnSwipe(Vector2 delta)
	{
		if (delta.x < 0f)
		{
			OnRightSliderClick();
		}
		else if (delta.x > 0f)
		{
			OnLeftSliderClick();
		}
	}

	/// <summary>
	/// Runs the completion callback at most once. Update clears it when files failed, so a failed
	/// download never calls it.
	/// </summary>
	public override void OnUnspawn()
	{
		base.OnUnspawn();
		if (closeCallback != null)
		{
			closeCallback();
			closeCallback = null;
		}
	}

	private void Start()
	{
		OpeningCtrl openingCtrl = Game.ActiveCtrl as OpeningCtrl;
		if (openingCtrl != null && openingCtrl.IsNeedMoviePlay)
		{
			openingCtrl.MoviePlay(bgObj);
		}
	}

	private void Update()
	{
		OpeningCtrl openingCtrl = Game.ActiveCtrl as OpeningCtrl;
		// All page and download handling pauses while the active OpeningCtrl reports IsMovieCtrl.
		if (openingCtrl == null || !openingCtrl.IsMovieCtrl)
		{
			// Auto-advance: isChanging is checked first so that UpdateIndex does not step the
			// index during a transition.
			if (!isChanging && Time.time - timeCivi > civiDuration && UpdateIndex(true))
			{
				UpdateCivilization();
			}
			if (IsInitialized && isDownloading)
			{
				// Progress is 0 until the first callback gives a total; with an empty list the
				// callback sets isDownloading false at once.
				ProgressMain = totalBytes > 0 ? (float)currentBytes / totalBytes : 0f;
				labelStatus.text = string.Format(downloadText, currentFileNum, totalFileNum);
				speedLabel.text = Utility.ReadableSuffixes(speed);
			}
			// isMoving is cleared at once so the completion dialog is shown a single time; its
			// button calls RemoveUntilRoot.
			if (IsInitialized && isMoving && failedFileNum == 0)
			{
				isMoving = false;
				ProgressMain = 1f;
				labelStatus.text = string.Format(downloadText, totalFileNum, totalFileNum);
				Model.Instance.ResetSoundBankNameCache();
				UICommonDialog.Show(DMUtility.GetDicMappedString("START_UP_DOWNLOAD_COMPLETE"), UICommonDialog.ButtonStyle.Positive, DMUtility.GetDicMappedString("START_UP_DOWNLOAD_COMPLETE_OK"), delegate
				{
					UISceneManager.Instance.RemoveUntilRoot(false, false);
				});
			}
			// When any file failed, the completion callback is dropped and the loading indicator
			// is force-closed. The error dialog's button then reboots.
			if (IsInitialized && isMoving && failedFileNum > 0)
			{
				isMoving = false;
				closeCallback = null;
				Game.Instance.Launcher.Launch(UISceneManager.Instance.ForceCloseLoadingIndicatorScreen(delegate
				{
					UICommonDialog.Show(DMUtility.GetDicMappedString("UI_ERROR_DIALOG_DATA_DOWNLOAD_DES"), UICommonDialog.ButtonType.Positive, delegate
					{
						RebootController.Execute(true);
					});
				}));
			}
		}
	}

	/// <summary>
	/// Runs for each loaded texture; the first call marks the screen initialized.
	/// </summary>
	private void OnSetupComplete(Type type, string name)
	{
		IsInitialized = true;
		LoadCompleteTexture(type, name);
	}

	/// <summary>
	/// Shows the first page only while no texture is set and the loaded key matches the current
	/// civilization, so loads of other backgrounds change nothing.
	/// </summary>
	private void LoadCompleteTexture(Type type, string name)
	{
		string path = AssetBundlePrefix + DMUtility.CivilizationToBackgroundName(civilizations[civiIndex]);
		if (background.mainTexture == null && path == name)
		{
			isChanging = true;
			SetCivilizationInfo(civilizations[civiIndex], true, delegate
			{
				isFadeOut = false;
				timeCivi = Time.time;
				isChanging = false;
				pageNum.text = string.Format("- {0} / {1} -", civiIndex + 1, civilizations.Count);
			});
		}
	}

	/// <summary>
	/// Runs a 0.8-second tween whose QuintOut-eased ratio, taken from totalElapsedTime, drives
	/// UpdateObject. After fade-out it swaps texture and text, jumps the background to x = bgWidth
	/// when incrementing (or -bgWidth otherwise), then calls itself again for the fade-in. After
	/// the fade-in it restarts the display timer and clears isChanging.
	/// </summary>
	private void StartUpdateBackground()
	{
		isChanging = true;
		Func<float, float, float, float, float> easeFunc = GoTweenUtils.easeFunctionForType(GoEaseType.QuintOut);
		GoTweenConfig tweenConfig = new GoTweenConfig().onUpdate(delegate(AbstractGoTween twn)
		{
			float timeRatio = easeFunc(twn.totalElapsedTime, 0f, 1f, 0.8f);
			UpdateObject(timeRatio);
		}).onComplete(delegate
		{
			if (isFadeOut)
			{
				SetCivilizationInfo(civilizations[civiIndex], true, delegate
				{
					Vector3 localPosition = bgTransform.localPosition;
					localPosition.x = (isIncrement ? bgWidth : (-bgWidth));
					bgTransform.localPosition = localPosition;
					moveTo.x = localPosition.x;
					isFadeOut = false;
					StartUpdateBackground();
				});
			}
			else
			{
				timeCivi = Time.time;
				isChanging = false;
				pageNum.text = string.Format("- {0} / {1} -", civiIndex + 1, civilizations.Count);
			}
		});
		// Captures the resting position before sliding out; with bgWidth 1024 and an increment,
		// the background slides to x = -1024.
		if (isFadeOut)
		{
			moveFrom = bgTransform.localPosition;
			moveTo.x = (isIncrement ? (-bgWidth) : bgWidth);
			moveTo.y = moveFrom.y;
		}
		Go.to(bgTransform, 0.8f, tweenConfig);
	}

	private void UpdateObject(float timeRatio)
	{
		// Fade-out goes from bgBaseColor to black, from moveFrom to moveTo and from text alpha 1
		// to 0. Fade-in reverses every pair, returning the background to moveFrom; at ratio 0.5 of
		// either phase, the alpha is 0.5.
		Color startValue = (isFadeOut ? bgBaseColor : Color.black);
		Color endValue = (isFadeOut ? Color.black : bgBaseColor);
		background.color = Color.Lerp(startValue, endValue, timeRatio);
		Vector3 startPosition = (isFadeOut ? moveFrom : moveTo);
		Vector3 endPosition = (isFadeOut ? moveTo : moveFrom);
		// unclampedVector3Lerp takes start and delta, so the target is passed as
		// endPosition - startPosition.
		bgTransform.localPosition = GoTweenUtils.unclampedVector3Lerp(startPosition, endPosition - startPosition, timeRatio);
		float startAlpha = (isFadeOut ? 1 : 0);
		float endAlpha = (isFadeOut ? 0 : 1);
		float alpha = Mathf.Lerp(startAlpha, endAlpha, timeRatio);
		civiName.alpha = alpha;
		civiDescription.alpha = alpha;
	}

	private void UpdateCivilization()
	{
		if (!isChanging)
		{
			isFadeOut = true;
			isChanging = true;
			isReadingImage = false;
			// Wraps the index: with 5 civilizations, 5 becomes 0 and -1 becomes 4.
			if (civiIndex > civilizations.Count - 1)
			{
				civiIndex = 0;
			}
			else if (civiIndex < 0)
			{
				civiIndex = civilizations.Count - 1;
			}
			StartUpdateBackground();
			if (playSwipeSE)
			{
				SoundManager.Instance.PlaySE(pageSwipeEventName);
			}
		}
	}

	/// <summary>
	/// The callback runs after the texture is set but before the name is written. The description
	/// is written whether or not isUpdateBg is set.
	/// </summary>
	private void SetCivilizationInfo(ICivilization civ, bool isUpdateBg = false, Action callback = null)
	{
		if (isUpdateBg)
		{
			background.mainTexture = ResourceManager.Get<Texture2D>(AssetBundlePrefix + DMUtility.CivilizationToBackgroundName(civ));
			if (callback != null)
			{
				callback();
			}
			civiName.text = civ.CivilizationMaster.Name;
		}
		civiDescription.text = civ.CivilizationMaster.StartupDescription;
	}

	/// <summary>
	/// Returns false when the list is null or empty or a transition is running. Otherwise it
	/// records the direction and steps the index without wrapping.
	/// </summary>
	private bool UpdateIndex(bool isIncrement)
	{
		if (civilizations == null || civilizations.Count <= 0)
		{
			return false;
		}
		if (isChanging)
		{
			return false;
		}
		this.isIncrement = isIncrement;
		if (isIncrement)
		{
			civiIndex++;
		}
		else
		{
			civiIndex--;
		}
		return true;
	}
}
