/*
 * Keeps the plugin-provided acquisition info objects, refusing a second one with an Id already in
 * use. It merges their separate change events into one service-level
 * ExternalAcquisitionInfoChanged event, so the host can listen once instead of subscribing to each
 * plugin.
 */
using Maps.Plugin.SEM.API.Injectables;
using Maps.Plugin.SEM.API.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Maps.Plugin.SEM.API.Services
{
    public class ExternalAcquisitionInfoService : IExternalAcquisitionInfoService
    {
        private HashSet<IExternalAcquisitionInfo> registeredExternalAcquisitionInfo;

        public ExternalAcquisitionInfoService()
        {
            registeredExternalAcquisitionInfo = new HashSet<IExternalAcquisitionInfo>();
        }

        public List<IExternalAcquisitionInfo> GetExternalAcqusitionInfos()
        {
            // Returns a copy, so callers can't add to or remove from the registry through it.
            return registeredExternalAcquisitionInfo.ToList();
        }

        public void RegisterExternalAcquisitionInfo(IExternalAcquisitionInfo externalAcquisitionInfo)
        {
            // Duplicates are judged by Id, not by the set's own equality. Two distinct objects
            // that share an Id are rejected with InvalidOperationException before anything is
            // added or subscribed.
            if (registeredExternalAcquisitionInfo.Any(r => r.Id == externalAcquisitionInfo.Id))
            {
                throw new InvalidOperationException("External acquisition info is already registered with the SEM API");
            }
            registeredExternalAcquisitionInfo.Add(externalAcquisitionInfo);
            externalAcquisitionInfo.ExternalAcquisitionInfoChanged += ExternalAcquisitionInfo_ExternalAcquisitionInfoChanged;
        }

        private void ExternalAcquisitionInfo_ExternalAcquisitionInfoChanged(object sender, EventArgs e)
        {
            // Re-raised with the service as sender, so listeners can't tell which plugin's info
            // changed.
            ExternalAcquisitionInfoChanged?.Invoke(this, EventArgs.Empty);
        }
        public event EventHandler ExternalAcquisitionInfoChanged;
    }
}
