/*
 * Registry of plugin disk space estimations, at most one per Id, returned as a copy for the host
 * to add to its own estimate. Each registered estimation's change event is relayed through the
 * service's DiskSpaceEstimationChanged, so the host subscribes only once.
 */
using Rendario.Applications.Perseus.Base.Types;
using Maps.Plugin.SEM.API.Injectables;
using Maps.Plugin.SEM.API.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Maps.Plugin.SEM.API.Services
{
    public class ExternalDiscSpaceEstimationService : IExternalDiskSpaceEstimationService
    {
        private HashSet<IExternalDiskSpaceEstimation> registeredExternalDiskSpaceEstimations;
        public event EventHandler DiskSpaceEstimationChanged;

        public ExternalDiscSpaceEstimationService()
        {
            registeredExternalDiskSpaceEstimations = new HashSet<IExternalDiskSpaceEstimation>();
        }

        public List<IExternalDiskSpaceEstimation> GetExternalDiskSpaceEstimations()
        {
            return registeredExternalDiskSpaceEstimations.ToList();
        }

        public void RegisterExternalDiscSpaceEstimation(IExternalDiskSpaceEstimation externalDiskSpaceEstimation)
        {
            // Duplicates are detected by Id. A repeat throws InvalidOperationException before the
            // estimation is added or subscribed to.
            if (registeredExternalDiskSpaceEstimations.Any(r => r.Id == externalDiskSpaceEstimation.Id))
            {
                throw new InvalidOperationException("External disc space estimation already registered with the SEM API");
            }
            registeredExternalDiskSpaceEstimations.Add(externalDiskSpaceEstimation);
            externalDiskSpaceEstimation.DiskSpaceEstimationChanged += ExternalDiskSpaceEstimation_DiskSpaceChanged;
        }

        private void ExternalDiskSpaceEstimation_DiskSpaceChanged(object sender, EventArgs e)
        {
            // Passes on the original sender, so listeners can tell which estimation changed. The
            // plugin's own EventArgs are replaced by EventArgs.Empty.
            DiskSpaceEstimationChanged?.Invoke(sender, EventArgs.Empty);
        }
    }
}
