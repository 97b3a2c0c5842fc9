/*
 * Pairs one password rule's description with whether the current text passes it. Setting Text runs
 * the validator and updates IsValid, and both raise change notifications so a bound checklist item
 * updates as the user types.
 */
using System;
using System.ComponentModel;

namespace FenleBex.Core.Adapters
{   
    public class PasswordValidatorAdapter : INotifyPropertyChanged
    {
        private readonly Func<string, bool> _Validator;
        private String m_Text;
        private String m_Description;
        private bool m_IsValid;

        public event PropertyChangedEventHandler PropertyChanged;

        public PasswordValidatorAdapter(string description, Func<string, bool> validator) {
            _Validator = validator;
            Description = description;
            IsValid = false;
        }

        public string Text {
            get => m_Text;
            set {
                m_Text = value;
                // IsValid is set before Text raises its notification, so listeners see IsValid
                // change first. A null validator always yields false.
                IsValid = _Validator?.Invoke(value) ?? false;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Text)));
            }
        }

        public string Description
        {
            get => m_Description;
            // Changing Description raises no PropertyChanged event.
            set => m_Description = value;
        }

        public bool IsValid
        {
            get => m_IsValid;
            private set {
                m_IsValid = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsValid)));
            }
        }
    }
}
