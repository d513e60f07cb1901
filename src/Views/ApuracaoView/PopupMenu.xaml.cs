/*
 * Page holding one button inside a PopupLayout. A click shows a blue label as the popup, counts
 * down in that label once per second and then dismisses the popup. The button stays disabled for
 * the whole countdown, so a second click cannot start an overlapping countdown.
 */
using ValdeDor.Controls;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ValdeDor.Views.ApuracaoView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupMenu 
    {
        public PopupMenu()
        {
            InitializeComponent();

            var button = new Button { Text = "Open popup" };
            var popup = new PopupLayout
            {
                Content = new StackLayout
                {
                    VerticalOptions = LayoutOptions.Center,
                    Children = { button }
                }
            };

            var popupLabel = new Label
            {
                HeightRequest = 100,
                WidthRequest = 200,
                BackgroundColor = Color.Blue
            };

            button.Clicked += async (sender, e) =>
            {
                button.IsEnabled = false;

                popup.ShowPopup(popupLabel);
                // Example: i runs from 0 to 4 and shows 5, 4, 3, 2, 1, so the popup stays open for
                // about five seconds.
                for (int i = 0; i < 5; i++)
                {
                    popupLabel.Text = string.Format("Disappearing in {0}s...", 5 - i);
                    await Task.Delay(1000);
                }
                popup.DismissPopup();

                button.IsEnabled = true;
            };

            Content = popup;
        }
    }
}
