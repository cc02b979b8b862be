/*
 * Read SEM settings for a tile set or template: create parameters pair a template with a name and
 * scan values, and the info lookup returns dwell time, limits and parameters.
 */
using Maps.Plugins.Interfaces;
using System;

namespace Maps.Plugin.SEM.API.Services.Interfaces
{
    public interface ISemFactoryTemplateCreateParameters
    {
        ITileSetTemplate TileSetTemplate { get; }
        string DesiredTemplateName { get; }
        System.Drawing.Size ScanResolution { get; }
        double TileHfwInMicrons { get; }
        /// <summary>
        /// Given in microseconds, while ISemApiAcquisitionParameters uses seconds, so 2 here equals
        /// 0.000002 there.
        /// </summary>
        double DwellTimeInMicoSeconds { get; }
        Maps.Plugins.DataTypes.TileAcquisitionOrder TileAcquisitionOrder { get; }
        bool PerformAutoFocusOnFirstTile { get; }
    }

    public interface ISemTileSetInfo
    {
        double GetDwellTimeInMicroSeconds(Guid tileSetId);
        ISemTileLayerLimits GetTileLayerLimits(Guid tileSetId);
        ISemApiAcquisitionParameters GetAcquisitionParameters(Guid tileSetId);
        ISemApiAcquisitionParameters GetTemplateAcquisitionParameters(ITileSetTemplate tileSetTemplate);
    }
}
