/*
 * Stand-in for the ad service: it shows no ads, it only records and prints what it would show.
 */
using System;

public class AdManager
{
    public static AdManager Instance { get; } = new AdManager();

    public bool bannerShown;
    public int videosShown;

    public void ShowBanner()
    {
        bannerShown = true;
        Console.WriteLine("[ad] banner shown");
    }

    public void HideBanner()
    {
        bannerShown = false;
        Console.WriteLine("[ad] banner hidden");
    }

    public void ShowVideo()
    {
        videosShown++;
        Console.WriteLine("[ad] video ad shown");
    }
}
