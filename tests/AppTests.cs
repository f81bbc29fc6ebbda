using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using IxroLio.mobile;
using IxroLio.mobile.ViewModels;
using IxroLio.mobile.Views;
using IxroLio.Phone;
using Xamarin.Forms;
using Xunit;

public class AppTests
{
    readonly App app;

    public AppTests()
    {
        // A new temporary folder per test keeps credentials and properties saved by one test out
        // of the others.
        App.path = Directory.CreateTempSubdirectory().FullName;
        app = Phone.Start();
    }

    static string Scan(string qrText, string button)
    {
        Console.SetIn(new StringReader(qrText + "\n"));
        Assert.True(Phone.Tap(button));
        return Phone.Screen();
    }

    [Fact]
    public void AppStartsOnShellWithItsThreePages()
    {
        // Builds each section's page in tab order: home, credentials, about.
        var pages = ((Shell)app.MainPage).CurrentItem.Items.Select(s => ((IShellContentController)s.CurrentItem).GetOrCreateContent()).ToArray();
        Assert.IsType<HomePage>(pages[0]);
        Assert.IsType<CredentialsPage>(pages[1]);
        Assert.IsType<AboutPage>(pages[2]);
    }

    [Fact]
    public void ScannedCredentialIsListedAndSaved()
    {
        Phone.Tap("Credenciales");
        var screen = Scan("ana;Puerta 1;42;1000", "Nueva credencial");
        Assert.Contains("ana\nPuerta 1\n", screen);
        // A second Start builds a new App whose list can only come from credentials.xml, so this
        // checks that the credential was saved.
        Phone.Start();
        Phone.Tap("Credenciales");
        Assert.Contains("ana\nPuerta 1\n", Phone.Screen());
    }

    [Fact]
    public void ScannedAccessCodeShowsVerificationCodeOfSavedCredential()
    {
        Phone.Tap("Credenciales");
        Scan("ana;Puerta 1;42;1000", "Nueva credencial");
        Phone.Tap("Inicio");
        // ikt75: 4 h, 3+1 min, 8+0 s; sin(0.5326) * 1000 + 1000 = 1507; 42 = 0x2A.
        Assert.EndsWith("\n2A507\n", Scan("ikt75", "Escanear código de acceso"));
    }

    [Fact]
    public void CancelledOrBadScanChangesNothing()
    {
        Phone.Tap("Credenciales");
        var empty = Phone.Screen();
        // An empty scan and a non-numeric id must both leave the empty credentials screen
        // unchanged.
        Assert.Equal(empty, Scan("", "Nueva credencial"));
        Assert.Equal(empty, Scan("ana;Puerta 1;x;1000", "Nueva credencial"));
        Scan("ana;Puerta 1;42;1000", "Nueva credencial");
        Phone.Tap("Inicio");
        var home = Scan("ikt75", "Escanear código de acceso");
        // Each rejected code leaves the earlier verification code showing.
        Assert.Equal(home, Scan("", "Escanear código de acceso"));
        Assert.Equal(home, Scan("ikt0v", "Escanear código de acceso"));
        Assert.Equal(home, Scan("ikt7", "Escanear código de acceso"));
    }

    [Fact]
    public void LearnMoreOpensQuickstartAddress()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Phone.Tap("Acerca de");
        Phone.Tap("Learn more");
        Assert.Contains("opening https://aka.ms/xamarin-quickstart", output.ToString());
    }

    [Fact]
    public async Task SendHttpLogsAnswerFromAddressKeptInUserStorage()
    {
        var listener = new HttpListener();
        // The port varies with the process, e.g. process id 4321 gives 18321, so parallel test
        // processes seldom share it.
        var url = "http://127.0.0.1:" + (18000 + Environment.ProcessId % 1000) + "/";
        listener.Prefixes.Add(url);
        listener.Start();
        // Answers a single request with the body "hola".
        _ = listener.GetContextAsync().ContinueWith(t => { using (var w = new StreamWriter(t.Result.Response.OutputStream)) w.Write("hola"); });
        new MyPersistence().WriteToUserStorage(AboutViewModel.RequestUrlKey, url);
        // Saving and starting again makes the new App load the stored address from properties.xml.
        await app.SavePropertiesAsync();
        Phone.Start();
        // With the current directory at App.path, the log path checked below lies under the
        // storage/emulated/0 folder created here.
        Directory.SetCurrentDirectory(App.path);
        Directory.CreateDirectory("storage/emulated/0");
        Phone.Tap("Acerca de");
        Phone.Tap("Send http");
        var log = Path.Combine(App.path, "storage/emulated/0/norrotix/plog/moviles" + DateTime.Now.ToString("ddMMMyy"), "logger.txt");
        // The request runs inside an async command, so the log file is polled up to 100 times at
        // 50 ms, about five seconds.
        for (var i = 0; i < 100 && !File.Exists(log); i++)
            Thread.Sleep(50);
        Assert.EndsWith("-200 hola\r\n", File.ReadAllText(log));
        listener.Stop();
    }

    [Fact]
    public async Task PrinterConfigurationRoundTripsThroughXmlWithoutActiveName()
    {
        var persistence = new MyPersistence();
        var configuration = new MyPrinterConfiguration { ActiveConfigurationName = "caja" };
        configuration.Configurations.Add(new MyPrinterConfigurationDetail { ConfigurationName = "caja", PrinterName = "P1", TicketCount = 2 });
        await persistence.WriteFile(configuration, "printers.xml");
        var read = await persistence.ReadFile<MyPrinterConfiguration>("printers.xml");
        // ActiveConfigurationName comes back null after the XML round trip, while the
        // configuration detail keeps its three values.
        Assert.Null(read.ActiveConfigurationName);
        var detail = Assert.Single(read.Configurations);
        Assert.Equal(("caja", "P1", 2), (detail.ConfigurationName, detail.PrinterName, detail.TicketCount));
    }
}
