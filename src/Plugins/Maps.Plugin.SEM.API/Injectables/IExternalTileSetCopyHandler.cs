using Maps.Plugins.Interfaces;
using System;

namespace Maps.Plugin.SEM.API.Injectables
{
    public interface IExternalTileSetCopyHandler
    {
        /// <summary>
        /// Each external copy handler must have a unique Id to identify itself.
        /// </summary>
        Guid Id { get; }
        /// <summary>
        /// Receives both layers, so state can be carried from the original over to the copy.
        /// </summary>
        void Copy(ITileLayer originalTileSet, ITileLayer newTileSet);
    }
}
