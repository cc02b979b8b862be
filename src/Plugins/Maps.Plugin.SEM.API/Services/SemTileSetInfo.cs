/*
 * Read-only view of SEM tile set data for plugins, backed by four delegates the host installs
 * through RegisterSemTileSetReads. Each getter passes its tile set Guid or template straight to
 * the matching delegate and returns what it produces, so values are fetched on every call rather
 * than stored here. Until registration, or for any delegate registered as null, the getter throws
 * NotImplementedException. SemApi.InjectDynamicHandlers can replace the instance, and delegates
 * registered on an earlier instance don't carry over.
 */
using Maps.Plugin.SEM.API.Services.Interfaces;
using Maps.Plugins.Interfaces;
using System;

namespace Maps.Plugin.SEM.API.Services
{
    public class SemTileSetInfo : ISemTileSetInfo
    {
        private Func<Guid, double> getDwellTimeInMicroSeconds;
        private Func<Guid, ISemTileLayerLimits> getTileLayerLimits;
        private Func<Guid, ISemApiAcquisitionParameters> getAcquisitionParameters;
        private Func<ITileSetTemplate, ISemApiAcquisitionParameters> getTemplateAcquisitionParameters;

        public double GetDwellTimeInMicroSeconds(Guid tileSetId)
        {
            if (getDwellTimeInMicroSeconds == null)
            {
                throw new NotImplementedException("Missing injected implementation to read a sem tile sets dwell time");
            }
            // The Guid isn't checked here, so an unknown tile set id is handled entirely by the
            // injected delegate.
            return getDwellTimeInMicroSeconds(tileSetId);
        }

        public ISemTileLayerLimits GetTileLayerLimits(Guid tileSetId)
        {
            if (getTileLayerLimits == null)
            {
                throw new NotImplementedException("Missing injected implementation to read a sem tile sets layer limits");
            }
            return getTileLayerLimits(tileSetId);
        }

        public ISemApiAcquisitionParameters GetAcquisitionParameters(Guid tileSetId)
        {
            if (getAcquisitionParameters == null)
            {
                throw new NotImplementedException("Missing injected implementation to read a sem tile sets layer acquisition parameters");
            }
            return getAcquisitionParameters(tileSetId);
        }

        public ISemApiAcquisitionParameters GetTemplateAcquisitionParameters(ITileSetTemplate tileSetTemplate)
        {
            if (getTemplateAcquisitionParameters == null)
            {
                throw new NotImplementedException("Missing injected implementation to read a sem template acquisition parameters");
            }
            return getTemplateAcquisitionParameters(tileSetTemplate);
        }

        /// <summary>
        /// All four reads are replaced at once, so a host that wants to change one must pass the
        /// other three again.
        /// </summary>
        public void RegisterSemTileSetReads(
            Func<Guid, double> getDwellTimeInMicroSeconds,
            Func<Guid, ISemTileLayerLimits> getTileLayerLimits,
            Func<Guid, ISemApiAcquisitionParameters> getAcquisitionParameters,
            Func<ITileSetTemplate, ISemApiAcquisitionParameters> getTemplateAcquisitionParameters)
        {
            this.getDwellTimeInMicroSeconds = getDwellTimeInMicroSeconds;
            this.getTileLayerLimits = getTileLayerLimits;
            this.getAcquisitionParameters = getAcquisitionParameters;
            this.getTemplateAcquisitionParameters = getTemplateAcquisitionParameters;
        }
    }
}
