namespace Sisters
{
    public static class TimeUtil
    {
        /// <summary>
        /// The game's day changes at midnight Japan time (UTC+9), not at midnight UTC.
        /// </summary>
        public const long DayBoundaryOffsetSeconds = 9 * 60 * 60;

        public const long SecondsPerDay = 24 * 60 * 60;

        /// <summary>
        /// Whole game days from the Unix epoch to the given Unix time.
        /// </summary>
        public static int TotalDaysInAoeTime(long time)
        {
            return (int)((time + DayBoundaryOffsetSeconds) / SecondsPerDay);
        }
    }
}
