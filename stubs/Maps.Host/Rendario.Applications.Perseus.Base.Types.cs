// Plain stand-in for the Maps host's types: the library names them but calls none of their members.
namespace Rendario.Applications.Perseus.Base.Types
{
    public class ScanResolution
    {
    }

    public class Limits<T>
    {
    }

    public class Position
    {
    }

    public class DataSize
    {
    }
}
