namespace DataModelImplements
{
    using DataModel;
    using System;

    public class RefundService : IRefundService
    {
        /// <summary>
        /// Asks the game server for the refund and calls back with its answer.
        /// </summary>
        public void RequestRefundInfo(Action<IRefundInfo> onComplete)
        {
            G.refundServiceRemote.Refund(onComplete);
        }
    }
}
