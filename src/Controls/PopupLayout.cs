using Xamarin.Forms;

namespace ValdeDor.Controls
{
    /// <summary>
    /// A ContentView that can lay one popup view over its Content and take it off again.
    /// </summary>
    public class PopupLayout : ContentView
    {
        private View _content;

        /// <summary>
        /// Lays the popup over the content; a popup already shown is replaced.
        /// </summary>
        public void ShowPopup(View popupView)
        {
            DismissPopup();
            _content = Content;
            Content = null;
            Content = new Grid { Children = { _content, popupView } };
        }

        public void DismissPopup()
        {
            if (_content == null)
                return;
            ((Grid)Content).Children.Clear();
            Content = _content;
            _content = null;
        }
    }
}
