/*
 * Keeps the saved credentials in credentials.xml under App.path. The scan command parses a QR,
 * adds it to the list freshly read from disk, writes the whole list back and only then republishes
 * it. OnAppearing reloads the list each time the page shows.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using IxroLio.mobile.Models;
using Xamarin.Forms;

namespace IxroLio.mobile.ViewModels
{
    public class CredentialsViewModel : BindableObject
    {
        public const string FileName = "credentials.xml";

        List<Credential> credentials = new List<Credential>();
        /// <summary>
        /// The setter raises PropertyChanged so the page rebinds; List itself sends no change
        /// notice, so a changed list has to be assigned again.
        /// </summary>
        public List<Credential> Credentials { get => credentials; set { credentials = value; OnPropertyChanged(); } }

        public ICommand ScanNewCredentialCommand { get; }

        public CredentialsViewModel()
        {
            ScanNewCredentialCommand = new Command(async () =>
            {
                // The credential QR reads "UserName;TerminalName;id;secret".
                var parts = ((await DependencyService.Get<IQrScanner>().Scan()) ?? "").Split(';');
                // A cancelled scan becomes "", which splits into one part and is ignored; a
                // non-integer id or secret is ignored too, and nothing is saved.
                if (parts.Length != 4 || !int.TryParse(parts[2], out var id) || !int.TryParse(parts[3], out var secret))
                    return;
                var list = await Load();
                list.Add(new Credential { UserName = parts[0], TerminalName = parts[1], Id = id, Secret = secret });
                await new MyPersistence().WriteFile(list, FileName);
                Credentials = list;
            });
        }

        public async void OnAppearing() => Credentials = await Load();

        /// <summary>
        /// With no file yet this gives an empty list instead of reading, so the first scan creates
        /// the file.
        /// </summary>
        public static async Task<List<Credential>> Load() =>
            File.Exists(Path.Combine(App.path, FileName)) ? await new MyPersistence().ReadFile<List<Credential>>(FileName) : new List<Credential>();
    }
}
