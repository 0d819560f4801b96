/*
 * Requests the world map from the game server, sending the refresh flag, and passes the parsed
 * response to onSuccess.
 */
namespace DataModelRemoteImplements
{
    using DataModel;
    using System;

    public class BattleServiceRemote
    {
        public void WorldMap(bool isRefresh, Action<WorldMapResponse> onSuccess, Action onError)
        {
            GameServerClient.Request("worldmap", new { refresh = isRefresh }, onSuccess, onError);
        }
    }
}
