/*
 * Runs the world map screen: preloading, setup, event buttons and banners, the one-time
 * category-clear effect and leaving the screen. The static Show method runs a PreloadCommand under
 * the loading indicator until its counters match, then adds the screen prefab and hands it the
 * effect loader, the mode and a status chosen from the battle and dominance services. On
 * activation the Initialize coroutine spawns the map prefab, wires the map, list and pin
 * controllers together and sets up the chronicle button, dominance panel and banners. If a newly
 * opened category is waiting, an effector and a tap-or-timer overlay effect play first, and
 * AfterCategoryClearEffect runs last in either case. The isLock flag blocks closing and the back
 * key during these sequences, and OnUnspawn tears everything down and clears isInit so the next
 * activation builds the screen again.
 */
using UnityEngine;
using System;
using System.Collections;
using DataModel;
using Daughters;
using Sisters;
using System.Collections.Generic;

/// <summary>
/// Ui worldmap画面.
/// </summary>
public class WorldMapScreen : UISceneNode, IGuideObjectiveNode
{
    /// <summary>
    /// バトル前のUI Scene登録時に使用する引数
    /// </summary>
    public enum Mode
    {
        /// <summary>
        /// Set by Show. In this mode Initialize focuses the newest campaign scenario, and SceneMove
        /// removes scenes back to the root instead of changing scene.
        /// </summary>
        Normal,                         // バトル前の通常表示
        /// <summary>
        /// Show also sets isUnloadBank for this mode, so the next OnShowing unloads all sound banks
        /// once before the world map BGM starts.
        /// </summary>
        BattleScene,                    // バトルシーンから戻ってきた
        BattleResult,                   // バトルリザルト画面から戻ってきた
    }

    /// <summary>
    /// Chosen once in Show in priority order: async tutorial, then joinable open dominance, then
    /// unlocked async battle, otherwise locked. ChangeAsyncBattleButtons reads it to decide which
    /// buttons are shown and faded.
    /// </summary>
    public enum ScreenStatus
    {
        LockAsync,                      // 非同期バトル未開放状態
        TutorialAsync,                  // 非同期バトルチュートリアル状態
        UnlockAsync,                    // 非同期バトル開示状態
        Dominance                       // 覇権イベント状態
    }

    /// <summary>
    /// Target of a fade. Two separate fields keep the last target, one for the event buttons and
    /// one for the list open/close buttons, so a repeated request for the same target does not
    /// animate again.
    /// </summary>
    public enum FadeStatus
    {
        FadeIn,
        FadeOut
    }

    [SerializeField]
    private ChronicleButtonCtrl chronicleButton;

    [SerializeField]
    private GameObject dominanceRoot;

    [SerializeField]
    private ExpEventBannerCtrl expEventBanner;

    [SerializeField]
    private ResourceNotConsumeEventBannerCtrl resourceNotConsumeEventBanner;

    [SerializeField]
    private UILabel tierLabel;

    [SerializeField]
    private UISprite honorPointIcon;

    /// <summary>
    /// Both background textures get the same texture in InitializeListBackground and are cleared
    /// together in OnUnspawn.
    /// </summary>
    [SerializeField]
    public UITexture bgTop;

    [SerializeField]
    public UITexture bgBottom;

    [SerializeField]
    public GameObject ReflushButton;

    [SerializeField]
    private GameObject tierButton;
    
    /// <summary>
    /// Handed over from PreloadCommand in Show, passed to the pin controller in Initialize and
    /// disposed in OnUnspawn.
    /// </summary>
    public UIEffectLoader EfLoader;

    private Mode mode;

    private ScreenStatus screenStatus;

    /// <summary>
    /// Starts at FadeIn, the first enum value, so the first FadeInEventButton call starts no tweens
    /// and only a FadeOutEventButton call animates first.
    /// </summary>
    private FadeStatus eventBannerFadeStatus;

    /// <summary>
    /// Starts at FadeOut so the ChangeAsyncBattleButtons(FadeIn) call at the end of Initialize
    /// really fades the collected widgets in.
    /// </summary>
    private FadeStatus listOpenCloseFadeStatus = FadeStatus.FadeOut;

    /// <summary>
    /// Makes Initialize run its body once per spawn; OnActive can fire again without respawning the
    /// map. OnUnspawn clears it.
    /// </summary>
    private bool isInit = false;

    /// <summary>
    /// Tweens started by the event button fades. ResetAnimation finishes and destroys them before
    /// each new fade so two fades never run on one widget.
    /// </summary>
    private IList<GoTween> currentAnim = new List<GoTween>();

    private WorldMapCtrl mapCtrl;

    private WorldMapListCtrl listCtrl;

    private WorldMapPinCtrl pinCtrl;

    private WorldMapDominance dominanceCtrl;

    /// <summary>
    /// The category-clear effect. It is not updated by the engine, so Update and LateUpdate drive
    /// it while it is non-null.
    /// </summary>
    private Effect clearEffect;

    /// <summary>
    /// Overlay that hosts clearEffect; DisposeClearEffect closes it together with the effect.
    /// </summary>
    private ScreenClickPanel screenPanel;

    /// <summary>
    /// Whichever of the tap handler, the delayed timer or the back key sets this first does the
    /// disposal; the others then skip it, so the callback runs at most once per play.
    /// OnScreenPanelActive resets it when the effect starts.
    /// </summary>
    private bool isDisposingEffect = false;

    private bool isUnloadBank = false;

    /// <summary>
    /// True while a scripted effector or the clear effect is running. OnBackKey and SceneMove
    /// return early while it is set; OnHidden and OnUnspawn clear it.
    /// </summary>
    private bool isLock = false;


    /// <summary>
    /// Captured in Initialize and read later by the chronicle and dominance click handlers.
    /// </summary>
    private IChronicle enableChronicle;
    private IDominance enableDominance = null;
    /// <summary>
    /// May stay null; the RESULT branch of OnDominanceButtonClick fetches it on demand and stores
    /// it here.
    /// </summary>
    private IBaseDominanceData enableDominanceData = null;

    #region DisplayState
    /// <summary>
    /// Singleton flags that Initialize sets for the two banners, telling ChangeAsyncBattleButtons
    /// whether each banner joins the fade.
    /// </summary>
    public class DisplayState
    {
        public DisplayState() { }
        /// <summary>
        /// Created eagerly; the same instance is shared by every screen instance for the life of
        /// the process.
        /// </summary>
        static private DisplayState instance = new DisplayState();
        static public DisplayState Instance
        {
            get { return instance; }
        }

