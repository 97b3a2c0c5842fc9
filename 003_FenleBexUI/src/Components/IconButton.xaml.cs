/*
 * Tappable icon-and-label layout that runs a bindable command when tapped. IconButtonTapped is the
 * tap handler and calls Execute only if a command is set and CanExecute allows it, always passing
 * null as the parameter.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Components
{
    public partial class IconButton : FlexLayout
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(IconButton));

        public IconButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only and not bindable: the value goes straight into the label and cannot be read
        /// back.
        /// </summary>
        public string LabelText
        {
            set
            { Label.Text = value; }
        }

        public string IconSource
        {
            set
            { Icon.Text = value; }
        }

        public ICommand Command
        {
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }
            set
            {
                SetValue(CommandProperty, value);
            }
        }

        void IconButtonTapped(object sender, EventArgs e)
        {
            if (this.Command != null && this.Command.CanExecute(null))
            {
                this.Command.Execute(null);
            }
        }
    }
}
