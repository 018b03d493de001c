// Stand-in for the web servers the app calls (www.evsavan.example, www.lawoffice.example,
// data.lawoffice.example, api.twitter.com). The app reaches it as its HTTP proxy, so it routes on the
// path alone: the feeds come from data/, photos are one blank image, and both forms are recorded.
public static class StandInServer
{
    // the query of each form sent, for the tests
    public static readonly List<Dictionary<string, string>> Received = new();

    static readonly byte[] blankGif = Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACH5BAEAAAAALAAAAAABAAEAAAICRAEAOw==");

    public static void Main(string[] args) => Create(args.Length > 0 ? int.Parse(args[0]) : 8079).Run();

    public static WebApplication Create(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        var app = builder.Build();

        IResult Data(string name) => Results.File(Path.Combine(AppContext.BaseDirectory, "data", name), "text/xml");
        app.MapGet("/app_advocaten.aspx", () => Data("advocaten.xml"));
        app.MapGet("/woordenlijst_2016.xml", () => Data("woordenlijst_2016.xml"));
        app.MapGet("/app_nieuws.aspx", () => Data("nieuws.xml"));
        app.MapGet("/1/statuses/user_timeline.xml", () => Data("twitter.xml"));
        app.MapGet("/foto/{**name}", () => Results.Bytes(blankGif, "image/gif"));
        app.MapGet("/app_aanmelden.aspx", (HttpRequest request) => Record("aanmelding", request));
        app.MapGet("/app_contactformulier.aspx", (HttpRequest request) => Record("vraag", request));
        return app;
    }

    static IResult Record(string form, HttpRequest request)
    {
        var fields = request.Query.ToDictionary(q => q.Key, q => q.Value.ToString());
        lock (Received) Received.Add(fields);
        Console.WriteLine($"server: {form} " + string.Join(", ", fields.Select(f => $"{f.Key}={f.Value}")));
        return Results.Text("OK");
    }
}
