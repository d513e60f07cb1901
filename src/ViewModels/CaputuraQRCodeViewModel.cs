/*
 * Holds the page controller and exposes one command that pushes the Historico page. It raises no
 * property changes of its own.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using ValdeDor.Annotations;
using ValdeDor.Views;

namespace ValdeDor.ViewModels
{
    public class CaputuraQRCodeViewModel : INotifyPropertyChanged
    {
        private readonly IAppPageControl _page;

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public ICommand AbrirApuracao => new CommandHandler(async () =>
        {
            await AbrirApuracaoAsync();
        }, true);

        public async Task AbrirApuracaoAsync()
        {
            // The new page gets the same page controller, so it can navigate further.
            await _page.NavigateToPage(new Historico(_page));
        }

        public CaputuraQRCodeViewModel(IAppPageControl page)
        {
            _page = page;
        }
    }
}
