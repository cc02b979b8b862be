using Maps.Plugin.SEM.API.Injectables;
using System;
using System.Collections.Generic;

namespace Maps.Plugin.SEM.API.Services.Interfaces
{
    public interface IExternalTileSetValidationService
    {
        /// <summary>
        /// Carries the id of the tile set whose validation must run again, as the per-plugin
        /// ValidationRequested does.
        /// </summary>
        event EventHandler<Guid> ValidationRequested;

        /// <summary>
        /// Read-only; entries are added through RegisterExternalTileSetValidation.
        /// </summary>
        IReadOnlyList<IExternalTileSetValidation> Validations { get; }

        /// <summary>
        ///  Adds an external tileset validation to the list of validations.
        /// </summary>
        /// <param name="externalTileSetValidation">The validation to be added.</param>
        void RegisterExternalTileSetValidation(IExternalTileSetValidation externalTileSetValidation);
    }
}
