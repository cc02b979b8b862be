/*
 * Read-only allowed ranges for frame count, dwell time in seconds and tile HFW, returned per tile
 * set by ISemTileSetInfo.
 */
namespace Maps.Plugin.SEM.API.Services.Interfaces
{
    public interface ISemTileLayerLimits
    {
        Rendario.Applications.Perseus.Base.Types.Limits<System.UInt32> NumberOfFramesLimits { get; }
        Rendario.Applications.Perseus.Base.Types.Limits<double> DwellTimeSecondsLimits { get; }
        Rendario.Applications.Perseus.Base.Types.Limits<double> TileHfwLimits { get; }
    }
}
