// Stand-in for the Acr.UserDialogs package, which no registry serves here: the toast and the
// loading indicator that the app calls, shown as console lines.
using System;

namespace Acr.UserDialogs
{
    public class UserDialogs
    {
        public static UserDialogs Instance { get; } = new UserDialogs();

        public void Toast(string message, TimeSpan? dismissTimer = null)
        {
            Console.WriteLine("[toast] " + message);
        }

        public void ShowLoading(string title = null)
        {
            Console.WriteLine("[loading] " + title);
        }

        public void HideLoading()
        {
        }
    }
}
