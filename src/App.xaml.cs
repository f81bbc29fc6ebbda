using System;
using Xamarin.Forms;

namespace IxroLio.mobile
{
    public partial class App : Application
    {
        // Folder that MyPersistence saves its XML files in.
        public static string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);

        public App()
        {
            InitializeComponent();
            MainPage = new AppShell();
        }
    }
}
