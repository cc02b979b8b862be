/*
 * Holds an image's file path and channel index, set once in the constructor and read-only to other
 * code.
 */
namespace Maps.Plugin.SEM.API.Types
{
    public class SemImage : ISemImage
    {
        public string FullFilePath { get; private set; }
        public int ChannelIndex { get; private set; }

        public SemImage(string fullFilePath, int channelIndex)
        {
            FullFilePath = fullFilePath;
            ChannelIndex = channelIndex;
        }
    }
}
