/*
 * Registry contract for external disk space estimations, with an event that tells listeners when
 * estimations change.
 */
using Maps.Plugin.SEM.API.Injectables;
using System;
using System.Collections.Generic;

namespace Maps.Plugin.SEM.API.Services.Interfaces
{
    public interface IExternalDiskSpaceEstimationService
    {
        event EventHandler DiskSpaceEstimationChanged;

        List<IExternalDiskSpaceEstimation> GetExternalDiskSpaceEstimations();
        void RegisterExternalDiscSpaceEstimation(IExternalDiskSpaceEstimation externalDiskSpaceEstimation);
    }
}
