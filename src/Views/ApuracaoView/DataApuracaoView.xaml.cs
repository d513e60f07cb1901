/*
 * Code-behind for a candidate list bound to a CadintatoViewModel. Tapping a row clears the
 * selection at once, and when the last row becomes visible the view model is asked to load more
 * from that index.
 */
using ValdeDor.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ValdeDor.Views.ApuracaoView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DataApuracaoView
    {
        private CadintatoViewModel _model;

        public DataApuracaoView()
        {
            InitializeComponent();
            LstCandidatos.ItemSelected += (sender, e) =>
            {
                if (e.SelectedItem == null)
                {
                    return;
                }
                ((ListView)sender).SelectedItem = null;
            };
        }

        protected void CandidatoAppend(object sender, ItemVisibilityEventArgs e)
        {
            _model = BindingContext as CadintatoViewModel;

            var items = LstCandidatos.ItemsSource as System.Collections.IList;
            if (_model != null && items != null && e.Item == items[items.Count - 1])
            {
                _model.LoadLocalCandatos(items.Count - 1);
            }
        }
    }
}
