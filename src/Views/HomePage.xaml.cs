/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using IxroLio.mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxroLio.mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : ContentPage
    {
        public HomePage()
        {
            // Builds the XAML-declared controls; they don't exist until this runs.
            InitializeComponent();
        }
    }
}
