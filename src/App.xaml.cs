/*
 * Builds the app's root navigation around MainPage and reacts to connectivity changes with toasts
 * and stop/start messages for a long-running task. It also sends pending ballot reports and their
 * items through ApuracaoService, on construction and on resume, and saves each outcome back to the
 * database. The static database properties create their instances on first use and share them
 * across the app. The navigation helpers act on the root page's navigation stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ValdeDor.BackgroundProccess;
using ValdeDor.Models;
using ValdeDor.Services;
using ValdeDor.SQLite;
using ValdeDor.Views;

using Plugin.Connectivity;

using Xamarin.Forms;

using Acr.UserDialogs;

namespace ValdeDor
{
	public partial class App : Application, IAppPageControl
	{
		/// <summary>
		/// Set in the constructor so other code can reach the running instance statically.
		/// </summary>
		public static App Current;

		/// <summary>
		/// Created once, and its token is passed to both send calls.
		/// </summary>
		CancellationTokenSource _cts;

		static BUDatabase databaseBU;
		static BUItemDatabase databaseBUItem;
		static FavoritoDatabase databaseFavoritos;
		static ConfigurationDataBase databaseConfiguration;


		private void contentPage_Appearing(object sender, EventArgs e)
		{
			// Runs on every appearance, so the main page never shows the navigation bar.
			NavigationPage.SetHasNavigationBar(sender as Page, false);
		}
		public App()
		{
			Current = this;

			InitializeComponent();

			_cts = new CancellationTokenSource();

			Page mainPage = new MainPage(this);

			AppNavigationPage nav = new AppNavigationPage(mainPage);

			mainPage.Appearing += contentPage_Appearing;

			MainPage = nav;


			CrossConnectivity.Current.ConnectivityChanged +=
	(sender, args) =>
	{

		if (args.IsConnected)
		{
			// Stop is sent before Start, so each reconnect reaches subscribers as a restart rather
			// than a second start.
			MessagingCenter.Send(new StopLongRunningTaskMessage(), "StopLongRunningTaskMessage");

			Acr.UserDialogs.UserDialogs.Instance.Toast("Online", TimeSpan.FromSeconds(2));

			MessagingCenter.Send(
			new StartLongRunningTaskMessage(), "StartLongRunningTaskMessage"
		   );
		}
		else
		{
			UserDialogs.Instance.Toast("Offline", TimeSpan.FromSeconds(2));
			MessagingCenter.Send(new StopLongRunningTaskMessage(), "StopLongRunningTaskMessage");

		}

							};
			// Not awaited, so the constructor finishes while the send runs; the method swallows
			// its own exceptions.
			EnviaRqCodeAsync(_cts.Token);
		}

		/// <summary>
		/// Returns after a toast when offline. Otherwise it sends each pending report with its
		/// items, checking the token before each one, so a cancel skips the rest. Any exception
		/// ends the loop silently, and reports saved before it keep their new state.
		/// </summary>
		public static async Task EnviaRqCodeAsync(CancellationToken token)
		{
			try
			{
				if (!CrossConnectivity.Current.IsConnected)
				{
					Acr.UserDialogs.UserDialogs.Instance.Toast("Conecte-se à internet para enviar os QR Codes lidos", TimeSpan.FromSeconds(3));
					return;
				}

				// Pending reports are read once here; the toast counts those that the service took.
				IEnumerable<BoletimUrna> items = App.BoletimUrnaDB.GetItemsPenddingSend();
				IApuracaoService servico = new ApuracaoService();
				int enviados = 0;

				foreach (var item in items)
				{
					if (!token.IsCancellationRequested)
					{
						IEnumerable<BoletimUrnaItem> BoletimUrnaItems = App.BoletimUrnaItemDB.GetItemsByBUId(item.Id);
						var result = await servico.EnviarQrCodeAsync(item, BoletimUrnaItems);

						if (result.Sucesso)
						{
							// On success the status comes from the service rather than a fixed
							// value.
							item.DmStateShipping = result.Status;
							// A successful result is expected to carry DataEnvio; without it the
							// report keeps no send date.
							item.DtdSend = result.DataEnvio?.LocalDateTime;
							BoletimUrnaDB.SaveItem(item);
							enviados++;
						}
						else
						{
							// A failed send is saved as refused rather than left pending.
							item.DmStateShipping = DmStateShipping.Recusado;
							BoletimUrnaDB.SaveItem(item);
						}
					}
				}

				// The count picks the wording: 1 gives "Enviado 1 QR Code." and 3 gives "Enviado 3
				// QR Codes."; nothing is shown when none succeeded.
				if (enviados > 0)
				{
					String msg = string.Format("Enviado {0} QR Code.", enviados);

					if (enviados > 1)
					{
						msg = string.Format("Enviado {0} QR Codes.", enviados);
					}
					Acr.UserDialogs.UserDialogs.Instance.Toast(msg, TimeSpan.FromSeconds(1));
				}
			}
			catch (Exception)
			{
			}
		}



		protected override void OnStart()
		{
			// Handle when your app starts
		}

		protected override void OnSleep()
		{
			// Handle when your app sleeps
		}

		protected override void OnResume()
		{
			// Handle when your app resumes
			EnviaRqCodeAsync(_cts.Token);
		}

		/// <summary>
		/// Created on first access, then the same instance is returned; the other three database
		/// properties work the same way.
		/// </summary>
		public static BUDatabase BoletimUrnaDB
		{
			get
			{
				if (databaseBU == null)
				{
					databaseBU = new BUDatabase();
				}
				return databaseBU;
			}
		}

		public static BUItemDatabase BoletimUrnaItemDB
		{
			get
			{
				if (databaseBUItem == null)
				{
					databaseBUItem = new BUItemDatabase();
				}
				return databaseBUItem;
			}
		}

		public static FavoritoDatabase FavoritosDB
		{
			get
			{
				if (databaseFavoritos == null)
				{
					databaseFavoritos = new FavoritoDatabase();
				}
				return databaseFavoritos;
			}
		}

		public static ConfigurationDataBase ConfigurationDB
		{
			get
			{
				if (databaseConfiguration == null)
				{
					databaseConfiguration = new ConfigurationDataBase();
				}
				return databaseConfiguration;
			}
		}

		public async Task NavigateToPage(Page page)
		{
			await MainPage.Navigation.PushAsync(page, true);
		}

		public void InsertPageBefore(Page page, Page before)
		{
			MainPage.Navigation.InsertPageBefore(page, before);
		}

		public async Task NavigateModalToPage(Page page)
		{
			await MainPage.Navigation.PushModalAsync(page, true);
		}

		public void Sair()
		{
		}		

		public async Task BackAsync()
		{
			await MainPage.Navigation.PopAsync(true);
		}

		public async Task<Page> CloseModalPage()
		{
			return await MainPage.Navigation.PopModalAsync(true);
		}

		/// <summary>
		/// step counts down from the top of the stack: with four pages, step 1 removes the top one
		/// and step 2 the one below it. A step of 0, or one larger than the stack, indexes outside
		/// the list and throws.
		/// </summary>
		public void RemovePage(int step)
		{
			var p = MainPage.Navigation.NavigationStack[MainPage.Navigation.NavigationStack.Count - step];
			MainPage.Navigation.RemovePage(p);
		}
	}

	public partial class AppNavigationPage : NavigationPage
	{
		public AppNavigationPage(Page page) : base(page)
		{
			InitializeComponent();
		}
	}
}
