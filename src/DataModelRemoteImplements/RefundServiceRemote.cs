namespace DataModelRemoteImplements
{
    using DataModel;
    using System;

    /// <summary>
    /// The game server's refund API.
    /// </summary>
    public class RefundServiceRemote
    {
        /// <summary>
        /// Requests the refund: the player, the balances and the refund page; onSuccess gets the answer.
        /// </summary>
        public void Refund(Action<RefundInfo> onSuccess)
        {
            GameServerClient.Request("refund", new { }, onSuccess, null);
        }
    }
}
