/*
 * Holds three sets of purchase-limit counters handed over at construction: per-player commodity
 * counters, alliance commodity counters and per-player virtual money counters. All three lists are
 * kept by reference, so the caller's later edits to them show here.
 */
namespace DataModelImplements
{
    using DataModel;
    using System.Collections.Generic;

    public class ShopService : IShopService
    {
        private readonly List<PersonLimitedCommodityCounter> limitedCommodityCounter;
        private readonly List<AllianceLimitedCommodityCounter> allianceLimitedCommodityCounter;
        private readonly List<PersonLimitedVirtualMoneyCounter> limitedVirtualMoneyCounter;

        public ShopService(List<PersonLimitedCommodityCounter> limitedCommodityCounter, List<AllianceLimitedCommodityCounter> allianceLimitedCommodityCounter, List<PersonLimitedVirtualMoneyCounter> limitedVirtualMoneyCounter)
        {
            this.limitedCommodityCounter = limitedCommodityCounter;
            this.allianceLimitedCommodityCounter = allianceLimitedCommodityCounter;
            this.limitedVirtualMoneyCounter = limitedVirtualMoneyCounter;
        }
    }
}
