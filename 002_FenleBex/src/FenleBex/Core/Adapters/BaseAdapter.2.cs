namespace FenleBex.Core.Adapters
{
    /// <summary>
    /// Standarized Adapter, decoupled from iOS and Adroid specifics
    /// </summary>
    public class BaseAdapter<TModel> : BaseAdapter
    {
        /// <summary>
        /// The model the row was built from, kept for actions that need the full data.
        /// </summary>
        public TModel Source {
            get;
            protected set;
        }
    }
}
