namespace DataModelImplements
{
    using DataModel;

    public class CampaignService : ICampaignService
    {
    }
}
