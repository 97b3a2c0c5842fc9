/*
 * Bindable state for one step of a scan: a message plus started and completed flags. Each setter
 * raises PropertyChanged for its own property on every assignment, even when the value is
 * unchanged, so a bound view follows each update.
 */
using System.ComponentModel;

namespace FenleBex.Core.Adapters
{
    public class ScanProgressAdapter : INotifyPropertyChanged
    {
        private bool m_IsStarted;
        private bool m_IsCompleted;
        private string m_Message;

        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// A new step is neither started nor completed. The events raised here reach no one,
        /// because no handler can be attached before the constructor returns.
        /// </summary>
        public ScanProgressAdapter(string message) {
            Message = message;
            IsStarted = false;
            IsCompleted = false;
        }

        public bool IsStarted {
            get => m_IsStarted;
            set {
                m_IsStarted = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsStarted)));
            }
        }

        public bool IsCompleted {
            get => m_IsCompleted;
            set {
                m_IsCompleted = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsCompleted)));
            }
        }

        public string Message {
            get => m_Message;
            set {
                m_Message = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Message)));
            }
        }

    }
}
