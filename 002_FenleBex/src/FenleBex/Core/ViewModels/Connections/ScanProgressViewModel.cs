/*
 * Drives a connection progress screen for the Bluetooth module. It holds three things: four bus
 * status rows, a checklist of connection steps copied from the service, and a list of link
 * statistics that the base list rebuilds from OnReloadDataSource. While the view is visible, it
 * listens to the service's PropertyChanged. Each change is routed on the main thread to the
 * matching bus row, to the step checklist, or to the scan message and percent properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenleBex.Core.Adapters;
using FenleBex.Core.Services;
using FenleBex.Core.ResourceFiles.Resx;
using MvvmCross.ViewModels;

namespace FenleBex.Core.ViewModels.Connections
{
    public class ScanProgressViewModel : BaseListViewModel<SimpleTextAdapter>
    {
        public ScanProgressViewModel()
        {
            // The interval the base list uses to call OnReloadDataSource, so the statistics rows
            // refresh each second.
            DataSourceReloadInterval = TimeSpan.FromSeconds(1);

            // Rows are found later by these exact display names in GetMatchedChannelStatus, so a
            // name changed here must also change in the matching handler case.
            ChannelStatus = new MvxObservableCollection<ChannelStatusAdapter>
            {
                new ChannelStatusAdapter(Strings.EvriDor_CANBus_Channel_1),
                new ChannelStatusAdapter(Strings.EvriDor_CANBus_Channel_2),
                new ChannelStatusAdapter(Strings.EvriDor_CANBus_Channel_3),
                new ChannelStatusAdapter(Text.J1708)
            };

            // Copies the service's messages once, in order, so the adapter at index i is step i
            // that UpdateStatusIcon compares with BleService.ConnectionStatus. Messages added to
            // the service later do not appear here.
            ConnectionStatusMessages = new MvxObservableCollection<ScanProgressAdapter>(BleService.ConnectionStatusMessages.Select(message => new ScanProgressAdapter(message)));
        }

        MvxObservableCollection<ChannelStatusAdapter> _bUS;

        public MvxObservableCollection<ChannelStatusAdapter> ChannelStatus
        {
            get { return _bUS; }
            private set
            {
                _bUS = value;
            }
        }


        MvxObservableCollection<ScanProgressAdapter> _connectionStatusMessages;

        public MvxObservableCollection<ScanProgressAdapter> ConnectionStatusMessages
        {
            get { return _connectionStatusMessages; }
            private set
            {
                _connectionStatusMessages = value;
            }
        }

        /// <summary>
        /// Builds six new label and value rows from the service's current counters on every call.
        /// </summary>
        protected override IEnumerable<SimpleTextAdapter> OnReloadDataSource()
        {
            return (new List<SimpleTextAdapter>()
            {
                new SimpleTextAdapter(Strings.EvriDor_Connecting_Connection_time, BleService.ConnectionTime),
                new SimpleTextAdapter(Strings.EvriDor_Connecting_ReceiveSent,  BleService.BluetoothRecvSent),
                new SimpleTextAdapter(Strings.EvriDor_Connecting_Idle,  BleService.BluetoothIdle),
                new SimpleTextAdapter(Strings.EvriDor_Bluetooth_falt_messages, BleService.FaultMessages),
                new SimpleTextAdapter(Strings.EvriDor_Bluetooth_True_faults, BleService.ComponentMessages),
                new SimpleTextAdapter(Strings.EvriDor_Bluetooth_Setup_parameters, BleService.ParameterMessages)
            });
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();

            // Paired with the removal in ViewDisappearing, so the service stops updating this
            // screen once it is hidden.
            BleService.PropertyChanged += BleService_PropertyChanged;
            // The buses and the step reported before the screen appeared are shown at once.
            foreach (string name in new[] { nameof(BleService.ChannelStatusCAN1), nameof(BleService.ChannelStatusCAN2), nameof(BleService.ChannelStatusCAN3), nameof(BleService.ChannelStatusJ1708), nameof(BleService.ConnectionStatus) })
            {
                // Scan message and percent are not replayed and stay unset until the service next
                // reports them.
                BleService_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();

            BleService.PropertyChanged -= BleService_PropertyChanged;
        }

        void BleService_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Every update touches bound collections or properties, so it is run on the main
            // thread.
            InvokeOnMainThread(() =>
            {
                switch (e.PropertyName)
                {
                    case nameof(BleService.ChannelStatusCAN1):
                        var item1 = GetMatchedChannelStatus(Strings.EvriDor_CANBus_Channel_1);
                        if (item1 == null)
                        {
                            // This return leaves only the lambda, so a bus with no matching row is
                            // skipped.
                            return;
                        }
                        item1.Update(BleService.ChannelStatusCAN1);
                        break;

                    case nameof(BleService.ChannelStatusCAN2):
                        var item2 = GetMatchedChannelStatus(Strings.EvriDor_CANBus_Channel_2);
                        if (item2 == null)
                        {
                            return;
                        }
                        item2.Update(BleService.ChannelStatusCAN2);
                        break;

                    case nameof(BleService.ChannelStatusCAN3):
                        var item3 = GetMatchedChannelStatus(Strings.EvriDor_CANBus_Channel_3);
                        if (item3 == null)
                        {
                            return;
                        }
                        item3.Update(BleService.ChannelStatusCAN3);
                        break;

                    case nameof(BleService.ChannelStatusJ1708):
                        var item4 = GetMatchedChannelStatus(Text.J1708);
                        if (item4 == null)
                        {
                            return;
                        }
                        item4.Update(BleService.ChannelStatusJ1708);
                        break;

                    case nameof(BleService.ConnectionStatus):
                        UpdateStatusIcon();
                        break;

                    case nameof(BleService.ScanProgressMessage):
                        ScanProgressMessage = BleService.ScanProgressMessage;
                        break;

                    case nameof(BleService.ScanProgressPercent):
                        // Converts a 0 to 100 percentage to a fraction, e.g. 45 becomes 0.45.
                        ScanProgressPercent = BleService.ScanProgressPercent / 100d;
                        break;

                    default:
                        break;

                }
            });
        }

        /// <summary>
        /// Linear search by exact name that returns the first match, or null when no row has that
        /// name.
        /// </summary>
        ChannelStatusAdapter GetMatchedChannelStatus(string busName)
        {
            foreach (var item in ChannelStatus)
            {
                if (item.BusName == busName)
                {
                    return item;
                }
            }
            return null;
        }

        double _progress;

        public double ScanProgressPercent
        {
            get { return _progress; }
            set
            {
                SetProperty(ref _progress, value);
            }
        }

        string _message;

        public string ScanProgressMessage
        {
            get { return _message; }
            set
            {
                SetProperty(ref _message, value);
            }
        }


        /// <summary>
        /// BleService.ConnectionStatus is the index of the current step. With four steps and status
        /// 2, steps 0 and 1 are completed, step 2 is started and step 3 is untouched. Status 3
        /// marks only the last step completed. With the same status 3, steps 0 to 2 become
        /// completed and not started. Any status at or beyond the last index marks all steps before
        /// the last as completed.
        /// </summary>
        void UpdateStatusIcon()
        {
            for (int i = 0; i < ConnectionStatusMessages.Count; i++)
            {
                ScanProgressAdapter scanProgressAdapter = ConnectionStatusMessages[i];
                if (i == ConnectionStatusMessages.Count - 1)
                {
                    // The last step is only ever set when the status equals its index and is never
                    // cleared if the status later goes back.
                    if (i == BleService.ConnectionStatus)
                    {
                        scanProgressAdapter.IsStarted = false;
                        scanProgressAdapter.IsCompleted = true;
                    }
                }
                else
                {
                    scanProgressAdapter.IsStarted = i == BleService.ConnectionStatus;
                    scanProgressAdapter.IsCompleted = i < BleService.ConnectionStatus;
                }
            }
        }
    }
}
