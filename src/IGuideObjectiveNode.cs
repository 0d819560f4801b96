/// <summary>
/// A screen whose parts a guide can point at.
/// </summary>
public interface IGuideObjectiveNode
{
	object GetGuideTarget();
}
