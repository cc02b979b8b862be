/*
 * Registry contract for tile set template handlers. The getter takes no tile set id, so callers
 * get every registered handler.
 */
using Maps.Plugin.SEM.API.Injectables;
using System.Collections.Generic;

namespace Maps.Plugin.SEM.API.Services.Interfaces
{
    public interface IExternalTileSetTemplateService
    {
        /// <summary>
        /// The handler interface requires each handler's Id to be unique.
        /// </summary>
        void RegisterExternalTileSetTemplateHandler(IExternalTileSetTemplateHandler externalTileSetTemplateHandler);
        /// <summary>
        /// Get all external TileSet template handler plugins.
        /// </summary>
        List<IExternalTileSetTemplateHandler> GetAllExternalTileSetTemplateHandlers();
    }
}
