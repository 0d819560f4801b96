// Stand-in for the game server, which cannot be had here: it answers the client's API requests
// (JSON text in, JSON text out) from its own state, seeded from GameServer.json beside this file.
// A test may change State, or call Reset to seed it again.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

public static partial class GameServer
{
	private static JsonObject state;

	public static JsonObject State
	{
		get { return state ?? (state = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "GameServer.json")), null, new JsonDocumentOptions { AllowTrailingCommas = true }).AsObject()); }
		set { state = value; }
	}

	public static void Reset()
	{
		state = null;
	}

	/// <summary>
	/// Answers one request; a refused request answers an object with an "error" code.
	/// </summary>
	public static string Request(string api, string body)
	{
		JsonObject request = JsonNode.Parse(string.IsNullOrEmpty(body) ? "{}" : body).AsObject();
		JsonObject response;
		switch (api)
		{
		case "worldmap":
			response = WorldMap(request);
			break;
		case "dominance":
			response = DominanceData();
			break;
		default:
			response = Error("UNKNOWN_API");
			break;
		}
		return response.ToJsonString();
	}

	private static JsonObject Error(string code)
	{
		return new JsonObject { ["error"] = code };
	}
}
