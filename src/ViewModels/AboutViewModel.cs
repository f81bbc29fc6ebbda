/*
 * Backs the About page with two commands. One opens the quickstart address in the browser. The
 * other sends a GET to an address kept in user storage and logs the answer's status code and body.
 */
using System;
using System.Net.Http;
using System.Windows.Input;
using Xamarin.Forms;

namespace IxroLio.mobile.ViewModels
{
    public class AboutViewModel : BindableObject
    {
        // User storage key of the address that "Send http" requests.
        public const string RequestUrlKey = "RequestUrl";

        public string Title => "Acerca de";

        public ICommand OpenWebCommand { get; } = new Command(() => Device.OpenUri(new Uri("https://aka.ms/xamarin-quickstart")));

        public ICommand DoRequest { get; } = new Command(async () =>
        {
            // A missing or non-string stored value falls back to the localhost address.
            var url = new MyPersistence().ReadFromUserStorage(RequestUrlKey) as string ?? "http://localhost:8080/";
            using (var client = new HttpClient())
            {
                var response = await client.GetAsync(url);
                new LoggerService().Log((int)response.StatusCode + " " + await response.Content.ReadAsStringAsync());
            }
        });
    }
}
