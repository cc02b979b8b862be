using System;
using System.Collections.Generic;
using System.Drawing;

namespace Maps.Plugin.SEM.API.Injectables
{
    /// <summary>
    /// Checks a plugin applies to a tile set. Each query takes the tile set id and reports its
    /// reason through an out string.
    /// </summary>
    public interface IExternalTileSetValidation
    {
        /// <summary>
        /// An external tileset validation informs other plugins via this event, that revalidation of it's validation is required.
        /// </summary>
        event EventHandler<Guid> ValidationRequested;

        /// <summary>
        /// The external tileset validation returns true, if a forced 16 bit acquisition state for autocontrast is required.
        /// </summary>
        /// <param name="tileSetId"></param>
        /// <param name="reason"></param>
        /// <returns>True, if 16 bit acquisition is forced, false otherwise (i.e. the current setting should apply).</returns>
        bool Is16BitAcquisitionForced(Guid tileSetId, out string reason);

        /// <summary>
        /// The external tileset validation returns true, if external autocontrast is required.
        /// </summary>
        /// <param name="tileSetId"></param>
        /// <param name="reason"></param>
        /// <param name="revertChangeAction"></param>
        /// <returns>True, if no autocontrat rule is required, false otherwise (i.e. the current setting should apply).</returns>
        bool IsAutoContrastDisabled(Guid tileSetId, out string reason, out Action<Guid> revertChangeAction);

        /// <summary>
        /// Returns the scan resolutions to offer for the tile set, narrowed from the given list
        /// only when a filter applies.
        /// </summary>
        List<Size> FilterScanResolutionsIfNeeded(Guid tileSetId, List<Size> existingResolutions);
        bool CanAcquire(Guid tileSetId, out string reasonCannotAcquire);
    }
}
