/// <summary>
/// The banner of the event in which battles consume no resources: the same control as the exp-bonus
/// banner, with its own art.
/// </summary>
public class ResourceNotConsumeEventBannerCtrl : ExpEventBannerCtrl
{
}
