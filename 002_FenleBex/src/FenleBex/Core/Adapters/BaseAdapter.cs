/*
 * Holds four nullable display strings for a list item. The generic subclass adds the model they
 * came from, which only derived classes may assign.
 */
#nullable enable
using FenleBex.Core.Models;

namespace FenleBex.Core.Adapters
{
    public class BaseAdapter : IBaseAdapter
    {
        /// <summary>
        /// Static so it can be passed as a key selector when grouping adapters. It yields null when
        /// Header was never set.
        /// </summary>
        public static string GroupHeader(BaseAdapter adapter)
        {
            return adapter.Header;
        }

        public string? Header { get => headerText; set => headerText = value; }
        public string? Icon { get => iconName; set => iconName = value; }
        public string? Title { get => titleText; set => titleText = value; }
        public string? Subtitle { get => subtitleText; set => subtitleText = value; }

        // ***** PRIVATE MEMBERS *****
        private string? headerText;
        private string? iconName;
        private string? titleText;
        private string? subtitleText;
    }

    public class BaseAdapter<TModel> : BaseAdapter where TModel : IBaseModel
    {
        public TModel Source { get => _source; protected set => _source = value; }

        // ***** PRIVATE MEMBERS *****
        private TModel _source;
    }
}
