// Plain stand-in for the Maps host's types: the library names them but calls none of their members.
namespace Maps.Plugins.Interfaces
{
    public interface ITileLayer
    {
    }

    public interface ITileSetTemplate
    {
    }
}
