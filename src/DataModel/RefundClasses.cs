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

    public class RefundInfo : IRefundInfo
    {
        public IPerson Person { get; set; }
        public IList<IRefundVirtualMoney> FreeVirtualMoney { get; set; }
        public IList<IRefundVirtualMoney> PurchasedVirtualMoney { get; set; }
        public string AppName { get; set; }
        public string Token { get; set; }
        public string EntryUrl { get; set; }
    }
}
