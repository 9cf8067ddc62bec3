namespace MobileApp.Shared
{
    /// <summary>
    /// CydeRoActivity shows this network name to tell users which wifi to join.
    /// </summary>
    public static class CydeRoConfig
   {
        public  const string RequiredWifiSSID = "MIDARIA Guest";
        
    }
}
