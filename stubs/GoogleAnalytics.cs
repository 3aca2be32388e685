// Stand-in for the Google Analytics plug-in: prints each screen it would log.
using System;

public class GoogleAnalytics {
    public static GoogleAnalytics instance = new GoogleAnalytics();

    public void LogScreen(string title) {
        Console.WriteLine("Analytics: screen " + title);
    }
}
