/*
 * One acquired image file, tagged with its channel index.
 */
namespace Maps.Plugin.SEM.API.Types
{
    public interface ISemImage
    {
        string FullFilePath { get; }
        int ChannelIndex { get; }
    }
}
