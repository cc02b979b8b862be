using Maps.Plugin.SEM.API.Services.Interfaces;
using Maps.Plugins.Interfaces;
using System;
using System.Collections.Generic;

namespace Maps.Plugin.SEM.API.Injectables
{
    public interface IExternalTileSetTemplateHandler
    {
        /// <summary>
        /// each template handler must have a unique id
        /// </summary>
        Guid Id { get; } 
        void SaveTileSetTemplate(Guid tileSetIdFromTemplate);

        /// <summary>
        /// Prepares the TileSetTemplate Create Parameters by saving necessary settings e.g. to save default sem API parameters into the parameter list.
        /// </summary>
        /// <param name="sourceTileSetId">The tile set id of the tile layer it was saved from.</param>
        void PrepareTileSetTemplate(Guid sourceTileSetId, Guid tileSetIdFromTemplate, Guid semTemplateId);

        /// <summary>
        /// Deletion is keyed by the SEM template id, not by the tile set id used when saving.
        /// </summary>
        void DeleteTileSetTemplate(Guid semTemplateId);

        void ApplyTemplateToTileSet(Guid semTemplateId, ITileLayer newTileSet);
        /// <summary>
        /// Takes a delegate that builds an ITileSetTemplate from a Guid, and returns the create
        /// parameters for the given mode.
        /// </summary>
        List<ISemFactoryTemplateCreateParameters> CreateFactoryTemplates(string mode, Func<Guid, ITileSetTemplate> factoryTemplateCreation);
        void ApplyTileSetToTemplate(ITileLayer tileLayer, ITileSetTemplate template);
    }
}
