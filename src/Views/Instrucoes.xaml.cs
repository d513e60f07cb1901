/*
 * Instructions page. Tapping the e-mail label or the site label opens a fixed mail address or web
 * address through Device.OpenUri, which hands them to the device's mail client or browser.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ValdeDor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Instrucoes 
    {
        public Instrucoes(IAppPageControl page)
        {
            InitializeComponent();
            email.GestureRecognizers.Add(new TapGestureRecognizer{Command = new Command(()=> Device.OpenUri(new Uri("mailto:contato@eleicoes.example")))});
            site.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => Device.OpenUri(new Uri("http://www.eleicoes.example"))) });
        }
    }
}
