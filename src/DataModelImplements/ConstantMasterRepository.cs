namespace DataModelImplements
{
    using DataModel;

    /// <summary>
    /// The constant master, read from constant.json: one property per constant.
    /// </summary>
    public class ConstantMasterRepository : IConstantMasterRepository
    {
        public int NAME_MIN_LENGTH { get; set; }

        public float CIVILIZATION_DISPLAY_TIME { get; set; }
    }
}
