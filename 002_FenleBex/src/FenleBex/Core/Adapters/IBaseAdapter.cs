/*
 * The four display strings that a bound row or group row exposes.
 */
namespace FenleBex.Core.Adapters
{
    public interface IBaseAdapter
    {
        string Header {get;}
        string Icon {get;}
        string Title {get;}
        string Subtitle {get;}
    }
}
