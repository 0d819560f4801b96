// Stands in for the game engine's WWW: URL escaping, and reading a file:// or http:// address (at
// once; a failed read gives an error text instead of bytes).
using System;
using System.IO;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW
	{
		private static readonly HttpClient client = new HttpClient();

		public WWW(string url)
		{
			try
			{
				Uri uri = new Uri(url);
				this.bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : client.GetByteArrayAsync(uri).Result;
			}
			catch (Exception exception)
			{
				this.error = exception.Message;
			}
		}

		public byte[] bytes { get; private set; }

		public string error { get; private set; }

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}
}
