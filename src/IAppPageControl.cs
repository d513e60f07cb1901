/*
 * Navigation contract over Xamarin.Forms pages: going back, pushing and closing modal pages,
 * pushing a page, inserting one page before another, RemovePage by step, and Sair. Callers await
 * the Task-returning members.
 */
using Acr.UserDialogs;
using ValdeDor.Services;
using ValdeDor.ViewModels;

namespace ValdeDor
{
    public interface IAppPageControl
    {
        System.Threading.Tasks.Task BackAsync();

        System.Threading.Tasks.Task<Xamarin.Forms.Page> CloseModalPage();

        System.Threading.Tasks.Task NavigateModalToPage(Xamarin.Forms.Page page);

        System.Threading.Tasks.Task NavigateToPage(Xamarin.Forms.Page page);

        void InsertPageBefore(Xamarin.Forms.Page page, Xamarin.Forms.Page before);

        void RemovePage(int step);

        void Sair();
    }
}
