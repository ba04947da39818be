/*
 * Asks Windows, through wininet, whether a network connection is present, discarding the returned
 * description flags.
 */
namespace DataModel
{
    public static class InternetAvailability
    {
        [System.Runtime.InteropServices.DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int description, int reservedValue);
        public static bool IsInternetAvailable()
        {
            int desc;
            return InternetGetConnectedState(out desc, 0);
        }
    }
}
