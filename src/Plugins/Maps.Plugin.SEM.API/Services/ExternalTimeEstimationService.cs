/*
 * Registry of plugin tile time estimations, one per Id, with a service-level TimeEstimationChanged
 * event. That event forwards each estimation's notification together with its Guid argument and
 * original sender. The host reads the estimations as a fresh list and listens once instead of
 * subscribing to each plugin.
 */
using Maps.Plugin.SEM.API.Injectables;
using Maps.Plugin.SEM.API.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Maps.Plugin.SEM.API.Services
{
    public class ExternalTimeEstimationService : IExternalTimeEstimationService
    {
        private HashSet<IExternalTileTimeEstimation> registeredExternalTileTimeEstimations;

        public event EventHandler<Guid> TimeEstimationChanged;

        public ExternalTimeEstimationService()
        {
            registeredExternalTileTimeEstimations = new HashSet<IExternalTileTimeEstimation>();
        }

        public List<IExternalTileTimeEstimation> GetExternalTileTimeEstimations()
        {
            // Returns a copy, so later registrations don't change a list the host is iterating.
            return registeredExternalTileTimeEstimations.ToList();
        }

        public void RegisterExternalTileTimeEstimation(IExternalTileTimeEstimation externalTileTimeEstimation)
        {
            // A repeated Id throws InvalidOperationException before the object is added or
            // subscribed, so one estimation's event is never forwarded twice.
            if (registeredExternalTileTimeEstimations.Any(r => r.Id == externalTileTimeEstimation.Id))
            {
                throw new InvalidOperationException("External tile time estimation already registered with the SEM API");
            }
            registeredExternalTileTimeEstimations.Add(externalTileTimeEstimation);
            externalTileTimeEstimation.TimeEstimationChanged += ExternalTileTimeEstimation_TimeEstimationChanged;
        }

        private void ExternalTileTimeEstimation_TimeEstimationChanged(object sender, Guid e)
        {
            TimeEstimationChanged?.Invoke(sender, e);
        }
    }
}
