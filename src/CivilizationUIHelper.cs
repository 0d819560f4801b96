/// <summary>
/// Holds the Trigger enum that tells what opened civilization selection; Startup is its only
/// member.
/// </summary>
public class CivilizationUIHelper
{
	public enum Trigger
	{
		Startup
	}
}
