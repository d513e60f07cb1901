/*
 * Starts the app on a Phone whose Screen property gives the current page as text, with buttons as
 * bracketed labels, and drives it with text commands such as tap and wait. Work on Xamarin.Forms
 * objects goes through phone.Invoke, which takes a function that returns a value, so inline blocks
 * end with return 0. TextWriter.Null discards the phone's log.
 */
using System.Globalization;
using System.IO;
using ValdeDor.Controls;
using ValdeDor.Views.ApuracaoView;
using Xamarin.Forms;
using Xunit;

namespace ValdeDor.Tests
{
    /// <summary>
    /// The app started as the phone starts it, and what no page of it opens.
    /// </summary>
    public class PhoneTests
    {
        [Fact]
        public void StartShowsTheMainMenu()
        {
            using var phone = new Phone.Phone(TextWriter.Null);

            var screen = phone.Screen;
            Assert.Contains("[CAPTURAR QR CODE]", screen);
            Assert.Contains("[APURAÇÃO]", screen);
            Assert.Contains("[FAVORITOS]", screen);
            Assert.Contains("[INSTRUÇÕES]", screen);
        }

        [Fact]
        public void PopupMenuCountsDownOverItsContentThenGoes()
        {
            using var phone = new Phone.Phone(TextWriter.Null);
            // PopupMenu is pushed on the phone's thread, and the short wait lets the push finish
            // before the first tap.
            phone.Invoke(() => phone.App.MainPage.Navigation.PushAsync(new PopupMenu()));
            phone.Execute("wait 0.2");

            phone.Execute("tap Open popup");
            var shown = phone.Screen;
            Assert.Contains("[Open popup] (disabled)", shown);
            // While the popup is shown its button is disabled and a countdown of 1 to 5 seconds is
            // displayed.
            Assert.Matches(@"Disappearing in [1-5]s\.\.\.", shown);

            phone.Execute("wait 6");
            var after = phone.Screen;
            Assert.DoesNotContain("Disappearing", after);
            // After six seconds, past the longest countdown, the label is followed directly by a
            // line break, so it has lost its (disabled) mark.
            Assert.Contains("[Open popup]" + System.Environment.NewLine, after);
        }

        [Fact]
        public void ControlsFollowTheirRules()
        {
            using var phone = new Phone.Phone(TextWriter.Null);
            phone.Invoke(() =>
            {
                var page = new ContentPage();
                var item = new HideableToolbarItem { Parent = page, IsVisible = true };
                Assert.Contains(item, page.ToolbarItems);
                // The item appears in its parent page's ToolbarItems while visible and is removed
                // when hidden.
                item.IsVisible = false;
                Assert.DoesNotContain(item, page.ToolbarItems);

                // Only the running platform's list (Android on the phone) is taken, and followed.
                var list = new OnPlatformList<string>();
                list.iOS.Add("ios");
                list.Android.Add("a");
                list.Android.Add("b");
                list.Android.Remove("a");
                Assert.Equal(new[] { "b" }, list);

                var converter = new StringCaseConverter();
                Assert.Equal("VOTOS", converter.Convert("Votos", typeof(string), null, CultureInfo.InvariantCulture));
                Assert.Equal("votos", converter.Convert("Votos", typeof(string), "l", CultureInfo.InvariantCulture));
                // A null parameter uppercases, "l" lowercases, and any other parameter leaves the
                // text unchanged.
                Assert.Equal("Votos", converter.Convert("Votos", typeof(string), "x", CultureInfo.InvariantCulture));
                return 0;
            });
        }
    }
}
