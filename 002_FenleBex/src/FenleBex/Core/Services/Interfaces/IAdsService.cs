/*
 * Exposes the current Ad and lets it be reported, with property-change notification.
 */
using System.ComponentModel;
using FenleBex.Core.Models;

namespace FenleBex.Core.Services.Interfaces {
    public interface IAdsService : INotifyPropertyChanged {
        Ad Ad {
            get;
        }

        void ReportAd();
    }
}
