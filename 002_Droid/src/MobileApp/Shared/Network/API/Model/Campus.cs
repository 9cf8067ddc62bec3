/*
 * One campus as the API sends it: a numeric id and a display name.
 */
namespace MobileApp.Shared.Network.API.Model
{
    public class Campus
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
