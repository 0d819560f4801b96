namespace Sisters
{
    /// <summary>
    /// Queues the commands sent to the server; their numbering continues after lastCommandId.
    /// </summary>
    public class CommandQueue
    {
        private readonly long lastCommandId;

        public CommandQueue(long lastCommandId)
        {
            this.lastCommandId = lastCommandId;
        }
    }
}
