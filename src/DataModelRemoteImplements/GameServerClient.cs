namespace DataModelRemoteImplements
{
    using System;
    using System.Text.Json;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Sends a request to the game server as JSON text; an answer with an error code goes to
    /// onError, any other is read into T for onSuccess.
    /// </summary>
    public static class GameServerClient
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower, Converters = { new JsonStringEnumConverter() } };

        public static void Request<T>(string api, object body, Action<T> onSuccess, Action onError)
        {
            string answer = GameServer.Request(api, JsonSerializer.Serialize(body, Options));
            if (JsonDocument.Parse(answer).RootElement.TryGetProperty("error", out _))
            {
                onError();
                return;
            }
            onSuccess(JsonSerializer.Deserialize<T>(answer, Options));
        }
    }
}
