/*
 * UI tests start the app through Device, drive it with Tap, Type, Pick and Back, and check the
 * screen text from Device.Show and the console output. A static proxy sends HttpClient traffic to
 * one local port, where only tests that call StartServer run StandInServer; in the others nothing
 * of this class listens there, so network calls fail. Console output is collected in one shared
 * writer, cleared for each test and read under a lock. Wacht polls for results that arrive in the
 * background. Parallel runs are off because the proxy, console, server list and DataHelper are
 * static and shared.
 */
using System.Net;
using System.Net.Sockets;
using Android;
using CyleZa;
using Microsoft.AspNetCore.Builder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the app through MainActivity on the device and uses it as a person does;
// the app reaches the server stand-in through the proxy, which answers only while a test starts it.
public class AppTests : IDisposable
{
    static readonly int Poort = VrijePoort();
    /// <summary>
    /// Collects the app's console output, where toasts and intents appear as lines such as "toast:
    /// ..." that Geprint returns.
    /// </summary>
    static readonly StringWriter Uitvoer = new();
    /// <summary>
    /// Stays null unless the test calls StartServer, which is why Dispose uses null-conditional
    /// calls.
    /// </summary>
    WebApplication server;

    static AppTests()
    {
        // Set in the static constructor, before any test starts the app, so requests through the
        // default proxy go to the local port.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + Poort);
        Console.SetOut(Uitvoer);
    }

    public AppTests()
    {
        // xUnit builds a new instance per test, so clearing here leaves only this test's output;
        // it locks the same Console.Out object that Geprint locks.
        lock (Console.Out) Uitvoer.GetStringBuilder().Clear();
    }

    public void Dispose()
    {
        // Stopping and disposing frees the port, so the next test's StartServer can bind the same
        // port.
        server?.StopAsync().Wait();
        server?.DisposeAsync().AsTask().Wait();
    }