        public bool ShowExpEvent { get; set; }

        public bool ShowResourceNotConsumeEvent { get; set; }
    }
    #endregion

    /// <summary>
    /// Effect prefabs that PreloadCommand asks EffectManager to load; the resulting loader becomes
    /// EfLoader.
    /// </summary>
    public static readonly List<string> EfPaths = new List<string>()
	{
		"Tmp/effect/wmap001/wmap001_prefab"
	};

    /// <summary>
    /// Update.
    /// </summary>
    private void Update()
    {
        // Banner timers refresh on every fifth frame only; at 60 frames per second that is 12
        // refreshes a second.
        if (Time.frameCount % 5 == 0)
        {
            expEventBanner.UpdateEventTime();
        }
        if (Time.frameCount % 5 == 0)
        {
            resourceNotConsumeEventBanner.UpdateEventTime();
        }
        if (clearEffect != null)
        {
            clearEffect.Update();
        }
    }

    /// <summary>
    /// LateUpdate.
    /// </summary>
    private void LateUpdate()
    {
        if (clearEffect != null )
        {
            clearEffect.LateUpdate();
        }
    }

    /// <summary>
    /// Bundle name and asset name joined by the bundle separator; the texture used for both list
    /// backgrounds.
    /// </summary>
    const string MapPath = "ui-bg-round-list.unity3d" + Daughters.Constants.separatorAssetBundle + "ui-bg-round-list";
    
    /// <summary>
    /// Shows or hides the tier and refresh buttons for the current screenStatus, collects the
    /// widgets that should fade (status buttons or dominance panel, plus any visible banners) and
    /// fades them only when the target differs from the last one. Example: two FadeIn calls in a
    /// row; the second finds listOpenCloseFadeStatus already FadeIn and starts no tweens, though it
    /// still sets button visibility.
    /// </summary>
    public void ChangeAsyncBattleButtons(FadeStatus fadeTarget){
        var rects = new List<UIRect>();
        
        // Locked and tutorial states hide both buttons and add nothing, so only banners can fade.
        switch (this.screenStatus) {
        case ScreenStatus.LockAsync:
        case ScreenStatus.TutorialAsync:
            tierButton.SetActive(false);
            ReflushButton.SetActive(false);
            break;
        case ScreenStatus.UnlockAsync:
            tierButton.SetActive(true);
            ReflushButton.SetActive(true);
            rects.Add(tierButton.GetComponent<UIRect>());
            rects.Add(ReflushButton.GetComponent<UIRect>());
            break;
        case ScreenStatus.Dominance:
            tierButton.SetActive(false);
            ReflushButton.SetActive(false);
            // dominanceCtrl is null when Initialize did not spawn the dominance panel.
            if (dominanceCtrl != null) {
                rects.Add(dominanceCtrl.GetFadeTarget ());
            }
            break;
        }
        
        if (DisplayState.Instance.ShowExpEvent)
        {
            rects.Add(expEventBanner.GetComponent<UIRect>());
        }

        if (DisplayState.Instance.ShowResourceNotConsumeEvent)
        {
            rects.Add(resourceNotConsumeEventBanner.GetComponent<UIRect>());
        }

        // Zero-delay 0.2 second fades. Each is skipped when the last recorded target already
        // matches.
        if (fadeTarget == FadeStatus.FadeIn && listOpenCloseFadeStatus != FadeStatus.FadeIn) {
            foreach (var rect in rects) {
                UIAnimationUtil.FadeIn(rect, 0.2f, 0.0f);
            }
        }
        
        if (fadeTarget == FadeStatus.FadeOut && listOpenCloseFadeStatus != FadeStatus.FadeOut) {
            foreach (var rect in rects) {
                UIAnimationUtil.FadeOut(rect, 0.2f, 0.0f);
            }
        }

        // Recorded even when no widget was collected, so the next call compares against this
        // target.
        listOpenCloseFadeStatus = fadeTarget;
    }
    
    public override UISceneAttributes Attributes
    {
        get
        {
            // Gives the screen a close button and marks it as a sub-root; the close button runs
            // buttonCloseOverride, which Initialize sets to SceneMove.
            return UISceneAttributes.ButtonClose | UISceneAttributes.SubRoot;
        }
    }

    /// <summary>
    /// ティア非公開のボタンが押されたとき.
    /// </summary>
    public void OnDanRankClick()
    {
		WorldMapTierDialog.Show();
    }

    /// <summary>
    /// Reflushが押されたとき.
    /// </summary>
    public void OnReflushClick()
    {
        // The confirm dialog calls RefreshRevivalData only when the player accepts.
        WorldMapRevivalChangeComfirm.Show(RefreshRevivalData);
    }
    
    /// <summary>
    /// UnSpawn.
    /// </summary>
    public override void OnUnspawn()
    {
        // Controllers are removed before the map object is unspawned. The pin controller lives on
        // the map object and the list is a child of this screen, so only the map and the dominance
        // panel go back to the ResourceManager.
        base.OnUnspawn();
        mapCtrl.Remove();
        listCtrl.Remove();
        pinCtrl.Remove();

        ResourceManager.Unspawn(mapCtrl.gameObject);
        if(dominanceCtrl != null) {
            ResourceManager.Unspawn(dominanceCtrl.gameObject);
            dominanceCtrl = null;
        }

        // Clearing isInit lets the next OnActive run Initialize's body again.
        this.isInit = false;
        this.isLock = false;

        this.bgTop.mainTexture = this.bgBottom.mainTexture = null;

        expEventBanner.gameObject.SetActive(false);
        resourceNotConsumeEventBanner.gameObject.SetActive(false);
        chronicleButton.gameObject.SetActive(false);

        // Disposes the preloaded effects, then any clear effect and its overlay still open.
        EfLoader.Dispose();
        DisposeClearEffect();
    }

    /// <summary>
    /// 画面表示中の処理.
    /// </summary>
    protected override void OnShowing()
    {
        base.OnShowing();

        // One-shot: only the first showing after a return from the battle scene unloads the banks.
        if (this.isUnloadBank)
        {
            this.isUnloadBank = false;
            SoundManager.UnloadAllBank();
        }
        SoundManager.Instance.PlayBGM ("Play_BGM_WORLDMAP");
    }
    
