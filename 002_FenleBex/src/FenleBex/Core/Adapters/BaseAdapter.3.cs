namespace FenleBex.Core.Adapters
{
    /// <summary>
    /// Decoupled Adapter class with more customization for different possible views
    /// </summary>
    public class BaseAdapter : IBaseAdapter
    {
        /// <summary>
        /// Setters are protected so only subclasses fill a row; views only read it.
        /// </summary>
        public string Header {get; protected set;}
        public string Icon {get; protected set;}
        public string Title {get; protected set;}
        public string Subtitle {get; protected set;}
    }
}
