namespace MobileApp.Shared.Network.API.Model
{
    /// <summary>
    /// The non-generic base of every API answer (ResponseModel).
    /// </summary>
    public class MobileAppApiResponse
    {
    }
}
