using System.Linq;
using ValdeDor.Models;
using Xunit;

namespace ValdeDor.Tests
{
    /// <summary>
    /// Capturing bulletins, sending them and reading the history, on the phone against the service
    /// stand-in.
    /// </summary>
    public class CaptureTests
    {
        const string Part1 = "QRBU:1:2 IDUE:1234 TURN:1 MUNI:3509502 ZONA:15 SECA:42 HASH:A1";
        const string Part2 = "QRBU:2:2 VOTO:10:98 HASH:B2";

        static string Capture(Stage stage, params string[] codes)
        {
            stage.Do("tap CAPTURAR QR CODE");
            foreach (var code in codes)
                stage.Phone.Execute("scan " + code);
            // The screen is read before OK is tapped, so the text returned is the alert shown
            // after the last scan.
            var alert = stage.Phone.Screen;
            stage.Do("tap OK", "wait 1.5");
            return alert;
        }

        [Fact]
        public void CaptureOfTwoPartsSavesSendsAndClosesThePage()
        {
            using var stage = new Stage();

            var alert = Capture(stage, Part1, Part2);

            Assert.Contains("Seção registrada com 2 QR Codes", alert);
            Assert.Contains("[CAPTURAR QR CODE]", stage.Phone.Screen);
            var boletim = Assert.Single(App.BoletimUrnaDB.GetItems());
            Assert.Equal(DmStateShipping.Enviado, boletim.DmStateShipping);
            Assert.NotNull(boletim.DtdSend);
            // The stored fields come from Part1's IDUE, TURN, MUNI, ZONA and SECA fields in that
            // order.
            Assert.Equal(new[] { "1234", "1", "3509502", "15", "42" }, new[] { boletim.IdUrna, boletim.Turno, boletim.IdCidade, boletim.Zona, boletim.Secao });
            Assert.Equal(new[] { Part1, Part2 }, App.BoletimUrnaItemDB.GetItemsByBUId(boletim.Id).Select(i => i.QRCodeData));
            // The toast counts one although two codes were scanned.
            Assert.Contains("[toast] Enviado 1 QR Code.", stage.Output);
        }

        [Fact]
        public void HistoryListsTheReadingsWithTheirState()
        {
            using var stage = new Stage();
            stage.Do();
            // The row goes straight into the database without capture or sending, so the history
            // shows the Duplicado state exactly as stored.
            App.BoletimUrnaDB.SaveItem(new BoletimUrna { IdUrna = "777", Zona = "3", Secao = "8", DmStateShipping = DmStateShipping.Duplicado });

            var screen = stage.Do("tap CAPTURAR QR CODE", "tap Histórico");

            Assert.Contains("Urna 777 | Zona 3 | Seção 8 | Duplicado", screen);
        }

        [Fact]
        public void CaptureRulesRetryDuplicateAndRefusal()
        {
            using var stage = new Stage();

            stage.Do("tap CAPTURAR QR CODE");
            // Neither code ends in a HASH or ASSI field; the alert wording changes with the
            // attempt number.
            Assert.Contains("Na 1ª tentativa, não foi possivel ler", stage.Do("scan QRBU:1:1"));
            Assert.Contains("Na 2ª tentativa, não foi possível reconhecer", stage.Do("scan QRBU:1:1 ZONA:1 FIM:0"));
            stage.Do("back");

            Capture(stage, Part1, Part2);
            // The camera still over the first part when scanning restarts does not take it twice.
            Capture(stage, Part1, Part1, Part2);
            // Two codes that both say they are the first part do not make a whole bulletin: the
            // service refuses it.
            Capture(stage, Part1, Part2.Replace("QRBU:2:2", "QRBU:1:2"));

            var boletins = App.BoletimUrnaDB.GetItems().OrderBy(b => b.Id).ToArray();
            Assert.Equal(new[] { DmStateShipping.Enviado, DmStateShipping.Duplicado, DmStateShipping.Recusado },
                boletins.Select(b => b.DmStateShipping));
            // Index 1 is the capture that scanned Part1 twice, and only two items are stored for
            // it.
            Assert.Equal(new[] { Part1, Part2 }, App.BoletimUrnaItemDB.GetItemsByBUId(boletins[1].Id).Select(i => i.QRCodeData));
        }

        [Fact]
        public void OfflineCaptureStaysPendingAndIsSentAtTheNextStart()
        {
            using var stage = new Stage();

            stage.Do("offline");
            Capture(stage, "QRBU:1:1 IDUE:55 TURN:1 ZONA:2 SECA:3 ASSI:C3");
            Assert.Equal(DmStateShipping.Pendente, App.BoletimUrnaDB.GetItems().Single().DmStateShipping);
            Assert.Contains("[toast] Conecte-se à internet para enviar os QR Codes lidos", stage.Output);

            stage.Do("online");
            Assert.Contains("[toast] Online", stage.Output);
            Assert.Contains("[phone] long-running task started", stage.Output);
            // Dropping the connection while the started task runs is what gives the cancelled
            // line.
            stage.Do("offline", "online");
            Assert.Contains("[phone] long-running task cancelled", stage.Output);

            // The row stays Pendente until the restart; it is sent when the app starts again.
            stage.Restart();
            stage.Do();
            Assert.Equal(DmStateShipping.Enviado, App.BoletimUrnaDB.GetItems().Single().DmStateShipping);
            Assert.Contains("[toast] Enviado 1 QR Code.", stage.Output);
        }
    }
}
