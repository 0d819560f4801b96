/// <summary>
/// A screen's background texture.
/// </summary>
public class UITextureBackground : UITexture
{
}