    protected override void OnActive ()
    {
        base.OnActive();
        // StartCoroutine runs Initialize up to its first yield at once, so mapCtrl, listCtrl and
        // pinCtrl are already assigned when the lines below use them.
        StartCoroutine(Initialize());
        
        if (null != mapCtrl)
        {
            mapCtrl.SetUpEvent(true);
        }

        // When a newly opened category is waiting, the screen locks, closes the list, runs the
        // open-category effector, then plays the clear effect overlay. After the overlay closes it
        // unlocks, tells the campaign service the effect was shown, and continues with
        // AfterCategoryClearEffect.
        if (Model.Instance.D.CampaignService.IsShowOpenEffectCampaignCategory())
        {
            UISceneManager.StartIndicator(false);
            isLock = true;

            pinCtrl.ResetCurrentPin();
            listCtrl.Close();

            WorldMapOpenCategoryEffector effector = new WorldMapOpenCategoryEffector(mapCtrl, listCtrl, pinCtrl);
            effector.Start(() => {

                UISceneManager.StopIndicator();
                PlayCategoryClearEffect(()=>{
                    isLock = false;
                    Model.Instance.D.CampaignService.OpenEffectCampaignCategory();
                    AfterCategoryClearEffect();
                });
            });
        }
        else
        {
            AfterCategoryClearEffect();
        }
    }

    /// <summary>
    /// Stops map input events while hidden and drops any lock so a later return is not stuck.
    /// </summary>
    protected override void OnHidden ()
    {
        base.OnHidden ();
        if (null != mapCtrl)
        {
            mapCtrl.SetUpEvent(false);
        }
        this.isLock = false;
    }

    /// <summary>
    /// Back key order: ignore while locked, dispose any leftover effect once, let the list and then
    /// the pins consume it, and only then let the base class close the screen.
    /// </summary>
    public override void OnBackKey()
    {
        if(isLock){
            return;
        }
        // Once this flag is set, a pending tap or timer handler skips its disposal and callback.
        if(!isDisposingEffect){
            isDisposingEffect = true;
            DisposeClearEffect();
        }
        
        if (listCtrl.OnBackKey()) {
            return;
        }
        if (pinCtrl.OnBackKey()) {
            return;
        }
        base.OnBackKey();
    }
    /// <summary>
    /// Builds the screen once per spawn: background, map and controllers, status labels, then, one
    /// frame later, chronicle button, dominance panel, anchors, banners and the initial fade.
    /// </summary>
    private IEnumerator Initialize()
    {
        if(!this.isInit){
            this.isInit = true;
            this.isLock = false;
            // Closing the screen now goes through SceneMove, which respects isLock and the mode.
            buttonCloseOverride = SceneMove;

            // If the background texture is already held it is applied now; otherwise it is applied
            // when the asynchronous load finishes.
            if(ResourceManager.ReserveIfContains(MapPath)){
                this.InitializeListBackground();
            }else{
                ResourceManager.AddLoadRequest<Texture2D>(MapPath, PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, (type,name) => {

                    this.InitializeListBackground();
                });
            }

            if (this.mode.Equals (Mode.Normal)) {
                Model.Instance.D.CampaignService.SetFocusNewestCampaignScenario ();
            }

            // The map prefab carries both the map and the pin controllers; the list controller is
            // a child of this screen.
            GameObject mapObj = ResourceManager.Spawn ("Prefabs/WorldMap/WorldMapMap", null, CategoryEnum.PreBattle);
            mapCtrl = mapObj.GetComponent<WorldMapCtrl> ();
            pinCtrl = mapObj.GetComponent<WorldMapPinCtrl> ();
            listCtrl = GetComponentInChildren<WorldMapListCtrl> ();

            // The map and list are set up before the pins, and the pins receive the event button
            // fade callbacks.
            mapCtrl.Setup(listCtrl, pinCtrl);
            listCtrl.Setup(this, mapCtrl, pinCtrl);

            Action tapPin = null;
            Action resetPin = null;


            var dominanceService = Model.Instance.D.DominanceService;
            // Pin taps fade the event buttons only when dominance is not joinable or not open.
            // Example: joinable and open gives two null callbacks, so pin taps leave the dominance
            // panel visible.
            if(dominanceService.CanJoinDominance == false || dominanceService.IsOpen == false)
            {
                tapPin = FadeOutEventButton;
                resetPin = FadeInEventButton;
            }

            pinCtrl.Setup (mapCtrl, listCtrl, EfLoader, tapPin, resetPin);

            // Tier icon and class name are filled in only when async battle is available;
            // otherwise the labels keep their previous content.
            if (Model.Instance.D.BattleService.CanAsyncBattle)
            {
                this.honorPointIcon.spriteName = Model.Instance.D.PlayerService.TierLargeIconSpriteName;
                this.tierLabel.text = Model.Instance.D.PlayerService.TierInformation.CurrentClassName;
            }
            
            // Everything below runs one frame later, after the map has been spawned and set up.
            yield return new WaitForEndOfFrame();

            this.enableChronicle = Model.Instance.D.ChronicleService.Chronicle;

            // A closed or missing chronicle hides the button. A locked one is still shown and
            // clickable; its click handler then explains the lock.
            if (this.enableChronicle != null && this.enableChronicle.IsClose == false)
            {
                chronicleButton.gameObject.SetActive(true);

                var texture = LoadTextureHelper.Get(
                     DMUtility.AssetBundlePathOf("ui-event.unity3d", this.enableChronicle.ButtonGrapchic)
                    , CategoryEnum.PreBattle
                );

                bool isLocked = !Model.Instance.D.ChronicleService.CanChronicleBattle;

                chronicleButton.Setup(enableChronicle, isLocked, texture, OnChronicleButtonClick);
            }
            else
            {
                chronicleButton.gameObject.SetActive(false);
            }

            this.enableDominance = Model.Instance.D.DominanceService.Dominance;

            // Becomes -100 when the dominance panel is shown, moving the chronicle button down.
            // Example: bottom -108 becomes -208 and top -20 becomes -120, keeping an 88 unit
            // height; left 30 and right 352 from the left edge give a width of 322.
            int anchorOffset = 0;

            var canJoinDominance = Model.Instance.D.DominanceService.CanJoinDominance;

            if (this.enableDominance != null && canJoinDominance)
            {
                this.enableDominanceData = Model.Instance.D.DominanceService.DominanceData;

                dominanceRoot.SetActive(true);
                anchorOffset = -100;

                var dominanceObj = ResourceManager.Spawn("Prefabs/WorldMap/WorldMapDominance", dominanceRoot.transform, CategoryEnum.PreBattle);
                // Pins the spawned panel's anchors to the dominance root so it fills that area.
                NGUIToolsAOE.SetUnifiedAnchorsToZero(dominanceObj.GetComponent<UIWidget>() , dominanceRoot.transform);

                this.dominanceCtrl = dominanceObj.GetComponent<WorldMapDominance>();
                this.dominanceCtrl.Setup (enableDominance, enableDominanceData, OnDominanceButtonClick);
            }
            else {
                dominanceRoot.SetActive (false);
            }

            var anchors = new List<NGUIToolsAOE.AnchorSetting>
            {
                new NGUIToolsAOE.AnchorSetting (gameObject.transform, NGUIToolsAOE.AnchorSlot.Left,   NGUIToolsAOE.AnchorValue.Left, 30),
                new NGUIToolsAOE.AnchorSetting (gameObject.transform, NGUIToolsAOE.AnchorSlot.Right,  NGUIToolsAOE.AnchorValue.Left, 352),
                new NGUIToolsAOE.AnchorSetting (gameObject.transform, NGUIToolsAOE.AnchorSlot.Bottom, NGUIToolsAOE.AnchorValue.Top, -108 + anchorOffset),
                new NGUIToolsAOE.AnchorSetting (gameObject.transform, NGUIToolsAOE.AnchorSlot.Top,    NGUIToolsAOE.AnchorValue.Top, -20  + anchorOffset)
            };

            NGUIToolsAOE.SetAnchors(chronicleButton.GetComponent<UIWidget>(), anchors);
            
            // The flag set here also decides whether ChangeAsyncBattleButtons fades this banner.
            BattleExpBonusEvent expEvent = Model.Instance.D.BattleService.GetBattleExpBonusEvent();
            if( expEvent != null )
            {
                expEventBanner.gameObject.SetActive(true);
                expEventBanner.Setup(expEvent);
                DisplayState.Instance.ShowExpEvent = true;
            }
            else
            {
                expEventBanner.gameObject.SetActive(false);
                DisplayState.Instance.ShowExpEvent = false;
            }

            // Events of the Sync type are not shown on this screen.
            var resourceNotConsumeEvent = Model.Instance.D.BattleService.GetResourceNotConsumeEvent(false);
            if(resourceNotConsumeEvent != null &&
               resourceNotConsumeEvent.EventType != ResourceNotConsumeEventType.Sync) {
                resourceNotConsumeEventBanner.gameObject.SetActive(true);
                resourceNotConsumeEventBanner.Setup(resourceNotConsumeEvent);
                DisplayState.Instance.ShowResourceNotConsumeEvent = true;
            } else {
                resourceNotConsumeEventBanner.gameObject.SetActive(false);
                DisplayState.Instance.ShowResourceNotConsumeEvent = false;
            }

            // Runs last, so the status set in Show and both banner flags set above are in place.
            this.ChangeAsyncBattleButtons (FadeStatus.FadeIn);
        }
    }

