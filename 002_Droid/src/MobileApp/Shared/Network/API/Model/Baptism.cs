using System;

namespace MobileApp.Shared.Network.API.Model
{
    /// <summary>
    /// One baptism date at a campus.
    /// </summary>
    public class Baptism
    {
        public DateTime Date { get; set; }
    }
}
