/*
 * Contract for registering a device instance with MarsCore, rebinding an existing instance to a
 * data folder and storage callback, and adding tracked sets with a snapshot history setting;
 * IsValid tells whether the wrapper can be used.
 */
using Interop.MarsCore;

using Com.HP.App.HPTools.HPDebug;

namespace Com.HP.PLS.UsageTracking
{
    public interface IMarsWrapper
    {
        void RegisterInstance(string clientName, string instanceID, int dataDictVer,
            string productID, string productType, string productFamily, string modelID, string serialNumber,
            string dataFolder, string ioConnectionType, string fwVersion, IUsageStorageCallback usageStorageCallback);

        void SetInstance(string instanceID, string dataFolder, IUsageStorageCallback usageStorageCallback);

        void AddTrackedSet(string instanceID, HPCUE_TrackedSetEnum trackedSetID, SnapshotHistoryEnum snapshotHistory);

        bool IsValid { get; }

    }
}
