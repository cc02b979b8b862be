/*
 * Lazily created, process-wide instance that gives SEM plugins one object per service. The
 * constructor builds a default of every service. InjectDynamicHandlers later swaps in the host's
 * state, tile set info and auto function service, while the other six services keep their
 * constructor instances for the life of the singleton. Plugins that read through Current before
 * injection see the default state and tile set info objects, whose reads throw until delegates are
 * registered on them.
 */
using Maps.Plugin.SEM.API.Services;
using Maps.Plugin.SEM.API.Services.Interfaces;
using System;

namespace Maps.Plugin.SEM.API
{
    public class SemApi : ISemApi
    {
        /// <summary>
        /// Created on first use by Current or InjectDynamicHandlers, and nothing in this class
        /// resets it.
        /// </summary>
        private static SemApi current;

        public static ISemApi Current
        {
            get
            {
                InitializeIfNeeded();
                return current;
            }
        }

        /// <summary>
        /// Builds the Guid on each access, and every access yields an equal value.
        /// </summary>
        public static Guid SemPluginGuid => new Guid("{BB3B6396-7DBC-41DA-810A-32B583F4D214}");

        /// <summary>
        /// Replaces three services on the shared instance. Any reference a caller took earlier from
        /// Current still points at the old object, including auto functions registered there.
        /// </summary>
        public static void InjectDynamicHandlers(MicroscopeState microscopeState, SemTileSetInfo semTileSetInfo, ExternalAutoFunctionsService externalAutoFunctionsService)
        {
            InitializeIfNeeded();
            current.State = microscopeState;
            current.SemTileSetInfo = semTileSetInfo;
            current.ExternalAutoFunctionsService = externalAutoFunctionsService;
        }

        private static void InitializeIfNeeded()
        {
            if (current == null)
            {
                current = new SemApi();
            }
        }

        public IExternalActionService ExternalActionService { get; }
        public IExternalAutoFunctionsService ExternalAutoFunctionsService { get; private set; }
        public IMicroscopeState State { get; private set; }
        public IExternalTileSetValidationService ExternalTileSetValidationService { get; }
        public ISemTileSetInfo SemTileSetInfo { get; private set; }

        public IExternalTileSetTemplateService ExternalTileSetTemplateService { get; }
        public IExternalTimeEstimationService ExternalTimeEstimationService { get; }
        public IExternalDiskSpaceEstimationService ExternalDiskSpaceEstimationService { get; }
        public IExternalAcquisitionInfoService ExternalAcquisitionInfoService { get; }

        public SemApi()
        {
            ExternalActionService = new ExternalActionService();
            State = new MicroscopeState();
            ExternalTileSetValidationService = new ExternalTileSetValidationService();
            ExternalAutoFunctionsService = new ExternalAutoFunctionsService();
            SemTileSetInfo = new SemTileSetInfo();
            ExternalTileSetTemplateService = new ExternalTileSetTemplateService();
            ExternalTimeEstimationService = new ExternalTimeEstimationService();
            ExternalDiskSpaceEstimationService = new ExternalDiscSpaceEstimationService();
            ExternalAcquisitionInfoService = new ExternalAcquisitionInfoService();
        }
    }
}
