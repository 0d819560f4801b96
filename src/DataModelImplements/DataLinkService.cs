/*
 * Keeps the device data-link state passed at construction as its only field.
 */
namespace DataModelImplements
{
    using DataModel;

    public class DataLinkService : IDataLinkService
    {
        private readonly DeviceDataLinkState dataLink;

        public DataLinkService(DeviceDataLinkState dataLink)
        {
            this.dataLink = dataLink;
        }
    }
}
