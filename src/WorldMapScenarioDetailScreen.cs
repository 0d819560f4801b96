/*
 * Screen that shows a campaign scenario's description, a button per difficulty, and that
 * difficulty's reward icons. Show first runs PreloadCommand through the loading indicator to load
 * the screen prefab, thumbnails, building atlases and reward atlases. It then sets the static
 * Title and adds the screen, whose spawn callback calls SetDialogData. SetDialogData sets each
 * difficulty's button and marker objects from its status, rebuilds the reward icons in a
 * three-column grid, and resets the scroll view. Spawned icons are tracked so ClearAllReward can
 * return them; difficulty clicks open BattlePreparationScreen for that level.
 */
using DataModel;
using Daughters;
using Sisters;
using System;
using System.Collections.Generic;
using UnityEngine;

public class WorldMapScenarioDetailScreen : UISceneNode
{
    #region Static fields

    /// <summary>
    /// Icons per row in the reward grid built by AddLevelReward.
    /// </summary>
    private const int ColumnsNum = 3;
    /// <summary>
    /// Static because Show sets it before the screen instance exists; Name returns it as the screen
    /// title.
    /// </summary>
    public static string Title = string.Empty;

    /// <summary>
    /// Icon size and the gap between icons, used in AddLevelReward's position arithmetic.
    /// </summary>
    private static Vector2 RewardSize = new Vector2(80.0f, 80.0f);
    private static Vector2 Margin = new Vector2(6.0f, 6.0f);

    #endregion

    #region Inspectors / Serialize fields properties

    [SerializeField]
    private UILabel DescLabel;

    /// <summary>
    /// SetLevelStatus uses element 0 as the cleared marker and element 1 as the locked marker, so
    /// each difficulty's list needs at least two entries.
    /// </summary>
    [SerializeField]
    private List<GameObject> easyObjects;

    [SerializeField]
    private List<GameObject> normalObjects;

    [SerializeField]
    private List<GameObject> hardObjects;

    [SerializeField]
    private UIButtonAOE easyButton;

    [SerializeField]
    private UIButtonAOE normalButton;

    [SerializeField]
    private UIButtonAOE hardButton;

    [SerializeField]
    private UIScrollView scrollView;

    [SerializeField]
    private UIWidget rewardEasy;

    [SerializeField]
    private UIWidget rewardNormal;

    [SerializeField]
    private UIWidget rewardHard;

    [SerializeField]
    private GameObject randomEasyLabel;

    [SerializeField]
    private GameObject randomNormalLabel;

    [SerializeField]
    private GameObject randomHardLabel;


    #endregion

    #region Fields

    private UIAtlas itemAtlas;
    private UIAtlas emblemAtlas;
    private UIAtlas heroAtlas;

    private ICampaignScenario scenarioInfo;

    /// <summary>
    /// Icons spawned for the scenario on show; ClearAllReward unspawns and empties it.
    /// </summary>
    private List<GameObject> rewardIcons;

    #endregion

    #pragma warning disable 0693

    #region Properties

    public override string Name { get { return Title; } }

    public override UISceneAttributes Attributes { get { return UISceneAttributes.ButtonClose | UISceneAttributes.WeakHeader | UISceneAttributes.WeakFrame; } }

    #endregion

    #region Methods
    public void SetDialogData(ICampaignScenario scenario)
    {
        this.scenarioInfo = scenario;

        DescLabel.text    = scenarioInfo.Description;

        SetLevelStatus(scenarioInfo.Easy.Status,   easyObjects,   easyButton);
        SetLevelStatus(scenarioInfo.Normal.Status, normalObjects, normalButton);
        SetLevelStatus(scenarioInfo.Hard.Status,   hardObjects,   hardButton);

        // Earlier icons must be returned before ShowRewards replaces the list, or they could no
        // longer be unspawned.
        ClearAllReward();
        ShowRewards(scenarioInfo);

        scrollView.ResetPosition();
    }

    public void OnEsayClick()
    {
        BattlePreparationScreen.Show(scenarioInfo.GetCampaignLevel(CampaignDifficulty.easy), scenarioInfo.Map, scenarioInfo.Subject, Model.Instance.D.CampaignService.IsEventModeNow);
    }

    public void OnNormalClick()
    {
        BattlePreparationScreen.Show(scenarioInfo.GetCampaignLevel(CampaignDifficulty.normal), scenarioInfo.Map, scenarioInfo.Subject, Model.Instance.D.CampaignService.IsEventModeNow);
    }