    /// <summary>
    /// Applies the background texture; called directly or from the load callback in Initialize.
    /// </summary>
    void InitializeListBackground(){
        var tex = ResourceManager.Get<Texture2D>(MapPath, CategoryEnum.PreBattle);
        this.bgTop.mainTexture = this.bgBottom.mainTexture = tex;
    }

    /// <summary>
    /// イベント用のボタンをフェードインさせる処理.
    /// </summary>
    void FadeInEventButton()
    {
        // Finishing any running tweens first means a fade-out in progress ends before the fade-in
        // starts.
        ResetAnimation ();

        if(dominanceCtrl != null) {
            var rect = dominanceCtrl.GetComponent<UIRect>();

            // Skipped when the last target was already FadeIn, which includes the first call
            // because of the field's starting value.
            if(eventBannerFadeStatus != FadeStatus.FadeIn) {
                currentAnim.Add(UIAnimationUtil.FadeIn(rect, 0.2f, 0.0f));
            }
        }

        if(chronicleButton != null) {
            var rect = chronicleButton.GetComponent<UIRect>();

            if(eventBannerFadeStatus != FadeStatus.FadeIn) {
                currentAnim.Add(UIAnimationUtil.FadeIn(rect, 0.2f, 0.0f));
            }
        }

        eventBannerFadeStatus = FadeStatus.FadeIn;
    }

    /// <summary>
    /// イベント用のボタンをフェードアウトさせる処理.
    /// </summary>
    void FadeOutEventButton()
    {
        // Mirror of FadeInEventButton with the opposite target.
        ResetAnimation ();

        if(dominanceCtrl != null) {
            var rect = dominanceCtrl.GetComponent<UIRect>();

            if(eventBannerFadeStatus != FadeStatus.FadeOut) {
                currentAnim.Add(UIAnimationUtil.FadeOut(rect, 0.2f, 0.0f));
            }
        }

        if(chronicleButton != null) {
            var rect = chronicleButton.GetComponent<UIRect>();

            if(eventBannerFadeStatus != FadeStatus.FadeOut) {
                currentAnim.Add(UIAnimationUtil.FadeOut(rect, 0.2f, 0.0f));
            }
        }

        eventBannerFadeStatus = FadeStatus.FadeOut;
    }

    /// <summary>
    /// 動作中のアニメーションをリセットする処理.
    /// </summary>
    void ResetAnimation()
    {
        // Nothing to do with no tweens.
        if (currentAnim == null || currentAnim.Count == 0) return;

        foreach (var anim in currentAnim)
        {
            // Completing before destroying leaves each widget at the end state of its tween.
            anim.complete();
            anim.destroy();
        }

        currentAnim.Clear();
    }

