namespace FenleBex.Core.Adapters
{
    /// <summary>
    /// Common shape for adapter entries shown with a header text and an icon.
    /// </summary>
    public interface IBaseAdapter
    {
        string Header { get; }
        string Icon { get; }
    }
}
