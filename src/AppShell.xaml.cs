/*
 * Root navigation shell whose items InitializeComponent builds from the paired XAML.
 */
using Xamarin.Forms;

namespace IxroLio.mobile
{
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            InitializeComponent();
        }
    }
}
