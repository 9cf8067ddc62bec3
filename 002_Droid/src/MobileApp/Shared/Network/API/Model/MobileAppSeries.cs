/*
 * A series with its messages; Messages is null unless the response fills it.
 */
using System.Collections.Generic;

namespace MobileApp.Shared.Network.API.Model
{
    public class MobileAppSeries
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Hidden { get; set; }
        public List<MobileAppMessage> Messages { get; set; }
    }
}
