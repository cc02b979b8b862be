/*
 * Registry contract for three kinds of plugin hooks: tile acquisitions, acquisition actions and
 * tile set copy handlers, each added by a Register method and read back by a Get method.
 */
using Maps.Plugin.SEM.API.Injectables;
using System;
using System.Collections.Generic;

namespace Maps.Plugin.SEM.API.Services.Interfaces
{
    public interface IExternalActionService
    {
        #region IExternalAcquisition
        void RegisterExternalAcquisition(IExternalTileAcquisition externalAcquisition);
        /// <summary>
        /// The tile set id lets the returned list depend on the tile set, for example through
        /// IExternalTileAcquisition.ForTileSet.
        /// </summary>
        List<IExternalTileAcquisition> GetExternalTileAcquisitions(Guid tileSetId);
        #endregion

        #region IExternalAcquisitionActions
        void RegisterExternalAcquisitionActions(IExternalAcquisitionActions externalAction);
        List<IExternalAcquisitionActions> GetExternalAcquisitionActions(Guid tileSetId);
        #endregion

        #region IExternalTileSetCopyHandler
        void RegisterExternalTileSetCopyHandler(IExternalTileSetCopyHandler externalTileSetCopyHandler);
        List<IExternalTileSetCopyHandler> GetExternalTileSetCopyHandlers();
        #endregion
    }
}
