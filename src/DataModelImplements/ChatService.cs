/*
 * Keeps the chat connection info given at construction as the chat service's only state.
 */
namespace DataModelImplements
{
    using DataModel;

    public class ChatService : IChatService
    {
        private readonly ChatConnectionInfo chatConnectionInfo;

        public ChatService(ChatConnectionInfo chatConnectionInfo)
        {
            this.chatConnectionInfo = chatConnectionInfo;
        }
    }
}
