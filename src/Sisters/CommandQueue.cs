namespace Sisters
{
    /// <summary>
    /// Keeps the id of the last command sent to the server; new commands are numbered after it.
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