    /// <summary>
    /// Checks in order: async tutorial running, chronicle battle not unlocked, event outside its
    /// period; each shows a dialog and stops. Only when all pass does the scenario list open.
    /// </summary>
    private void OnChronicleButtonClick()
    {

        if (Model.Instance.D.BattleService.IsAsyncBattleTutorial)
        {

            UICommonDialog.Show(
                 DMUtility.GetDicMappedString("CAMPAIGN_ERROR_DIALOG_ASYNC_BATTLE_DES")
                , UICommonDialog.ButtonStyle.Positive
                , DMUtility.GetDicMappedString("CAMPAIGN_ERROR_DIALOG_ASYNC_BATTLE_OK")
                , null
                );

            return;
        }

        if (Model.Instance.D.ChronicleService.CanChronicleBattle == false)
        {
            // The scenario's ID and subject are formatted into the locked message.
            var scenario = Model.Instance.D.ChronicleService.UnlockingCampaignScenario;

            UICommonDialog.Show(
                 string.Format(
					DMUtility.GetDicMappedString("CHRONICLE_SCENARIO_ERROR_DIALOG_NOT_UNLOCK_DES"),
					scenario.CampaignScenarioID,
                    scenario.Subject
                 )
                , UICommonDialog.ButtonStyle.Positive
                , DMUtility.GetDicMappedString("CHRONICLE_SCENARIO_ERROR_DIALOG_NOT_UNLOCK_OK")
                , null
            );

            return;
        }

        if(enableChronicle.IsDuringEvent == false)
        {
            UICommonDialog.Show(
                DMUtility.GetDicMappedString("CHRONICLE_SCENARIO_ERROR_DIALOG_NOT_PERIOD_DES"),
                UICommonDialog.ButtonStyle.Positive,
                DMUtility.GetDicMappedString("CHRONICLE_SCENARIO_ERROR_DIALOG_NOT_PERIOD_OK"),
                null
            );

            return;
        }

        ChronicleScenarioListScreen.Show(enableChronicle);
    }

    /// <summary>
    /// Dispatches on the event status: ANNOUNCE and SUMMARY only show a dialog, CLOSED shows a
    /// dialog whose button returns home, OPEN and RESULT open the information screen. Other
    /// statuses do nothing.
    /// </summary>
    private void OnDominanceButtonClick()
    {
        if(enableDominance.EventStatus == DominanceEventStatus.ANNOUNCE)
        {
			UICommonDialog.Show(
				DMUtility.GetDicMappedString("DOMINANCE_ERROR_DIALOG_NOT_PERIOD_DIALOG_DES"),
				UICommonDialog.ButtonStyle.Positive,
				DMUtility.GetDicMappedString("DOMINANCE_ERROR_DIALOG_NOT_PERIOD_DIALOG_OK"),
				null
			);
        }
        else if(enableDominance.EventStatus == DominanceEventStatus.SUMMARY)
        {
            UICommonDialog.Show(
                DMUtility.GetDicMappedString("DOMINANCE_ERROR_EVENT_TOTALIZATION_BEFORE_DIALOG_DES"),
                UICommonDialog.ButtonStyle.Positive,
                DMUtility.GetDicMappedString("DOMINANCE_ERROR_EVENT_TOTALIZATION_BEFORE_DIALOG_OK"),
                null
            );
        }
        else if(enableDominance.EventStatus == DominanceEventStatus.CLOSED)
        {
            UICommonDialog.Show(
                DMUtility.GetDicMappedString("DOMINANCE_ERROR_EVENT_END_WORLD_MAP_DIALOG_DES"),
                UICommonDialog.ButtonStyle.Positive,
                DMUtility.GetDicMappedString("DOMINANCE_ERROR_EVENT_END_WORLD_MAP_DIALOG_OK"),
                (index) => Utility.MoveTopHome()
            );
        }
        else if(enableDominance.EventStatus == DominanceEventStatus.OPEN)
        {
            DominanceInformationScreen.Show(enableDominance, enableDominanceData);
        }
        else if(enableDominance.EventStatus == DominanceEventStatus.RESULT)
        {
            // Data missing from Initialize is fetched on the first RESULT click and kept in the
            // field for later clicks.
            if (enableDominanceData == null)
            {
                Model.Instance.D.DominanceService.RefreshDominanceData(() =>
                {
                    enableDominanceData = Model.Instance.D.DominanceService.DominanceData;
                    DominanceInformationScreen.Show(enableDominance, enableDominanceData);
                });
            }
            else
            {
                DominanceInformationScreen.Show(enableDominance, enableDominanceData);
            }
        }
    }

    /// <summary>
    /// カテゴリ解放エフェクト後を表示する.
    /// </summary>
    private void AfterCategoryClearEffect()
    {
        // Picks one follow-up: during the async tutorial, either the tutorial effector (first
        // time) or a pin move; otherwise the dominance start effect followed by its event
        // tutorial; otherwise the all-cleared effect, then the all-completed effect, else the
        // world map easy tutorial. Each effect sets its shown flag in its callback so it plays
        // only once.
        if (Model.Instance.D.BattleService.IsAsyncBattleTutorial)
        {
            if (!Model.Instance.D.BattleService.IsClearAsyncBattleTutorialDisplay)
            {
                // Locked while the tutorial effector runs; the display is marked cleared only
                // after it finishes.
                isLock = true;

                pinCtrl.ResetCurrentPin ();
                listCtrl.Close ();

                WorldMapTutorialEffector effector = new WorldMapTutorialEffector (mapCtrl, listCtrl, pinCtrl);
                effector.Start (() => {
                    isLock = false;
                    Model.Instance.D.BattleService.ClearAsyncBattleTutorialDisplay ();
                });
            }
            else
            {
                pinCtrl.MovePinForAsyncBattleTutorial();
            }
        }
        else
        {
            var dominanceService = Model.Instance.D.DominanceService;
            if (dominanceService.IsShowStartEffect)
            {
                int tutorialId = dominanceService.Dominance.EventEasyTutorialId;
                DominanceEffectUI.Show(() => EasyTutorialUI.ShowEventTutorial(tutorialId));
            }
            else
            {
                var campaign = Model.Instance.D.CampaignService;
                // When both campaign effects are pending, only the all-cleared one plays on this
                // visit.
                if (campaign.HasClearedAllScenarios && !campaign.HasDisplayedClearedAllScenarios)
                {
                    WorldMapEffectUI.ShowCampaignAllCleared(() => {
                        campaign.HasDisplayedClearedAllScenarios = true;
                    });
                }
                else if (campaign.HasClearedAllScenarioLevels && !campaign.HasDisplayedClearedAllScenarioLevels)
                {
                    WorldMapEffectUI.ShowCampaignAllCompleted(() => {
                        campaign.HasDisplayedClearedAllScenarioLevels = true;
                    });
                }
                else
                {
                    EasyTutorialUI.ShowWorldMap();
                }
            }
        }
        
    }