    static int VrijePoort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int poort = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return poort;
    }

    void StartServer()
    {
        // Received is static, so it is cleared here so that Single() and Received[1] count only
        // this test's requests.
        StandInServer.Received.Clear();
        server = StandInServer.Create(Poort);
        // Waiting until the server has started means the app's first requests don't reach a closed
        // port.
        server.StartAsync().Wait();
    }

    static string Start()
    {
        Device.Start(typeof(MainActivity));
        return Device.Show();
    }

    static string Geprint()
    {
        lock (Console.Out) return Uitvoer.ToString();
    }

    // waits for what the app does in the background (image loads, form replies)
    static string Wacht(Func<string> lees, string tekst)
    {
        // Checks at most 100 times, 100 ms apart, about 10 seconds in all; Assert.Contains then
        // fails with the last text read if it never appeared.
        for (int i = 0; i < 100 && !lees().Contains(tekst); i++)
            Thread.Sleep(100);
        Assert.Contains(tekst, lees());
        return lees();
    }

    [Fact]
    public void HoofdschermToontNieuwsEnOpentElkeActiviteit()
    {
        string hoofdscherm = Start();
        Assert.StartsWith("== MainActivity: Evsavan", hoofdscherm);
        // Without a server the news fragment and list have nothing in them yet.
        Assert.Contains("fragmentContainer: \nlistView1: \n", hoofdscherm);
        // Each entry gives a button, the activity it must open and a text its screen must show;
        // btnWeb's empty text always matches, so only its activity is checked.
        var knoppen = new (string Knop, string Activiteit, string Pagina)[]
        {
            ("btnWoordenboek", "WoordenboekActivity", "etSearch"), ("btnNieuwsbrief", "NieuwsbriefActivity", "btnAanmelden"),
            ("btnAcademie", "AcademieActivity", "<h2>Evsavan Academie</h2>"),
            ("btnDienstverlening", "DienstverleningActivity", "<h2>Onze dienstverlening</h2>"),
            ("btnNetwerkBijeenkomsten", "NetwerkBijeenkomstenActivity", "<h2>Netwerkbijeenkomsten</h2>"),
            ("btnOnzeVestigingen", "OnzeVestigingenActivity", "<h2>Onze vestigingen</h2>"),
            ("btnOverApp", "OverAppActivity", "<h2>Over de app</h2>"), ("btnOverEvsavan", "OverEvsavanActivity", "<h2>Over Evsavan</h2>"),
            ("btnWeb", "WebEvsavanActivity", ""),
        };
        // The first four buttons are only checked to exist here; other tests tap them.
        foreach (var knop in new[] { "btnNieuws", "btnTwitter", "btnVestigingen", "btnVraag" }.Concat(knoppen.Select(k => k.Knop)))
            Assert.Contains(knop + ": ", hoofdscherm);
        foreach (var (knop, activiteit, pagina) in knoppen)
        {
            Device.Tap(knop);
            string scherm = Device.Show();
            Assert.StartsWith("== " + activiteit + ":", scherm);
            Assert.Contains(pagina, scherm);
            Device.Back();
            // Back must restore exactly the same main screen as at start.
            Assert.Equal(hoofdscherm, Device.Show());
        }
    }

    [Fact]
    public void WoordenboekZoektInGebundeldeWoordenZonderServer()
    {
        Start();
        Device.Tap("btnWoordenboek");
        // The word list fills in the background; entry 3 shows the bundled list is there.
        Wacht(Device.Show, "  3: Transitievergoeding");
        Device.Type("etSearch", "ARBEIDSOVEREENKOMST");
        // The all-capitals query still matches, and exactly two entries remain at the end of the
        // screen.
        Assert.EndsWith("listView: \n  0: Arbeidsovereenkomst\n  1: Ontslag op staande voet\n", Device.Show());
        Device.Type("etSearch", "");
        Assert.Contains("  3: Transitievergoeding", Device.Show());
        // Index 2 of the full list opens the Proeftijd entry.
        Device.Pick("listView", 2);
        Assert.Contains("<h2>Proeftijd</h2>De periode waarin", Device.Show());
    }

    [Fact]
    public void WoordenboekToontDeWoordenVanDeServer()
    {
        StartServer();
        Start();
        Device.Tap("btnWoordenboek");
        // EndsWith proves the server's two words replace the bundled list, with nothing after
        // them.
        Assert.EndsWith("listView: \n  0: Concurrentiebeding\n  1: Kantonrechter\n", Wacht(Device.Show, "Kantonrechter"));
    }

    static void VulVraagIn(string telefoon, string mail)
    {
        // The "&" in the question must reach the server unchanged, as the check of the received
        // fields expects.
        foreach (var (veld, tekst) in new[] { ("txtNaam", "Piet de Boer"), ("txtAdres", "Dorpsstraat 1"), ("txtPlaats", "Utrecht"),
            ("txtmail", mail), ("txtTelefoon", telefoon), ("txtVraag", "Mag ik & thuiswerken?") })
            Device.Type(veld, tekst);
    }

    [Fact]
    public void VraagformulierGeeftElkeMeldingEnFaaltZonderServer()
    {
        Start();
        Device.Tap("btnVraag");
        Device.Tap("btnVerstuur");
        Assert.Contains("toast: Het is verplicht om alle velden in te vullen", Geprint());
        // A nine-digit phone number is rejected while the mail is still valid.
        VulVraagIn("020123456", "piet@example.nl");
        Device.Tap("btnVerstuur");
        Assert.Contains("toast: Vul aub een correct telefoon nummer in bijv. 0201234567", Geprint());
        VulVraagIn("0201234567", "piet.example.nl");
        Device.Tap("btnVerstuur");
        Assert.Contains("toast: Vul aub een correct email adres in", Geprint());
        VulVraagIn("0201234567", "piet@example.nl");
        Device.Tap("radWerknemer");
        Device.Tap("btnVerstuur");
        Assert.Contains("toast: U heeft gekozen voor werknemer, het is in dat geval verplicht om naam werkgever in te vullen", Geprint());
        // No send has been tried yet, so no failure toast may appear.
        Assert.DoesNotContain("mislukt", Geprint());
        Device.Type("txtWerkgever", "Bakkerij Jansen");
        Device.Tap("btnVerstuur");
        Wacht(Geprint, "toast: Versturen van vraag is mislukt");
        // After a failed send the fields keep what was typed.
        Assert.Contains("txtNaam: Piet de Boer\n", Device.Show());
    }

    [Fact]
    public void VraagformulierBereiktDeServer()
    {
        StartServer();
        Start();
        Device.Tap("btnVraag");
        VulVraagIn("0201234567", "piet@example.nl");
        Device.Tap("radWerknemer");
        Device.Type("txtWerkgever", "Bakkerij Jansen");
        Device.Tap("isKlant");
        Device.Tap("btnVerstuur");
        Wacht(Geprint, "toast: Uw vraag is succesvol verzonden");
        Assert.Equal(new Dictionary<string, string> { ["naam"] = "Piet de Boer", ["adres"] = "Dorpsstraat 1", ["woonplaats"] = "Utrecht",
            ["email"] = "piet@example.nl", ["telefoon"] = "0201234567", ["type"] = "Werknemer", ["werkgever"] = "Bakkerij Jansen",
            ["klant"] = "ja", ["vraag"] = "Mag ik & thuiswerken?" }, StandInServer.Received.Single());
        // After a successful send the form is emptied.
        Assert.Contains("txtNaam: \ntxtAdres: \n", Device.Show());

        VulVraagIn("0201234567", "piet@example.nl");
        Device.Tap("radWerkgever");
        // isKlant was left checked by the first send, so this tap unchecks it and the server gets
        // "nee".
        Device.Tap("isKlant");
        // Clearing stops Wacht from matching the first send's success toast.
        lock (Console.Out) Uitvoer.GetStringBuilder().Clear();
        Device.Tap("btnVerstuur");
        Device.Tap("btnNieuws");   // left before the reply came
        Wacht(Geprint, "toast: Uw vraag is succesvol verzonden");
        Assert.Equal(("Werkgever", "nee"), (StandInServer.Received[1]["type"], StandInServer.Received[1]["klant"]));
    }

    [Fact]
    public void NieuwsbriefVraagtEenEmailEnFaaltZonderServer()
    {
        Start();
        Device.Tap("btnNieuwsbrief");
        Device.Tap("btnAanmelden");
        Assert.Contains("toast: Het is verplicht om uw E-mail in te vullen", Geprint());
        Assert.DoesNotContain("mislukt", Geprint());
        Device.Type("txtMail", "piet@example.nl");
        Device.Tap("btnAanmelden");
        Wacht(Geprint, "toast: Versturen van aanvraag is mislukt");
    }

    [Fact]
    public void NieuwsbriefAanmeldingBereiktDeServer()
    {
        StartServer();
        Start();
        Device.Tap("btnNieuwsbrief");
        Device.Type("txtVoornaam", "Piet");
        Device.Type("txtMail", "piet@example.nl");
        Device.Tap("btnAanmelden");
        Wacht(Geprint, "toast: Uw aanmelding voor de nieuwsbrief is gelukt");
        var velden = StandInServer.Received.Single();
        // An empty achternaam field is still sent, as an empty string.
        Assert.Equal(("piet@example.nl", "Piet", ""), (velden["email"], velden["voornaam"], velden["achternaam"]));
        Assert.Contains("txtVoornaam: \n", Device.Show());
        Assert.Contains("txtMail: \n", Device.Show());
    }

    [Fact]
    public void VestigingenTonenHunAdvocaten()
    {
        StartServer();
        Start();
        Device.Tap("btnVestigingen");
        Wacht(Device.Show, "  0: [image] | Amsterdam\n  1: [image] | Rotterdam\n");
        Device.Pick("listView1", 0);
        // The advocate first shows without a photo; Wacht on the next line sees it load.
        Assert.Equal("== AdvocatenActivity: Amsterdam\nlistView1: \n  0: [no image] | mr. A. de Vries | Partner\n", Device.Show());
        Wacht(Device.Show, "  0: [image] | mr. A. de Vries");

        // back on the main screen the offices load again; one tap still opens one office
        DataHelper.I.Vestigingen = null;
        Device.Back();
        // The lambda turns the reload state into text so Wacht can poll it.
        Wacht(() => (DataHelper.I.Vestigingen != null).ToString(), "True");
        Device.Pick("listView1", 1);
        // One Back reaching the main screen proves the pick opened only one office screen.
        Device.Back();
        Assert.StartsWith("== MainActivity", Device.Show());
    }

    [Fact]
    public void AdvocaatBellenMailenEnBiografie()
    {
        StartServer();
        Start();
        Device.Tap("btnVestigingen");
        Wacht(Device.Show, "Rotterdam");
        Device.Pick("listView1", 0);
        // The first pick opens the office, the second opens its advocate.
        Device.Pick("listView1", 0);
        Wacht(Device.Show, "imageView1: [image]\ntextView1: mr. A. de Vries\ntextView2: Partner\n");
        Device.Tap("button1");
        Assert.Contains("intent: android.intent.action.CALL tel:0201234567\n", Geprint());
        Device.Tap("button2");
        Assert.Contains("intent: android.intent.action.SEND  type=plain/text android.intent.extra.EMAIL=devries@evsavan.example"
            + " android.intent.extra.SUBJECT=Email contact vanuit Evsavan app", Geprint());
        Device.Tap("button3");
        Assert.Equal("== AdvocaatBioActivity: Biografie\ntextView1: Anna de Vries is sinds 2005 advocaat arbeidsrecht.\n", Device.Show());
    }

    [Fact]
    public void NieuwsToontBerichtZonderAfbeelding()
    {
        StartServer();
        Start();
        // With the server up, the main screen fills its news list on start.
        Wacht(Device.Show, "listView1: \n  0: Nieuwe regels voor de proeftijd\n  1: Seminar ontslagrecht\n");
        Device.Pick("listView1", 0);
        Assert.Contains("<h2>Nieuwe regels voor de proeftijd</h2><b>Mon, 07 Dec 2026 09:00:00 +0100</b><br/><br/>"
            + "<p>Per 1 januari gelden nieuwe regels voor de proeftijd.</p></body>", Device.Show());
    }

    [Fact]
    public void TwitterToontDeTijdlijn()
    {
        StartServer();
        Start();
        Device.Tap("btnTwitter");
        // Each tweet row shows an image, the author, the date and the text.
        Wacht(Device.Show, "  0: [image] | Voorbeeldkantoor - Fri Dec 11 10:15:00 +0000 2026 | Lees ons nieuws over de proeftijd.\n  1: [image]");
    }
}
