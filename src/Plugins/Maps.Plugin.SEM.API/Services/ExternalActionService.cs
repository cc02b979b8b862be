/*
 * Registry for three kinds of plugin hooks: tile acquisitions, acquisition actions and tile set
 * copy handlers. Each Register method rejects an Id already present in its own set, so one Id may
 * appear once per kind. The Get methods for acquisitions and actions ask each registered object
 * through ForTileSet whether it applies to the given tile set and return only those that answer
 * true. Copy handlers are returned unfiltered. Every Get returns a new list, which later
 * registrations don't affect.
 */
using Maps.Plugin.SEM.API.Injectables;
using Maps.Plugin.SEM.API.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Maps.Plugin.SEM.API.Services
{
    public class ExternalActionService : IExternalActionService
    {
        private HashSet<IExternalTileAcquisition> registeredExternalTileAcquisitions;
        private HashSet<IExternalAcquisitionActions> registeredExternalTileAcquisitionActions;
        private HashSet<IExternalTileSetCopyHandler> registeredExternalTileSetCopyHandler;

        public ExternalActionService()
        {
            registeredExternalTileAcquisitions = new HashSet<IExternalTileAcquisition>();
            registeredExternalTileAcquisitionActions = new HashSet<IExternalAcquisitionActions>();
            registeredExternalTileSetCopyHandler = new HashSet<IExternalTileSetCopyHandler>();
        }

        public List<IExternalTileAcquisition> GetExternalTileAcquisitions(Guid tileSetId)
        {
            var acquisitions = new List<IExternalTileAcquisition>();
            // ForTileSet is called on every registered acquisition on each request, so its answer
            // may differ between calls. The result follows HashSet enumeration order, which is not
            // guaranteed to match registration order.
            foreach (var externalAquisition in registeredExternalTileAcquisitions)
            {
                if (externalAquisition.ForTileSet(tileSetId))
                {
                    acquisitions.Add(externalAquisition);
                }
            }
            return acquisitions;
        }
        public List<IExternalTileSetCopyHandler> GetExternalTileSetCopyHandlers()
        {
            return registeredExternalTileSetCopyHandler.ToList();
        }
        public List<IExternalAcquisitionActions> GetExternalAcquisitionActions(Guid tileSetId)
        {
            // Same ForTileSet filtering as GetExternalTileAcquisitions, written as a LINQ query.
            return registeredExternalTileAcquisitionActions.Where(action => action.ForTileSet(tileSetId)).ToList();
        }

        public void RegisterExternalAcquisition(IExternalTileAcquisition externalAcquisition)
        {
            // A matching Id throws InvalidOperationException before Add, leaving the set
            // unchanged.
            if (registeredExternalTileAcquisitions.Any(r => r.Id == externalAcquisition.Id))
            {
                throw new InvalidOperationException("External tile acquisition already registered with the SEM API");
            }
            registeredExternalTileAcquisitions.Add(externalAcquisition);
        }
        public void RegisterExternalAcquisitionActions(IExternalAcquisitionActions externalAction)
        {
            // Same Id rule as for tile acquisitions, applied only within the actions set.
            if (registeredExternalTileAcquisitionActions.Any(r => r.Id == externalAction.Id))
            {
                throw new InvalidOperationException("External tile post acquisition action already registered with the SEM API");
            }
            registeredExternalTileAcquisitionActions.Add(externalAction);
        }
        public void RegisterExternalTileSetCopyHandler(IExternalTileSetCopyHandler externalTileSetCopyHandler)
        {
            if (registeredExternalTileSetCopyHandler.Any(r => r.Id == externalTileSetCopyHandler.Id))
            {
                throw new InvalidOperationException("External tile set copy handler already registered with the SEM API");
            }
            registeredExternalTileSetCopyHandler.Add(externalTileSetCopyHandler);
        }
    }
}
