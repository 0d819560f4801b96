namespace DataModelImplements
{
    using DataModel;
    using System;

    /// <summary>
    /// The device clock: Now is the current time in Unix seconds.
    /// </summary>
    public class SystemClock : IClock
    {
        public long Now
        {
            get
            {
                return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            }
        }
    }
}