    public void OnHardClick()
    { 
        BattlePreparationScreen.Show(scenarioInfo.GetCampaignLevel(CampaignDifficulty.hard), scenarioInfo.Map, scenarioInfo.Subject, Model.Instance.D.CampaignService.IsEventModeNow);
    }
    #endregion

    // for MonoBehaviour

    public override void OnUnspawn()
    {
        base.OnUnspawn();
        // Returns reward icons to ResourceManager when the screen is recycled.
        ClearAllReward();
    }

    private void ShowRewards(ICampaignScenario scenario)
    {
        rewardIcons = new List<GameObject>();

        this.AddLevelReward(scenario.Easy.Rewards, this.rewardEasy);
        this.AddLevelReward(scenario.Normal.Rewards, this.rewardNormal);
        this.AddLevelReward(scenario.Hard.Rewards, this.rewardHard);

        // The random-reward label appears only for difficulties whose status is CLEARED.
        randomEasyLabel.SetActive(scenario.Easy.Status == CampaignLevelStatus.CLEARED);
        randomNormalLabel.SetActive(scenario.Normal.Status == CampaignLevelStatus.CLEARED);
        randomHardLabel.SetActive(scenario.Hard.Status == CampaignLevelStatus.CLEARED);
    }

    private void ClearAllReward()
    {
        if ((rewardIcons == null ) || (rewardIcons.Count == 0))
        {
            return;
        }

        rewardIcons.ForEach(icon => ResourceManager.Unspawn(icon));
        rewardIcons.Clear();
    }

    private void AddLevelReward(IList<ICampaignReward> rewards, UIWidget parent)
    {
        // Centre of the first cell: half an icon right of and below the parent's origin, (40, -40)
        // for 80-pixel icons.
        var startPosition = new Vector3(RewardSize.x / 2f, -RewardSize.y / 2f, 0f);
        for (int i = 0, count = rewards.Count; i < count; i++)
        {
            var rewardIcon = RewardThumbnailCtrl.CreateRewardThumbnail(rewards[i], parent.transform, Category, RewardSize, parent.depth + 1, CommonBalloonBase.ArrowDirection.Top);
            int row = i / ColumnsNum;
            int column = i % ColumnsNum;
            // Icon 4 falls in row 1, column 1, so its position is (40, -40) + (80, -80) + (6, -6)
            // = (126, -126). The margin is added once per column or row past the first.
            rewardIcon.transform.localPosition = startPosition + new Vector3(column * RewardSize.x, -row * RewardSize.y) + new Vector3(column == 0 ? 0 : Margin.x * column, row == 0 ? 0 : -Margin.y * row);
            rewardIcons.Add(rewardIcon);
        }
    }

    private void SetLevelStatus(CampaignLevelStatus status, List<GameObject> items, UIButtonAOE button)
    {
        foreach (var item in items)
        {
            item.SetActive(false);
        }

        // Only LOCKED disables and dims the button; every other status leaves it clickable and
        // bright.
        if (status == CampaignLevelStatus.LOCKED)
        {
            button.isEnabled = false;
            button.SetBrightnessImmediate(false);
        }
        else
        {
            button.isEnabled = true;
            button.SetBrightnessImmediate(true);
        }
        // All markers were hidden above. CLEARED shows element 0, LOCKED shows element 1, and any
        // other status shows none.
        switch (status)
        {
            case CampaignLevelStatus.CLEARED:
                items[0].SetActive(true);
                break;

            case CampaignLevelStatus.LOCKED :
                items[1].SetActive(true);
                break;
        }
    }

    #region static methods

    public static void Show(ICampaignScenario selectedScenario)
    {
        var command = new PreloadCommand(selectedScenario);
        UISceneManager.Instance.ProcessLoadingIndicatorCommand(command, () =>
        {
            // Set before AddScreen so Name returns this scenario's subject key when the screen
            // appears.
            Title = selectedScenario.SubjectKey;
            UISceneManager.Instance.AddScreen("Prefabs/WorldMap/WorldMapScenarioDetailScreen", new TransitionBottom(), CategoryEnum.PreBattle,
                go =>
                {
                    var script = go.GetComponent<WorldMapScenarioDetailScreen>();
                    script.SetDialogData(selectedScenario);
                }, false, false);
        }, true);
    }

    #endregion

