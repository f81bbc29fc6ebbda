/*
 * Code-behind for the info page; it only builds the XAML layout.
 */
using Xamarin.Forms;

namespace IxroLio.mobile.Views
{
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            InitializeComponent();
        }
    }
}
