using Maps.Plugin.SEM.API.Services.Interfaces;

namespace Maps.Plugin.SEM.API
{
    /// <summary>
    /// The shared API presented to SEM plugins
    /// </summary>
    public interface ISemApi
    {
        /// <summary>
        /// External actions triggered before, during and after tile set acquisition
        /// </summary>
        IExternalActionService ExternalActionService { get; }

        /// <summary>
        /// External automatic functions triggered at a regular interval
        /// </summary>
        IExternalAutoFunctionsService ExternalAutoFunctionsService { get; }

        /// <summary>
        /// The current microscopy system state
        /// </summary>
        IMicroscopeState State { get; }

        /// <summary>
        /// Validations to perform against the currently active tile set tree in Maps
        /// </summary>
        IExternalTileSetValidationService ExternalTileSetValidationService { get; }

        /// <summary>
        /// Read only state info about the SEM tile set(s)
        /// </summary>
        ISemTileSetInfo SemTileSetInfo { get; }

        /// <summary>
        /// Externally provided ways to use tile sets created from templates
        /// </summary>
        IExternalTileSetTemplateService ExternalTileSetTemplateService { get; }

        /// <summary>
        /// Externally provided time estimations to be added on top of Maps built in estimations
        /// </summary>
        IExternalTimeEstimationService ExternalTimeEstimationService { get; }

        /// <summary>
        /// Externally provided disk space estimations to be added on top of Maps built in estimations
        /// </summary>
        IExternalDiskSpaceEstimationService ExternalDiskSpaceEstimationService { get; }

        /// <summary>
        /// Externally provided acquisition info
        /// </summary>
        IExternalAcquisitionInfoService ExternalAcquisitionInfoService { get; }
    }
}