    /// <summary>
    /// カテゴリ解放エフェクトを表示する.
    /// </summary>
    private void PlayCategoryClearEffect(Action callback = null)
    {
        // Runs once the overlay exists: wires its tap and ready callbacks, spawns the clear effect
        // under it, and fills the effect's background texture and description label.
        Action<ScreenClickPanel> act = (ctrl) => {
            screenPanel = ctrl;
            // Taps are disabled until OnScreenPanelActive starts the animation, so the effect
            // cannot be dismissed before it plays.
            screenPanel.SetButtonEnable(false);
            screenPanel.OnScreenClick = () => OnScreenPanelClick(callback);
            screenPanel.OnScreenActive = () => OnScreenPanelActive(callback);

            clearEffect = new Effect("Effects.unity3d|Effects/WorldMap/wmap002/wmap002", Category);
            clearEffect.Spawn(screenPanel.transform);

            Texture2D backGround = ResourceManager.Get<Texture2D>("ui-bg-category-clear.unity3d|ui-bg-category-clear", Category);

            var texture = clearEffect.CachedTransform.FindChild("back-ground").GetComponent<UITexture>();
            texture.mainTexture = backGround;

            var label = clearEffect.CachedTransform.FindChild("txt-description").GetComponent<UILabel>();

            // The label names the category returned for offset 1 from the newest.
            var prevScenario = Model.Instance.D.CampaignService.GetBeforeCategoryFromNewest(1);
            label.text = string.Format(Model.Instance.D.UIDicMapping.Get ("CAMPAIGN_CATEGORY_CLEAR_DES"), prevScenario.CategorySubject);
        };

        // The overlay uses this screen's resource category.
        ScreenClickPanel.Show(new TransitionOverlay(), Category, act);
    }

