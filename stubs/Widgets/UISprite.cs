// Stands in for the widget library's UISprite: the name of the sprite shown.
public class UISprite : UIWidget
{
	public string spriteName { get; set; }
}
