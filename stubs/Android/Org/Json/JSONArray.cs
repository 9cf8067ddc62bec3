// Stand-in for the Android platform: org.json.JSONArray.
namespace Org.Json
{
    public class JSONArray : Java.Lang.Object
    {
    }
}
