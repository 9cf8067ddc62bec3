/*
 * Names the custom URI scheme and the hosts that activities list in their intent filters. The Home
 * and Group entries have path constants beginning with a slash.
 */
namespace MobileApp.Shared
{
    public static class DeepLinks
    {
        public const string DataScheme = "midaria";
        public const string CydeRo = "cydero";
        public const string BaptismDetail = "baptismdetail";
        public const string Login = "login";
        public const string FindACampus = "findacampus";
        public const string FindAGroup = "findagroup";
        public const string FindACourse = "findacourse";
        public const string Bible = "bible";
        public const string MyFamily = "myfamily";

        public const string Home = "home";
        public const string Home_Give = "/give";
        public const string Home_Watch = "/watch";

        public const string Group = "group";
        public const string Group_Toolbox = "/toolbox";

    }
}
