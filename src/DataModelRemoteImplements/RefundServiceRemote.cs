namespace DataModelRemoteImplements
{
    using System;
    using System.Text.Json;

    /// <summary>
    /// The game server's refund API.
    /// </summary>
    public class RefundServiceRemote
    {
        /// <summary>
        /// Requests the refund: the player, the balances and the refund page; onSuccess gets the answer.
        /// </summary>
        public void Refund(Action<JsonElement> onSuccess)
        {
            onSuccess(JsonDocument.Parse(GameServer.Request("refund", null)).RootElement);
        }
    }
}
