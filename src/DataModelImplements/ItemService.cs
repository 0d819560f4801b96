/*
 * Holds the player's item list and building item list as passed in at construction. Both lists are
 * shared with the caller, not copied.
 */
namespace DataModelImplements
{
    using DataModel;
    using System.Collections.Generic;

    public class ItemService : IItemService
    {
        private readonly List<PersonItem> items;
        private readonly List<PersonBuildingItem> buildingItems;

        public ItemService(List<PersonItem> items, List<PersonBuildingItem> buildingItems)
        {
            this.items = items;
            this.buildingItems = buildingItems;
        }
    }
}
