using Maps.Plugins.Interfaces;
using System;
using System.Threading;

namespace Maps.Plugin.SEM.API.Injectables
{
    /// <summary>
    /// Performs external actions before and after acquiring a full tile set and
    /// before and after acquiring each tile in a tile set.
    /// </summary>
    public interface IExternalAcquisitionActions
    {
        /// <summary>
        /// ExternalActionService throws InvalidOperationException when a second object with the
        /// same Id is registered, so the Id must be unique across all acquisition actions.
        /// ForTileSet is called again on every GetExternalAcquisitionActions query rather than once
        /// at registration, so its answer may change between tile sets or runs. It should stay
        /// cheap and free of side effects because it runs once per registered action on each query.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Should return true if this class should provide an action for the tile set with guid id
        /// </summary>
        /// <param name="tileLayerGuid">Guid of the tile set being queried</param>
        /// <returns>Should an action be triggered before/after an tile set acquisition or a tile acquisition</returns>
        bool ForTileSet(Guid tileLayerGuid);

        /// <summary>
        /// Perform a custom action before the selected tile set has been acquired
        /// </summary>
        /// <param name="tileLayerGuid">The guid of the tileset that is about to be acquired</param>
        /// <param name="cancellationToken">Cancellation when Maps cancels the overall acquisition</param>
        void PerformTileSetPreAcquisitionAction(Guid tileLayerGuid, CancellationToken cancellationToken);

        /// <summary>
        /// Perform a custom action after the selected tile set has been acquired
        /// </summary>
        /// <param name="tileLayerGuid">The guid of the tileset that is has been acquired</param>
        /// <param name="semAcquisitionResult">The current acquisition result state, to determine if the acquisition has been successful, cancelled or failed</param>
        /// <param name="cancellationToken">Cancellation when Maps cancels the overall acquisition</param>
        void PerformTileSetPostAcquisitionAction(Guid tileLayerGuid, SemAcquisitionResult semAcquisitionResult, CancellationToken cancellationToken);

        /// <summary>
        /// Perform a custom action at the selected tile position after the adjacent tiles have been acquired
        /// but before the focus auto function has been run on the tile
        /// </summary>
        /// <param name="tileLayerGuid">The guid of the tileset that is about to be acquired</param>
        /// <param name="column">The column position of the tile</param>
        /// <param name="row">The row position of the tile</param>
        /// <param name="cancellationToken">Cancellation when Maps cancels the overall acquisition</param>
        void PerformTilePreAcquisitionAction(Guid tileLayerGuid, int column, int row, CancellationToken cancellationToken);

        /// <summary>
        /// Perform a custom action at the selected tile position after it has been acquired
        /// </summary>
        /// <param name="tileLayerGuid">The guid of the tileset that is about to be acquired</param>
        /// <param name="column">The column position of the tile</param>
        /// <param name="row">The row position of the tile</param>
        /// <param name="semAcquisitionResult">The current acquisition result state, to determine if the acquisition has been successful, cancelled or failed</param>
        /// <param name="cancellationToken">Cancellation when Maps cancels the overall acquisition</param>
        void PerformTilePostAcquisitionAction(Guid tileLayerGuid, int column, int row, SemAcquisitionResult semAcquisitionResult, CancellationToken cancellationToken);

        /// <summary>
        /// Trigger when progress has changed in the custom actions
        /// </summary>
        event EventHandler<double> ProgressChanged;
        /// <summary>
        /// Trigger when the current activity and detailed description has changed
        /// </summary>
        event EventHandler<string> CurrentActivityDescriptionChanged;
    }
}
