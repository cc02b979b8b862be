/*
 * Registry contract for per-tile time estimation plugins, with a change event.
 */
using Maps.Plugin.SEM.API.Injectables;
using System;
using System.Collections.Generic;

namespace Maps.Plugin.SEM.API.Services.Interfaces
{
    public interface IExternalTimeEstimationService
    {
        /// <summary>
        /// Same signature as IExternalTileTimeEstimation.TimeEstimationChanged, so the plugin's
        /// Guid argument can be passed on unchanged.
        /// </summary>
        event EventHandler<Guid> TimeEstimationChanged;

        /// <summary>
        /// Gets all registered external time estimation plugin implementations. 
        /// </summary>
        List<IExternalTileTimeEstimation> GetExternalTileTimeEstimations();

        void RegisterExternalTileTimeEstimation(IExternalTileTimeEstimation externalTileTimeEstimation);
    }
}
