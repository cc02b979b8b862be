using Maps.Plugin.SEM.API.Types;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Maps.Plugin.SEM.API.Injectables
{
    /// <summary>
    /// Result of an external tile acquisition. None is the first member and so the default value,
    /// which means an unassigned result reads as None, not Success.
    /// </summary>
    public enum SemAcquisitionResult
    {
        None,
        Success,
        Failure,
        Aborted
    }
    /// <summary>
    /// A plugin that acquires tiles on its own. Acquire has no return value; it reports its images
    /// by adding them to the list the caller passes in.
    /// </summary>
    public interface IExternalTileAcquisition
    {
        Guid Id { get; }

        /// <summary>
        /// Determines, if the Sem scan mode needs to be well defined before the external acquisition starts or not. In case false, the actual sem
        /// scanmode will be the previously defined one.
        /// </summary>
        bool RequiresExternalScanModeToBeSet { get; }

        /// <summary>
        /// if the acquisition supports the given tileSetId external acquisition tileSetId, so that 
        /// an acquisition connected to a tileset id can be executed correctly.
        /// </summary>
        /// <param name="tileSetId">The requested tile set id.</param>
        /// <returns>True, if supported, false otherwise.</returns>
        bool ForTileSet(Guid tileSetId);

        /// <summary>
        /// acquires the tile with the given tileSetId and fills the given list of images.
        /// </summary>
        /// <param name="tileSetId">The requested tile set id.</param>
        /// <param name="tileX">x position of tile.</param>
        /// <param name="tileY">y position of tile.</param>
        void Acquire(Guid tileSetId, int tileX, int tileY, List<ISemImage> semImages, CancellationToken cancellationToken);

        event EventHandler<double> ProgressChanged;
        event EventHandler<string> CurrentActivityDescriptionChanged;
    }
}
