/*
 * Implements the secret box service interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class SecretBoxService : ISecretBoxService
    {
    }
}
