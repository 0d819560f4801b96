// Stands in for the game server's refund API (see GameServer.cs): the "refund" state holds the player,
// the player's possession (each holding's total and the part of it bought), the app name, the token
// and the refund page's address; the answer splits each holding into its free and purchased balance.
using System;
using System.Linq;
using System.Text.Json.Nodes;

public static partial class GameServer
{
	private static JsonObject Refund()
	{
		JsonObject answer = State["refund"].DeepClone().AsObject();
		JsonNode[] possession = answer["possession"].AsArray().ToArray();
		answer.Remove("possession");
		answer["free"] = Balances(possession, holding => (int)holding["amount"] - (int)holding["purchased"]);
		answer["purchased"] = Balances(possession, holding => (int)holding["purchased"]);
		return answer;
	}

	// The holdings whose balance is above zero: name, category and that balance.
	private static JsonArray Balances(JsonNode[] possession, Func<JsonNode, int> balance)
	{
		return new JsonArray(possession.Where(holding => balance(holding) > 0).Select(holding => new JsonObject { ["name"] = (string)holding["name"], ["category"] = (string)holding["category"], ["amount"] = balance(holding) }).ToArray<JsonNode>());
	}
}
