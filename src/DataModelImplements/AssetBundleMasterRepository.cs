namespace DataModelImplements
{
    using DataModel;
    using System.Collections.Generic;

    /// <summary>
    /// The asset bundle master, read from assetbundle.json: each bundle file's size in bytes.
    /// </summary>
    public class AssetBundleMasterRepository : Dictionary<string, long>, IAssetBundleRepository
    {
        public long GetSize(string assetBundleName)
        {
            return this[assetBundleName];
        }
    }
}
