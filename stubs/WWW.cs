// Stands in for the game engine's WWW: URL escaping.
using System.Net;

namespace UnityEngine
{
	public class WWW
	{
		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}
}