    #region Nested types

    private class PreloadCommand : ILoadingIndicatorCommand
    {
        private int required = 0;
        private int done = 0;
        private IList<string> bundleNames;

        public PreloadCommand(ICampaignScenario scenario)
        {
            bundleNames = new List<string>();
            bundleNames.Add("Prefabs/Atlas/ui-ItemAtlas");
            bundleNames.Add("Prefabs/Atlas/ui-EmblemAtlas");

            LoadRewardThumbAssetBundleName(scenario.Easy.Rewards);
            LoadRewardThumbAssetBundleName(scenario.Normal.Rewards);
            LoadRewardThumbAssetBundleName(scenario.Hard.Rewards);

        }

        /// <summary>
        /// Done once every counted request has reported back through LoadComplete or the thumbnail
        /// callback.
        /// </summary>
        public bool isDone { get { return required == done; } }

        public void Process()
        {
            // The screen prefab itself loads synchronously when it is not already held.
            if (!ResourceManager.ReserveIfContains("Prefabs/WorldMap/WorldMapScenarioDetailScreen"))
            {
                required++;
                ResourceManager.AddLoadRequest("Prefabs/WorldMap/WorldMapScenarioDetailScreen", PriorityEnum.Synchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
            }

            required++;
            // Always counted; done rises when LoadThumbnailHelper invokes the callback.
            LoadThumbnailHelper.Load(() => done++);

            // Atlas for the player's current civilization, followed below by the one from the
            // parameterless overloads.
            int civilizationId = Model.Instance.D.City.PlayerCivilization.CurrentCivilization.CivilizationID;
            string buildingAssetBundleName = DMUtility.GetBuildingAssetBundleName(civilizationId);
            string buildingAtlasName = DMUtility.GetBuildingAtlasName(civilizationId);
            string path = DMUtility.AssetBundlePathOf(buildingAssetBundleName, buildingAtlasName);
            if (!ResourceManager.ReserveIfContains(path))
            {
                required++;
                ResourceManager.AddLoadRequest<GameObject>(path, PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
            }

            buildingAssetBundleName = DMUtility.GetBuildingAssetBundleName();
            buildingAtlasName = DMUtility.GetBuildingAtlasName();
            path = DMUtility.AssetBundlePathOf(buildingAssetBundleName, buildingAtlasName);
            if (!ResourceManager.ReserveIfContains(path))
            {
                required++;
                ResourceManager.AddLoadRequest<GameObject>(path, PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
            }
            string atlasName = "Prefabs/Atlas/ui-TechnologyTreeAtlas";
            if (!ResourceManager.ReserveIfContains(atlasName))
            {
                required++;
                ResourceManager.AddLoadRequest<GameObject>(atlasName, PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
            }
            // One request covers the whole list, so required grows by its size and isDone waits
            // for LoadComplete once per name.
            required += bundleNames.Count;
            ResourceManager.AddLoadRequest<GameObject>(bundleNames, PriorityEnum.Synchronous, LifeTimeEnum.OnLevelChange, LoadComplete);
        }

        private void LoadComplete(Type t, string n)
        {
            done++;
        }

        private void LoadRewardThumbAssetBundleName(IList<ICampaignReward> rewards)
        {
            // Adds each building reward's atlas path to bundleNames; no other reward type adds
            // anything.
            foreach (ICampaignReward reward in rewards)
            {
                switch (reward.ElementType)
                {
                    case GameElementType.building:

                        if (reward.Building != null)
                        {
                            string bundleName = DMUtility.GetBuildingAssetBundleName(reward.Building.civilization_m_id);
                            string atlasName = DMUtility.GetBuildingAtlasName(reward.Building.civilization_m_id);
                            string path = DMUtility.AssetBundlePathOf(bundleName, atlasName);
                            // Keeps each path once, so several building rewards from one
                            // civilization add a single entry.
                            if (!bundleNames.Contains(path))
                            {
                                bundleNames.Add(path);
                            }
                        }

                        break;

                    case GameElementType.common:

                        break;

                    case GameElementType.commander:

                        break;

                    case GameElementType.egg:

                        break;

                    case GameElementType.hero:

                        break;

                    case GameElementType.item:

                        break;

                    case GameElementType.reinforcements:

                        break;

                    case GameElementType.technology:

                        break;

                    default:
                        break;
                }
            }
        }
    }

    #endregion

    #pragma warning restore 0693
}
