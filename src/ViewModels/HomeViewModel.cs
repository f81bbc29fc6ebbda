/*
 * Turns a scanned terminal access code into a verification code. It takes the first saved
 * credential, checks the code, and shows the Token that Functions.GetToken derives from the code
 * and that credential's Id and Secret.
 */
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace IxroLio.mobile.ViewModels
{
    public class HomeViewModel : BindableObject
    {
        string verificationCode;
        public string VerificationCode { get => verificationCode; set { verificationCode = value; OnPropertyChanged(); } }

        public ICommand ScanNewCredentialCommand { get; }

        public HomeViewModel()
        {
            ScanNewCredentialCommand = new Command(async () =>
            {
                // The terminal shows a 5-character access code written in Functions.baseChars.
                var code = await DependencyService.Get<IQrScanner>().Scan();
                var credential = (await CredentialsViewModel.Load()).FirstOrDefault();
                // Returns quietly when no credential is saved, or the code is null, not 5
                // characters long, or has a character missing from Functions.reversedBase; ?.
                // makes a null code fail the length test.
                if (credential == null || code?.Length != 5 || !code.All(c => Functions.reversedBase.ContainsKey(c.ToString())))
                    return;
                VerificationCode = Functions.GetToken(code, credential.Id, credential.Secret).Token;
            });
        }
    }
}
