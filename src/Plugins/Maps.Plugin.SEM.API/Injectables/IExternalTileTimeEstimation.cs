using System;

namespace Maps.Plugin.SEM.API.Injectables
{
    /// <summary>
    /// A plugin instance implementing this interface will be considered for determining
    /// a time estimation for the acquisition of a tile.
    /// If the plugin returns, that it has no time estimation available, the next plugin will
    /// be considered. Else it will be used for time estimation of the tile.
    /// </summary>
    public interface IExternalTileTimeEstimation
    {
        /// <summary>
        /// Plugin Id for time estimation
        /// </summary>
        Guid Id { get; }


        /// <summary>
        /// Event to inform the Tile self time estimation strategy about
        /// changes of the estimated time.
        /// </summary>
        event EventHandler<Guid> TimeEstimationChanged;

        /// <summary>
        /// Gets the estimated time for a tile associated with the given tileset id.
        /// </summary>
        TimeSpan GetEstimatedTimeForTile(Guid tileSetId);
    }
}
