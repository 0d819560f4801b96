namespace DataModelImplements
{
    using DataModel;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Json;
    using System.Text.Json.Serialization;

    public class RefundService : IRefundService
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, Converters = { new JsonStringEnumConverter() } };

        /// <summary>
        /// Asks the game server for the refund and calls back with what its answer holds.
        /// </summary>
        public void RequestRefundInfo(Action<IRefundInfo> onComplete)
        {
            G.refundServiceRemote.Refund(delegate(JsonElement answer)
            {
                onComplete(new RefundInfo
                {
                    Person = answer.GetProperty("person").Deserialize<RefundPerson>(Options),
                    FreeVirtualMoney = Balances(answer.GetProperty("free")),
                    PurchasedVirtualMoney = Balances(answer.GetProperty("purchased")),
                    AppName = answer.GetProperty("app_name").GetString(),
                    Token = answer.GetProperty("token").GetString(),
                    EntryUrl = answer.GetProperty("entry_url").GetString()
                });
            });
        }

        private static IList<IRefundVirtualMoney> Balances(JsonElement balances)
        {
            return balances.Deserialize<List<RefundVirtualMoney>>(Options).ToList<IRefundVirtualMoney>();
        }
    }
}
