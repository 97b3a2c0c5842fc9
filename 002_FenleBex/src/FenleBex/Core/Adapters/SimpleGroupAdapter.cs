/*
 * A group of row adapters that is itself both an observable collection and an IBaseAdapter. This
 * lets a grouped list bind the group's header and icon above its rows. Create turns a LINQ
 * grouping into a group whose header is the grouping key.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross;
using MvvmCross.ViewModels;
using MvvmCross.Commands;
using FenleBex.Core.Models.Fault;
using FenleBex.Core.Models.Parameter;
using FenleBex.Core.Services.Interfaces;

namespace FenleBex.Core.Adapters {
    public class SimpleGroupAdapter<TModelAdapter> : MvxObservableCollection<TModelAdapter>, IBaseAdapter where TModelAdapter : BaseAdapter {

        public string Header {
            get;
            protected set;
        }

        public string Icon {
            get;
            protected set;
        }

        /// <summary>
        /// A group row shows only its header and icon; these stay null, as IBaseAdapter allows.
        /// </summary>
        public string Title {
            get;
            protected set;
        }

        public string Subtitle {
            get;
            protected set;
        }

        /// <summary>
        /// A null element list becomes an empty collection, so a group with no rows is still valid.
        /// </summary>
        public SimpleGroupAdapter(string header, IEnumerable<TModelAdapter> elements = null, string icon = null) : base(elements ?? Enumerable.Empty<TModelAdapter>()) {
            Header = header;
            Icon = icon;
        }

        /// <summary>
        /// The grouping is copied to a list at creation, and no icon is set.
        /// </summary>
        public static SimpleGroupAdapter<TModelAdapter> Create(IGrouping<string, TModelAdapter> grouping) => new SimpleGroupAdapter<TModelAdapter>(grouping.Key, grouping.ToList(), null);
    }
}
