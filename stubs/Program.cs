// Stand-in for the phone's screen: starts the real App on the stand-in platform, shows the
// current page as text and, for each line typed, switches to the tab or taps the button or
// toolbar item with that text. An empty line or end of input saves Properties and quits.
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using IxroLio.mobile;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace IxroLio.Phone
{
    public static class Phone
    {
        public static App Start()
        {
            var services = new PlatformServices();
            Device.PlatformServices = services;
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(services);
            DependencyService.Register<IDeserializer, Deserializer>();
            DependencyService.Register<IQrScanner, QrScanner>();
            var app = new App();
            // Appearing is raised by hand here, and again on each tab switch in Tap; on a phone,
            // Xamarin.Forms raises it when a page is shown.
            CurrentPage.SendAppearing();
            return app;
        }

        static Shell Shell => (Shell)Application.Current.MainPage;

        public static Page CurrentPage => ((IShellContentController)Shell.CurrentItem.CurrentItem.CurrentItem).GetOrCreateContent();

        public static string Screen()
        {
            var page = CurrentPage;
            var text = new StringBuilder("== " + string.Join(" | ", Shell.CurrentItem.Items.Select(s => s == Shell.CurrentItem.CurrentItem ? "*" + s.Title + "*" : s.Title)) + " ==\n");
            foreach (var item in page.ToolbarItems)
                text.Append("<" + item.Text + ">\n");
            Print(page, text);
            return text.ToString();
        }

        static void Print(Element element, StringBuilder text)
        {
            var shown = element is Label label ? label.Text ?? label.FormattedText?.ToString() : null;
            if (!string.IsNullOrEmpty(shown))
                text.Append(shown).Append('\n');
            if (element is Button button)
                text.Append("[" + button.Text + "]\n");
            foreach (var child in ((IElementController)element).LogicalChildren)
                Print(child, text);
        }

        static Element Find(Element element, string text) =>
            element is Button button && button.Text == text ? element
            : ((IElementController)element).LogicalChildren.Select(child => Find(child, text)).FirstOrDefault(found => found != null);

        public static bool Tap(string text)
        {
            var section = Shell.CurrentItem.Items.FirstOrDefault(s => s.Title == text);
            var item = CurrentPage.ToolbarItems.FirstOrDefault(t => t.Text == text);
            if (section != null)
            {
                CurrentPage.SendDisappearing();
                Shell.CurrentItem.CurrentItem = section;
                CurrentPage.SendAppearing();
            }
            else if (item != null)
                item.Command.Execute(item.CommandParameter);
            else if (Find(CurrentPage, text) is Button button)
                button.SendClicked();
            else
                return false;
            return true;
        }

        static void Main()
        {
            Trace.Listeners.Add(new ConsoleTraceListener());
            var app = Start();
            Console.Write(Screen());
            for (string line; !string.IsNullOrEmpty(line = Console.ReadLine());)
                Console.Write(Tap(line) ? Screen() : "Nothing reads \"" + line + "\".\n");
            app.SavePropertiesAsync().Wait();
        }
    }
}
