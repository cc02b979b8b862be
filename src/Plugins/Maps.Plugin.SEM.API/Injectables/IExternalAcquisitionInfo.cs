using Maps.Plugins.Interfaces;
using System;

namespace Maps.Plugin.SEM.API.Injectables
{
    /// <summary>
    /// Id must be unique within ExternalAcquisitionInfoService. When this type raises
    /// ExternalAcquisitionInfoChanged, the service passes it on with the service itself as sender.
    /// </summary>
    public interface IExternalAcquisitionInfo
    {
        /// <summary>
        /// Notify Maps that the number of images and frames to acquire has changed
        /// </summary>
        event EventHandler ExternalAcquisitionInfoChanged;

        /// <returns>The number of images and frames this external acquisition info adds to the current tile sets total</returns>
        int NumberOfImagesToAcquire(ITileLayer tileLayer);
        /// <summary>
        /// Unique id for this acquisition info
        /// </summary>
        Guid Id { get; }
    }
}
