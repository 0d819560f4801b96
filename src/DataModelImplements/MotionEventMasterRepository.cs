namespace DataModelImplements
{
    using DataModel;

    /// <summary>
    /// The motion event master; it also serves as the motion service (see DataModelComposition).
    /// </summary>
    public class MotionEventMasterRepository : IMotionEventMasterRepository, IMotionService
    {
    }
}
