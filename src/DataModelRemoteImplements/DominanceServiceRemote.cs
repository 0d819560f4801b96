/*
 * Fetches dominance data from the game server with an empty request body. A server error goes to
 * onError.
 */
namespace DataModelRemoteImplements
{
    using DataModel;
    using System;

    public class DominanceServiceRemote
    {
        public void GetDominanceData(Action<DominanceData> onSuccess, Action onError)
        {
            GameServerClient.Request("dominance", new { }, onSuccess, onError);
        }
    }
}
