/*
 * Header layout that shows a bindable title and picks an icon image from keywords in that title.
 * Setting TitleText goes through the bindable property system, whose change notification reaches
 * the OnPropertyChanged override, which updates the Title label and Icon.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleBex.UI.Components
{
    public partial class CollectionViewHeader : StackLayout
    {
        /// <summary>
        /// Default is null, so until a title is set the label keeps its XAML text and no icon is
        /// chosen.
        /// </summary>
        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create("TitleText", typeof(string), typeof(CollectionViewHeader), null);

        public CollectionViewHeader()
        {
            InitializeComponent();
        }

        public string TitleText
        {
            get
            {
                return (string)GetValue(TitleTextProperty);
            }
            set
            {
                SetValue(TitleTextProperty, value);
            }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(TitleText))
            {
                Title.Text = TitleText;
                // A null title still reaches the label, but the icon checks are skipped, so the
                // previous icon stays.
                if(TitleText != null)
                {
                    // Checks run in order and the first match wins: "Engine Brakes" gets the
                    // engine icon. Contains is case-sensitive, so "engine" matches none.
                    if (TitleText.Contains("Engine"))
                    {
                        Icon.Source = "header_icon_engine.png";
                    }
                    else if (TitleText.Contains("Brakes"))
                    {
                        Icon.Source = "header_icon_brakes.png";
                    }
                    else if (TitleText.Contains("Transmission"))
                    {
                        Icon.Source = "header_icon_transmission.png";
                    }
                    else if (TitleText.Contains("Navigation"))
                    {
                        Icon.Source = "header_icon_navigation.png";
                    }
                    else if (TitleText.Contains("Cellular"))
                    {
                        Icon.Source = "header_icon_communication";
                    }
                    else
                    {
                        Icon.Source = "";
                    }
                }
            }
        }
    }
}
