// Stand-in for the ads service (banner and interstitial ads): it shows no ad and writes one line
// saying what would be shown.
using System;

public class AdsManager
{
    public static AdsManager Instance { get; } = new AdsManager();

    public void HideBannner() => Console.WriteLine("ads: the banner would be hidden");

    public void ShowUnityaddAndAdmob() => Console.WriteLine("ads: an interstitial ad would be shown");
}
