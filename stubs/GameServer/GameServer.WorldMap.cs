// Stand-in for the game server's world-map and dominance APIs: answers from the "worldMap" and
// "dominance" sections of its state, charges the cost of a refresh and offers the next rivals.
using System;
using System.Linq;
using System.Text.Json.Nodes;

public static partial class GameServer
{
	private const int RivalsShown = 3;

	/// <summary>
	/// A refresh is refused while there is no rival to offer. The dominance standing rides along
	/// while the event is open, and the dominance start effect is reported once.
	/// </summary>
	private static JsonObject WorldMap(JsonObject request)
	{
		JsonObject worldMap = State["worldMap"].AsObject();
		JsonArray rivals = worldMap["rivals"].AsArray();
		bool refresh = (bool)request["refresh"];
		if (refresh)
		{
			if (rivals.Count == 0)
			{
				return Error("RIVAL_NOT_FOUND");
			}
			// The rivals offered so far go to the back, so the refresh offers the next ones.
			for (int i = Math.Min(RivalsShown, rivals.Count); i > 0; i--)
			{
				JsonNode rival = rivals[0];
				rivals.RemoveAt(0);
				rivals.Add(rival);
			}
		}
		int charge = refresh ? (int)worldMap["cost"] : 0;
		JsonObject response = worldMap.DeepClone().AsObject();
		response["rivals"] = new JsonArray(rivals.Take(RivalsShown).Select(rival => rival.DeepClone()).ToArray());
		response["consumed"] = new JsonObject { ["food"] = charge, ["wood"] = charge, ["stone"] = charge, ["gold"] = charge };
		JsonNode dominance = State["dominance"];
		if (dominance != null)
		{
			response["dominance"] = dominance.DeepClone();
			if ((string)dominance["event_status"] == "OPEN")
			{
				response["dominance_data"] = dominance.DeepClone();
			}
			dominance["start_effect"] = false;
		}
		return response;
	}

	private static JsonObject DominanceData()
	{
		return State["dominance"].DeepClone().AsObject();
	}
}
