using Rendario.Applications.Perseus.Base.Types;
using Maps.Plugins.Interfaces;
using System;

namespace Maps.Plugin.SEM.API.Injectables
{
    /// <summary>
    /// Id must be unique within the disk space estimation service. The change event is passed on
    /// with this object kept as sender.
    /// </summary>
    public interface IExternalDiskSpaceEstimation
    {
        /// <summary>
        /// Notify maps that the disc estimations has changed
        /// </summary>
        event EventHandler DiskSpaceEstimationChanged;

        /// <param name="tileLayer">the tile layer that maps wants disk space estmations for</param>
        /// <returns>The disk space estimation</returns>
        DataSize GetSpaceEstimation(ITileLayer tileLayer);

        /// <summary>
        /// Unique id for this disk sace estimation
        /// </summary>
        Guid Id { get; }
        
    }
}
