using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using Plugin.Connectivity;
using ValdeDor.Models;
using ValdeDor.SQLite;

namespace ValdeDor.Tests
{
    /// <summary>
    /// The service stand-in run in-process on its own copy of the data, the settings pointed at it,
    /// an empty store, and the phone started on demand; what the app and the phone print is kept.
    /// </summary>
    sealed class Stage : IDisposable
    {
        public const int Campinas = 3509502;

        readonly WebApplication _server;
        readonly TextWriter _console = Console.Out;
        readonly StringWriter _output = new StringWriter();
        Phone.Phone _phone;

        public string DataFile { get; } = Path.GetTempFileName();

        public string Url { get; }

        public Stage(string gps = "-22.90,-47.06")
        {
            File.Copy(Path.Combine(AppContext.BaseDirectory, "data.json"), DataFile, true);
            _server = ValdeDor.Server.Program.Build(new[] { "--urls", "http://127.0.0.1:0", "--data", DataFile });
            _server.Start();
            Url = _server.Urls.First();
            Environment.SetEnvironmentVariable("VALDEDOR_API", Url);
            Environment.SetEnvironmentVariable("VALDEDOR_GEOCODE", Url);
            Environment.SetEnvironmentVariable("VALDEDOR_GPS", gps);
            CrossConnectivity.Current.IsConnected = true;

            using (var db = new SQLiteFile().GetConnection())
            {
                db.CreateTable<BoletimUrna>();
                db.CreateTable<BoletimUrnaItem>();
                db.CreateTable<FavoritoEntity>();
                db.CreateTable<ConfigurationEntity>();
                db.DeleteAll<BoletimUrna>();
                db.DeleteAll<BoletimUrnaItem>();
                db.DeleteAll<FavoritoEntity>();
                db.DeleteAll<ConfigurationEntity>();
            }
            Console.SetOut(TextWriter.Synchronized(_output));
        }

        public Phone.Phone Phone => _phone ??= new Phone.Phone(Console.Out);

        /// <summary>
        /// Everything printed so far: screens, toasts, opened links.
        /// </summary>
        public string Output => _output.ToString();

        /// <summary>
        /// Carries out the commands on the phone, one after the other, and gives the screen.
        /// </summary>
        public string Do(params string[] commands)
        {
            foreach (var command in commands)
                Phone.Execute(command);
            return Phone.Screen;
        }

        /// <summary>
        /// The phone is switched off and on again: a new start of the app.
        /// </summary>
        public void Restart()
        {
            _phone?.Dispose();
            _phone = null;
        }

        public void Dispose()
        {
            _phone?.Dispose();
            _server.StopAsync().GetAwaiter().GetResult();
            Console.SetOut(_console);
            File.Delete(DataFile);
        }
    }
}
