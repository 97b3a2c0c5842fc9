/*
 * A plain row with a title and subtitle, used for key/value pairs.
 */
using MvvmCross;
using MvvmCross.ViewModels;
using System.Collections.Generic;

namespace FenleBex.Core.Adapters
{
    public class SimpleTextAdapter : BaseAdapter
    {
        public SimpleTextAdapter(string title, string subtitle) {
            Title = title;
            Subtitle = subtitle;
        }

        /// <summary>
        /// The pair's key becomes the title and its value becomes the subtitle.
        /// </summary>
        public static SimpleTextAdapter Create(KeyValuePair<string, string> pair) => new SimpleTextAdapter(pair.Key, pair.Value);
    }
}
