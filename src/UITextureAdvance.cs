/// <summary>
/// A texture widget that shows the part of its texture named Key, laid out for its Category.
/// </summary>
public class UITextureAdvance : UITexture
{
	public enum Type
	{
		CutIn,
	}

	public Type Category { get; set; }

	public string Key { get; set; }
}
