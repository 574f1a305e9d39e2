// Stand-in for the GJC native share / store rating plug-in (not rebuilt): a rating request is only counted.
using UnityEngine;

public class GJCNativeShare
{
    // Test hook: rating requests since the last engine reset.
    public static int RatingRequests;

    static readonly GJCNativeShare instance = new GJCNativeShare();

    static GJCNativeShare()
    {
        UnityHost.Resetting += () => RatingRequests = 0;
    }

    public static GJCNativeShare Instance
    {
        get { return instance; }
    }

    // Opens the store's rating page on a device.
    public void Commentaries()
    {
        RatingRequests++;
    }
}
