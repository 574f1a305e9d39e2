// Stand-in for the real-name (anti-addiction) verification service (not rebuilt): the player is not verified unless a test says so.
namespace StandIn
{
    public static class RealNameService
    {
        public static bool IsVerified { get; set; }
    }
}
