namespace DataModel
{
    using Sisters;
    using System.Collections.Generic;

    public interface IPerson
    {
        string Name { get; }
        long ID { get; }
    }

    public interface IRefundVirtualMoney
    {
        string Name { get; }
        VirtualMoneyCategory Category { get; }
        int Amount { get; }
    }

    /// <summary>
    /// What the service-end refund shows: the player, the free and the purchased balances, and the
    /// refund page (EntryUrl) with the app name and token that it takes.
    /// </summary>
    public interface IRefundInfo
    {
        IPerson Person { get; }
        IList<IRefundVirtualMoney> FreeVirtualMoney { get; }
        IList<IRefundVirtualMoney> PurchasedVirtualMoney { get; }
        string AppName { get; }
        string Token { get; }
        string EntryUrl { get; }
    }

    public class RefundPerson : IPerson
    {
        public string Name { get; set; }
        public long ID { get; set; }
    }

    public class RefundVirtualMoney : IRefundVirtualMoney
    {
        public string Name { get; set; }
        public VirtualMoneyCategory Category { get; set; }
        public int Amount { get; set; }
    }

    /// <summary>
    /// The game server's refund answer, which gives the free and the purchased balances as "free" and
    /// "purchased".
    /// </summary>
    public class RefundInfo : IRefundInfo
    {
        public RefundPerson Person { get; set; }
        public RefundVirtualMoney[] Free { get; set; }
        public RefundVirtualMoney[] Purchased { get; set; }
        public string AppName { get; set; }
        public string Token { get; set; }
        public string EntryUrl { get; set; }
        IPerson IRefundInfo.Person { get { return this.Person; } }
        IList<IRefundVirtualMoney> IRefundInfo.FreeVirtualMoney { get { return this.Free; } }
        IList<IRefundVirtualMoney> IRefundInfo.PurchasedVirtualMoney { get { return this.Purchased; } }
    }
}
