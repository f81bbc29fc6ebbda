/*
 * Code-behind page that builds its own CredentialsViewModel, makes it the binding context, and
 * passes each appearance on to it.
 */
using IxroLio.mobile.ViewModels;
using Xamarin.Forms;

namespace IxroLio.mobile.Views
{
    public partial class CredentialsPage : ContentPage
    {
        private readonly CredentialsViewModel _viewModel;

        public CredentialsPage()
        {
            InitializeComponent();

            BindingContext = _viewModel = new CredentialsViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Called after the base handler, so the view model is told every time the page
            // appears.
            _viewModel.OnAppearing();
        }
    }
}
