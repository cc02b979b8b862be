using Rendario.Applications.Perseus.Base.Types;
using Maps.Plugins.Interfaces;
using System;

namespace Maps.Plugin.SEM.API.Injectables
{
    public interface IExternalDiskSpaceEstimation
    {
        /// <summary>
        /// Must return the guid provided by the respective backend producing this estimation.
        /// </summary>
        /// <returns></returns>
        Guid GetBackendGuid();

        /// <summary>
        /// Estimates the required store size that would have been produced by the provided tile 
        /// acquisition data at the given path by the extension's backend.
        /// </summary>
        /// <returns>required bytes of data or UINT64MAX if the backend doesnt override this method.</returns>
        UInt64 EstimateRequiredStoreSizeInBytes(TileAcquisitionData tileAcquisitionData, ulong numberOfTiles, string path);

        /// <summary>
        /// Estimates the available disc space that can be used for toring more data for the extension's backend.
        /// </summary>
        /// <returns>remaining available bytes of data or UINT64MAX if the backend doesnt override this method.</returns>
        UInt64 EstimateAvailableFreeDiskSpaceInBytes(string path);

        /// <summary>
        /// Determines if this backend offers information for tilesets of the provided type.
        /// </summary>
        /// <returns>true, if backend offers information. False otherwise.</returns>
        bool HasEstimateForTileSetType(TileSetType tileSetType);

        /// <summary>
        /// Can return a string identifying a plugin that needs to be installed when
        /// this info backend was replaced by a real backend.
        /// </summary>
        /// <returns>An information string or null if no backend plugin is required..</returns>
        string GetRequiredBackendPluginInfo();
    }
}
