/*
 * Drives the app through a Stage, which owns a phone and a service that answers from an editable
 * data file. Do sends screen commands and returns the resulting screen text, and Output gathers
 * toasts, opened links and errors. Tests change the GPS position, the network state, the data file
 * or VALDEDOR_API to steer the path the app takes, then check what App.ConfigurationDB and
 * App.FavoritosDB hold.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using ValdeDor.Models;
using ValdeDor.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace ValdeDor.Tests
{
    /// <summary>
    /// Finding a city, its results, favourites and the instructions, on the phone against the
    /// service stand-in.
    /// </summary>
    public class ResultsTests
    {
        /// <summary>
        /// Each listed item is a line that starts with two spaces and a dash, so this counts the
        /// list rows on the screen.
        /// </summary>
        static int Rows(string screen) => Regex.Matches(screen, "^  - ", RegexOptions.Multiline).Count;

        /// <summary>
        /// Tells afterwards whether a page was pushed from another thread than the main one, which
        /// a phone's renderer refuses.
        /// </summary>
        static Func<bool> WatchPushesOffTheMainThread(Stage stage)
        {
            var offMain = false;
            stage.Phone.Invoke(() =>
            {
                ((NavigationPage)stage.Phone.App.MainPage).Pushed += (sender, e) => offMain |= Device.IsInvokeRequired;
                return 0;
            });
            // The closure reads the captured flag when it is called, so it covers every push made
            // after the watch began.
            return () => offMain;
        }

        [Fact]
        public void ResultsFromTheMenuFindTheCityByPosition()
        {
            using var stage = new Stage();

            var screen = stage.Do("tap APURAÇÃO");

            Assert.Contains("== Campinas, SP ==", screen);
            Assert.Contains("Ana Beatriz Lima | 10 | PA", screen);
            // The city found from the position is saved as the configured city.
            Assert.Equal(Stage.Campinas, App.ConfigurationDB.GetConfig().IdCidade);
        }

        [Fact]
        public void ResultsFromTheMenuFollowTheSavedCityThePositionAndTheNetwork()
        {
            using (var stage = new Stage(gps: ""))
            {
                // With no position, the app toasts the failure and opens the state list instead.
                Assert.Contains("== Escolha o estado ==", stage.Do("tap APURAÇÃO"));
                Assert.Contains("[toast] Não foi possível obter a localização.", stage.Output);

                stage.Do("back", "offline");
                // When offline, the results entry shows an internet error dialog instead of
                // opening a page.
                Assert.Contains("!! Internet:", stage.Do("tap APURAÇÃO"));
                stage.Do("tap Fechar", "online");

                App.ConfigurationDB.Save(new Models.ConfigurationEntity { IdCidade = 3106200 });
                // A saved city opens its results directly, even without a position.
                Assert.Contains("== Belo Horizonte, MG ==", stage.Do("tap APURAÇÃO"));
            }
            using (var stage = new Stage(gps: "0,0"))
            {
                var pushedOffTheMainThread = WatchPushesOffTheMainThread(stage);
                // A position that matches no city shows a geolocation error, and closing it leads
                // to the state list.
                Assert.Contains("!! Geolocalização:", stage.Do("tap APURAÇÃO"));
                Assert.Contains("  - São Paulo", stage.Do("tap Fechar"));
                Assert.False(pushedOffTheMainThread());
            }
            using (var stage = new Stage())
            {
                // The position resolves, but the service that finds its city does not answer.
                Environment.SetEnvironmentVariable("VALDEDOR_API", stage.Url + "/fora");
                var pushedOffTheMainThread = WatchPushesOffTheMainThread(stage);
                Assert.Contains("!! Localização:", stage.Do("tap APURAÇÃO"));
                Assert.Contains("== Escolha o estado ==", stage.Do("tap Fechar"));
                Assert.False(pushedOffTheMainThread());
            }
        }

        [Fact]
        public void ChosenCityIsSavedAndItsResultsOpen()
        {
            using var stage = new Stage(gps: "");
            stage.Do("tap APURAÇÃO", "tap São Paulo");

            // Typing SAN still lists Santos, so the filter ignores case and hides the cities that
            // don't match.
            var cities = stage.Do("type SAN");
            Assert.Contains("  - Santos", cities);
            Assert.DoesNotContain("Campinas", cities);

            Assert.Contains("== Santos, SP ==", stage.Do("tap Santos"));
            Assert.Equal(3548500, App.ConfigurationDB.GetConfig().IdCidade);

            // Filtering before any text is typed, or before the cities have come, is no fault.
            var escolha = new EscolherCidadeViewModel(stage.Phone.App, new EstadoItemModel { Id = 35 });
            // The view model is built directly and its filter is awaited synchronously.
            // Record.Exception returns null when nothing is thrown.
            Assert.Null(Record.Exception(() => escolha.FiltrarListViewAsync().GetAwaiter().GetResult()));
        }

        [Fact]
        public void ResultsPageListsFiltersOrdersAndRefreshes()
        {
            using var stage = new Stage();
            stage.Do("tap APURAÇÃO");

            var vereador = stage.Do("tap Vereador");
            Assert.Contains("40.00 % das urnas apuradas", vereador);
            // Passing the screen as the message prints it when the count differs. The first page
            // lists 8 rows and a scroll loads 4 more.
            Assert.True(8 == Rows(vereador), vereador);
            Assert.Equal(12, Rows(stage.Do("scroll")));

            var filtered = stage.Do("type 30303");
            Assert.Equal(1, Rows(filtered));
            Assert.Contains("Júlia Cardoso", filtered);

            // Typing an empty text clears the filter before the name sort, and the order survives
            // a refresh.
            var byName = stage.Do("type ", "tap Menu", "tap Ordenar por nome");
            Assert.Matches("  - Beatriz Nogueira.*\n  - Camila Freitas", byName);
            Assert.Matches("  - Beatriz Nogueira.*\n  - Rafael Antunes", stage.Do("refresh"));

            var parcial = stage.Do("tap Apuração");
            Assert.Contains("# *Eleitorado* | 840000", parcial);
            Assert.Contains("  - Comparecimento | " + string.Format("{0:##,0} ({1:0.00} %)", 260000, 77.38), parcial);
            // Attendance and abstention are shares of their sum, not of the electorate: 260000 /
            // (260000 + 76000) is 77.38 %. The same format string is used, so digit grouping
            // follows the current culture.
            Assert.Contains("  - Abstenção | " + string.Format("{0:##,0} ({1:0.00} %)", 76000, 22.62), parcial);

            // A refresh that fails, for a city the service no longer knows, ends and keeps the list.
            File.WriteAllText(stage.DataFile, File.ReadAllText(stage.DataFile).Replace("\"Id\": 3509502", "\"Id\": 3509503"));
            var parcialKept = stage.Do("refresh");
            // No (refreshing) mark means the failed refresh still ended its loading state, and the
            // earlier rows stay on both tabs.
            Assert.DoesNotContain("(refreshing)", parcialKept);
            Assert.Contains("  - Comparecimento", parcialKept);
            var vereadorKept = stage.Do("tap Vereador", "refresh");
            Assert.DoesNotContain("(refreshing)", vereadorKept);
            Assert.Contains("  - Beatriz Nogueira", vereadorKept);
            // The failure must not show up as an error on the main thread in the output.
            Assert.DoesNotContain("error on the main thread", stage.Output);

            Assert.Contains("== Escolha o estado ==", stage.Do("tap Menu", "tap Selecionar Cidade"));
        }

        [Fact]
        public void NewerDataOnTheServerIsToasted()
        {
            using var stage = new Stage();
            stage.Do("tap APURAÇÃO");

            File.WriteAllText(stage.DataFile, File.ReadAllText(stage.DataFile).Replace("\"Votos\": 98000", "\"Votos\": 99000"));
            // Eleven seconds give the open page's periodic check time to notice the changed
            // Prefeito votes.
            stage.Do("wait 11");

            Assert.Contains("[toast] Existem novos dados de Prefeito!", stage.Output);
            // Only the tab whose data changed is toasted.
            Assert.DoesNotContain("[toast] Existem novos dados de Vereador!", stage.Output);

            // The page closed, its checks end.
            stage.Do("back", "wait 20");
            // After leaving the page, twenty more seconds bring no second toast, so the checks
            // stop when the page closes.
            Assert.Single(Regex.Matches(stage.Output, "Existem novos dados de Prefeito!"));
        }

        [Fact]
        public void FavouriteIsToggledOnEveryTabListedAndOpened()
        {
            using var stage = new Stage();
            stage.Do("tap APURAÇÃO");

            Assert.Contains("[Favorito (favoritoon.png)]", stage.Do("tap Favorito"));
            Assert.Contains("[Favorito (favoritoon.png)]", stage.Do("tap Apuração"));
            // The favourite set on one tab shows on the other and is stored under the city's id.
            Assert.NotNull(App.FavoritosDB.GetItem(Stage.Campinas));

            stage.Do("back");
            Assert.Contains("  - Campinas, SP", stage.Do("tap FAVORITOS"));
            var opened = stage.Do("tap Campinas, SP");
            Assert.Contains("== Campinas, SP ==", opened);
            Assert.Contains("[Favorito (favoritoon.png)]", opened);

            // Turning it off on one tab also shows it off on the other tab and removes the stored
            // favourite.
            Assert.Contains("[Favorito (favoritooff.png)]", stage.Do("tap Favorito", "tap Vereador"));
            Assert.Null(App.FavoritosDB.GetItem(Stage.Campinas));
        }

        [Fact]
        public void InstructionsOpenTheirLinks()
        {
            using var stage = new Stage();

            stage.Do("tap INSTRUÇÕES", "tap contato@eleicoes.example", "tap www.eleicoes.example");

            Assert.Contains("[phone] opens mailto:contato@eleicoes.example", stage.Output);
            // Tapping the email and web links makes the phone open them as mailto and http
            // addresses.
            Assert.Contains("[phone] opens http://www.eleicoes.example", stage.Output);
        }
    }
}