    /// <summary>
    /// スクリーンタップ時、エフェクトを終了させる.
    /// </summary>
    /// <param name="callback">スクリーンタップ時に実行されるコールバック.</param>
    private void OnScreenPanelClick(Action callback)
    {
        // Shares isDisposingEffect with the timer and the back key so the callback runs at most
        // once.
        if (isDisposingEffect) return;
        isDisposingEffect = true;

        DisposeClearEffect();

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// スクリーン表示完了時の処理.
    /// </summary>
    /// <param name="callback">スクリーンタップ時に実行されるコールバック.</param>
    private void OnScreenPanelActive(Action callback)
    {
        // One loop with auto-dispose off, so this code disposes the effect. The guard is reset for
        // this play, and when the animation ends a 4 second timer starts.
        clearEffect.SetLoopCount(1);
        clearEffect.IsAutoDispose = false;
        isDisposingEffect = false;

        clearEffect.Play("wmap002_anim", false, ()=>{
            StartCoroutine(DelayedEffectDispose(callback));
        });

        // Taps are enabled only after the animation has started.
        screenPanel.SetButtonEnable(true);
        SoundManager.Instance.PlaySE("Play_UI_MAP_NEWMAP_OPEN");
    }

    /// <summary>
    /// 演出終了、ディスポーズ処理を遅らせる.
    /// </summary>
    /// <param name="callback">スクリーンタップ時に実行されるコールバック.</param>
    private IEnumerator DelayedEffectDispose(Action callback)
    {
        // Four seconds after the animation ends the effect closes itself, unless a tap got there
        // first.
        yield return new WaitForSeconds(4f);

        if (isDisposingEffect) yield break;
        isDisposingEffect = true;

        DisposeClearEffect();

        if (callback != null)
        { 
            callback();
        }

    }

    /// <summary>
    /// Disposes the effect and closes the overlay, nulling both, so calling it again does nothing.
    /// </summary>
    private void DisposeClearEffect()
    {
        if(clearEffect != null){
            clearEffect.Dispose ();
            clearEffect = null;
        }

        if (screenPanel != null) {
            screenPanel.Close();
            screenPanel = null;
        }
    }

    /// <summary>
    /// 対戦相手情報を更新する.
    /// </summary>
    private void RefreshRevivalData()
    {
        // While dominance is joinable and open, the player is sent home instead of refreshing
        // opponents.
        var dominanceService = Model.Instance.D.DominanceService;
        // 覇権開催中はホームへの遷移が最優先
        if (dominanceService.CanJoinDominance && dominanceService.IsOpen)
        {
            UICommonDialog.Show(
                DMUtility.GetDicMappedString("DOMINANCE_ERROR_EVENT_START_BEFORE_BATTLE_DIALOG_DES"),
                UICommonDialog.ButtonStyle.Positive,
                DMUtility.GetDicMappedString("DOMINANCE_ERROR_EVENT_START_BEFORE_BATTLE_DIALOG_OK"),
                (index) => Utility.MoveTopHome()
            );
        }
        else
        {
            // The close button does nothing during the request. The saved handler is restored
            // after the pins refresh or after the failure dialog is dismissed.
            var preCallback = buttonCloseOverride;
            buttonCloseOverride = () => { };

            UISceneManager.StartIndicator(true);
            
            // On success the indicator stops, the pins refresh their opponents and the resource
            // labels are updated; on failure a not-found dialog is shown.
            Model.Instance.D.BattleService.WorldMap(true
                , () => {
                    UISceneManager.StopIndicator();

                    pinCtrl.RefreshRevival(() => {
                        buttonCloseOverride = preCallback;
                    });

                    UISceneManager.Instance.ResourcesUI.RefreshLabels();
                }
                , () => {
                    UISceneManager.StopIndicator();
                    UICommonDialog.Show(
                        Model.Instance.D.UIDicMapping.Get("BATTLE_RIVAL_CHANGE_INFO_NOT_FIND"),
                        UICommonDialog.ButtonType.Positive, (_) => {
                            buttonCloseOverride = preCallback;
                        },
                        true
                    );
                }
            );
        }
    }

    /// <summary>
    /// ボタンクローズ時、シーン遷移を行う.
    /// </summary>
    private void SceneMove()
    {
        // Closing is ignored while a scripted sequence holds the lock.
        if (isLock)
        {
            return;
        }
        switch (mode)
        {
        // From the normal entry, the list is reset, the map and chronicle button are hidden and
        // scenes are removed back to the root.
        case Mode.Normal:
            listCtrl.ResetWorldMapList();
            mapCtrl.gameObject.SetActive(false);
            chronicleButton.gameObject.SetActive(false);
            UISceneManager.Instance.RemoveUntilRoot(true, false);
            break;
        case Mode.BattleScene:
        // After a battle, closing changes the whole scene to Home.
        case Mode.BattleResult:
            Game.Instance.ChangeScene(SceneName.Home, true);
            break;
        }
    }

    /// <summary>
    /// Loading-indicator command. Each queued load adds one to required and each completion adds
    /// one to done. The indicator waits for isDone before the screen is added.
    /// </summary>
    private class PreloadCommand : ILoadingIndicatorCommand
    {
        private int required = 0;
        private int done = 0;

        public UIEffectLoader EfLoader { get; private set; }

        // ILoadingIndicatorCommand.isDone
        public bool isDone
        {
            // Done only when the counts match and the effect loader has arrived and finished
            // loading. The effect load is not part of the counts.
            get { return required == done && EfLoader != null && EfLoader.IsLoaded; }
        }

        /// <summary>
        /// 事前ロード処理.
        /// </summary>
        public void Process()
        {
            // モジュール部品を取得
            if (!ResourceManager.ReserveIfContains ("Prefabs/WorldMap/WorldMapMap")) {
                // A resource already held is reserved and not counted; only missing ones are
                // queued.
                ++required;
                ResourceManager.AddLoadRequest ("Prefabs/WorldMap/WorldMapMap", PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
            }

            if (!ResourceManager.ReserveIfContains ("Prefabs/WorldMap/WorldMapListCell")) {
                ++required;
                ResourceManager.AddLoadRequest ("Prefabs/WorldMap/WorldMapListCell", PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
            }

            // worldmapで使用されるアトラスを取得.
            var paths = new List<string>();
            // Region atlas bundles are deduplicated before counting. Example: three regions
            // sharing two bundles add 2 to required and request both in one call.
            var regions = Model.Instance.D.CampaignService.GetCampaignWorldMapInfoForSplice(WorldMapGraphicType.ground);
            if (regions.Count > 0) {
                foreach (var info in regions)
                {
                    var ab = DMUtility.CampaignMapSpriteToAssetBundle(info.AssetPath);

                    if (paths.Contains(ab))
                        continue;

                    paths.Add(ab);
                }

                required += paths.Count;
                ResourceManager.AddLoadRequest<GameObject>(paths, PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
            }

            if (!ResourceManager.ReserveIfContains ("Prefabs/Atlas/ui-WorldMapLayAtlas")) {
                ++required;
                ResourceManager.AddLoadRequest<GameObject>("Prefabs/Atlas/ui-WorldMapLayAtlas", PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
            }

            if (!ResourceManager.ReserveIfContains ("Prefabs/WorldMap/WorldMapLayer")) {
                ++required;
                ResourceManager.AddLoadRequest("Prefabs/WorldMap/WorldMapLayer", PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
            }

            if (!ResourceManager.ReserveIfContains ("Prefabs/WorldMap/WorldMapBase")) {
                ++required;
                ResourceManager.AddLoadRequest("Prefabs/WorldMap/WorldMapBase", PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
            }

            if (!ResourceManager.ReserveIfContains ("Prefabs/WorldMap/WorldMapScenarioPin")) {
                ++required;
                ResourceManager.AddLoadRequest("Prefabs/WorldMap/WorldMapScenarioPin", PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
            }

            if (!ResourceManager.ReserveIfContains ("Prefabs/WorldMap/WorldMapCategoryPin")) {
                ++required;
                ResourceManager.AddLoadRequest("Prefabs/WorldMap/WorldMapCategoryPin", PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
            }

            if (!ResourceManager.ReserveIfContains ("Prefabs/WorldMap/WorldMapOpponent")) {
                ++required;
                ResourceManager.AddLoadRequest("Prefabs/WorldMap/WorldMapOpponent", PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
            }

            if (!ResourceManager.ReserveIfContains ("Prefabs/WorldMap/WorldMapTreasure")) {
                ++required;
                ResourceManager.AddLoadRequest("Prefabs/WorldMap/WorldMapTreasure", PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
            }

            if (!ResourceManager.ReserveIfContains ("Prefabs/WorldMap/WorldMapRevivalChangeComfirm")) {
                ++required;
                ResourceManager.AddLoadRequest("Prefabs/WorldMap/WorldMapRevivalChangeComfirm", PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
            }

            if(!ResourceManager.ReserveIfContains ("Prefabs/WorldMap/WorldMapTownCenter")) {
                ++required;
                ResourceManager.AddLoadRequest("Prefabs/WorldMap/WorldMapTownCenter", PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
            }

            // 非同期バトル通信取得
            ++required;
            // The +1 above covers this request; LoadComplete(null, null) at the end of the success
            // callback settles it. Loads queued inside the callback add to required before that,
            // so the counts cannot match while they are still pending.
            Model.Instance.D.BattleService.WorldMap(false, () =>
                {
                    // Clear-effect assets are loaded only when the category-open effect will play.
                    if (Model.Instance.D.CampaignService.IsShowOpenEffectCampaignCategory())
                    {
                        if (!ResourceManager.ReserveIfContains("Effects.unity3d|Effects/WorldMap/wmap002/wmap002"))
                        {
                            ++required;
                            ResourceManager.AddLoadRequest("Effects.unity3d|Effects/WorldMap/wmap002/wmap002", PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
                        }
                        if (!ResourceManager.ReserveIfContains("ui-bg-category-clear.unity3d|ui-bg-category-clear"))
                        {
                            ++required;
                            ResourceManager.AddLoadRequest<Texture2D>("ui-bg-category-clear.unity3d|ui-bg-category-clear", PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
                        }
                    }

                    //管理拠点界面に遷移するのでワールドマップのロードをすすめておく
                    string adv_underfog_ab_name = "worldmap-area000.unity3d" + Constants.separatorAssetBundle + "worldmap-area000";
                    // The area fog bundle is counted and requested without checking whether it is
                    // already held.
                    ++required;
                    ResourceManager.AddLoadRequest(adv_underfog_ab_name, PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);

                    // Per-category fog bundles are loaded only while some scenario levels are
                    // still uncleared.
                    if (!Model.Instance.D.CampaignService.HasClearedAllScenarioLevels)
                    {
                        foreach (var camp_category in Model.Instance.D.CampaignService.CampaignCategories)
                        {
                            string category_fog_ab_name = camp_category.FogAssetBundle + ".unity3d" + Constants.separatorAssetBundle + camp_category.FogAssetBundle;
                            ++required;
                            ResourceManager.AddLoadRequest(category_fog_ab_name, PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
                        }
                    }


                    IBuilding targetBuilding = null;
                    int[] build_ids = Model.Instance.D.City.GetBuildingIds();
                    // Stops at the first COMMON building; if none is found, targetBuilding is the
                    // last building looked up.
                    foreach (int build_id in build_ids)
                    {
                        targetBuilding = Model.Instance.D.City.GetBuilding(build_id);
                        if (targetBuilding.BuildingCategory == BuildingCategory.COMMON)
                        {
                            break;
                        }
                    }

                    // Class ID, age and civilization give the building's bundle and atlas names,
                    // joined into one path.
                    string target_bulding_assetbandle = DMUtility.GetBuildingAssetBundleName(
                        targetBuilding.BuildingClassId,
                        targetBuilding.CivilizationAge,
                        targetBuilding.CivilizationId);

                    string target_bulding_atlas_name = DMUtility.GetBuildingAtlasName(
                        targetBuilding.BuildingClassId,
                        targetBuilding.CivilizationAge,
                        targetBuilding.CivilizationId);

                    string target_navi_building_ab = DMUtility.AssetBundlePathOf(
                        target_bulding_assetbandle,
                        target_bulding_atlas_name);

                    if(!ResourceManager.ReserveIfContains(target_navi_building_ab)){
                        ++required;
                        ResourceManager.AddLoadRequest<GameObject>(
                            target_navi_building_ab,
                            PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
                    }

                    var chronicle = Model.Instance.D.ChronicleService.Chronicle;
                    
                    // The chronicle button texture is preloaded for Initialize, counted through
                    // LoadTextureHelper's own callback.
                    if (chronicle != null)
                    {
                        ++required;
                        LoadTextureHelper.Load(
                             DMUtility.AssetBundlePathOf("ui-event.unity3d", chronicle.ButtonGrapchic)
                            ,() => { ++done; }
                        );
                    }

                    var dominanceService = Model.Instance.D.DominanceService;
                    // This +1 covers whichever tutorial preload runs; the dominance branch adds a
                    // second one for its effect preload.
                    ++required;
                    if (Model.Instance.D.TutorialService.IsNotClearBattle)
                    {
                        EasyTutorialUI.PreloadBattle(() => { ++done; });
                    }
                    else if (dominanceService.IsShowStartEffect)
                    {
                        int easyTutorialId = dominanceService.Dominance.EventEasyTutorialId;
                        EasyTutorialUI.PreloadEvent(
                          easyTutorialId,
                          () =>
                          {
                              ++done;
                          });
                        ++required;
                        DominanceEffectUI.Preload(dominanceService.Dominance, () => { ++done; });
                    }
                    else
                    {
                        EasyTutorialUI.PreloadWorldMap(() => { ++done; });
                    }

                    // Settles the +1 taken for the request itself, after all loads started in this
                    // callback have been counted.
                    LoadComplete(null, null);
                },
                // A failed request leaves the world map closed and takes the indicator down, so
                // it does not wait for a count that is never settled.
                () => Game.Instance.Launcher.Launch(UISceneManager.Instance.ForceCloseLoadingIndicatorScreen(() => { }))
            );

            // The loader arrives through this callback; isDone waits for it, and Show passes it to
            // the screen.
            EffectManager.Instance.Load(WorldMapScreen.EfPaths,
                                        Daughters.CategoryEnum.PreBattle,
                                        (UIEffectLoader loader) =>
                                        {
                                            EfLoader = loader;
                                        });

            ++required;
            // Thumbnail preload, counted like the other loads.
            LoadThumbnailHelper.Load(() => { ++done; }, false, false);
        }

        /// <summary>
        /// Completion callback for every ResourceManager request; the type and name are ignored.
        /// </summary>
        private void LoadComplete(System.Type t, string n)
        {
            ++done;
        }
    }

    /// <summary>
    /// WorldMapへ遷移する.
    /// </summary>
    public static void Show(Mode mode = Mode.Normal)
    {
        // 事前ロード設定
        var comm = new PreloadCommand();

        // 事前ロード実行 -> WorldMap画面オープン
        UISceneManager.Instance.ProcessLoadingIndicatorCommand (
            comm,
            () => UISceneManager.Instance.AddScreen (
                "Prefabs/WorldMap/WorldMapScreen",
                CategoryEnum.PreBattle,
                go => {
                    // Runs after preloading finishes. The fields set here are read later by
                    // OnShowing, Initialize, ChangeAsyncBattleButtons and SceneMove.
                    var screen = go.GetComponent<WorldMapScreen>();
                    screen.EfLoader = comm.EfLoader;
                    screen.mode = mode;

                    if (screen.mode == Mode.BattleScene)
                    {
                        screen.isUnloadBank = true;
                    }

                    var battleService = Model.Instance.D.BattleService;

                    var dominanceService = Model.Instance.D.DominanceService;
                    // Earlier checks win. Example: with the tutorial running and dominance open,
                    // the status is TutorialAsync.
                    if (battleService.IsAsyncBattleTutorial)
                    {
                        screen.screenStatus = ScreenStatus.TutorialAsync;
                    }
                    else if (dominanceService.CanJoinDominance && dominanceService.IsOpen)
                    {
                        screen.screenStatus = ScreenStatus.Dominance;
                    }
                    else if (battleService.CanAsyncBattle)
                    {
                        screen.screenStatus = ScreenStatus.UnlockAsync;
                    }
                    else
                    {
                        screen.screenStatus = ScreenStatus.LockAsync;
                    }
                }
            )
            ,true
        );
    }

    /// <summary>
    /// Returns the pin controller then the map controller as guide targets; both are null until
    /// Initialize has run.
    /// </summary>
    public object GetGuideTarget()
    {
        return new object[] { this.pinCtrl, this.mapCtrl };
    }
}
