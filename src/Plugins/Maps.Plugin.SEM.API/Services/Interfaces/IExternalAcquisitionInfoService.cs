/*
 * Registry contract: plugins register external acquisition info entries, and consumers read the
 * list and listen for changes.
 */
using Maps.Plugin.SEM.API.Injectables;
using System;
using System.Collections.Generic;

namespace Maps.Plugin.SEM.API.Services.Interfaces
{
    public interface IExternalAcquisitionInfoService
    {
        List<IExternalAcquisitionInfo> GetExternalAcqusitionInfos();
        void RegisterExternalAcquisitionInfo(IExternalAcquisitionInfo externalAcquisitionInfo);
        event EventHandler ExternalAcquisitionInfoChanged;
    }
}
