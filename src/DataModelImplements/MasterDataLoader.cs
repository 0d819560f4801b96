namespace DataModelImplements
{
    using DataModel;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.Json;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Reads the master data under Resources/master into the repositories in G.
    /// </summary>
    public static class MasterDataLoader
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { AllowTrailingCommas = true, Converters = { new JsonStringEnumConverter() } };

        public static void Load()
        {
            JsonElement building = Read<JsonElement>("building.json");
            G.buildingMRepos = new BuildingMasterRepository(building.GetProperty("classes").Deserialize<List<BuildingMaster>>(Options), building.GetProperty("levels").Deserialize<List<BuildingLevelMaster>>(Options));
            G.civilizationMRepos = Read<List<CivilizationMaster>>("civilization.json");
            G.uiDicMapping = new UIDicMapping(Read<Dictionary<string, string>>("ui_dictionary.json"));
            G.constant = Read<ConstantMasterRepository>("constant.json");
            G.ngWordMRepos = Read<List<string>>("ng_word.json");
            G.motionEventMRepos = new MotionEventMasterRepository();
            G.campaignMRepos = Read<CampaignCategory[]>("campaign.json");
            G.tierMRepos = Read<List<TierMaster>>("tier.json");
        }

        public static T Read<T>(string file)
        {
            return JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "master", file)), Options);
        }
    }
}
