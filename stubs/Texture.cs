// Stands in for the game engine's textures: blank placeholders that carry only a name.
namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public sealed class Texture2D : Texture
	{
	}
}
