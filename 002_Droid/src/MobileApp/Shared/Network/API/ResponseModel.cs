using System;
using MobileApp.Shared.Network.API.Model;

namespace MobileApp.Shared.Network.API
{
    /// <summary>
    /// Every answer of the API: {"Message": enum number, "Data": ...}. Message starts as NotSet
    /// (-1), so a model made for a failed request never reads as the enum's first member.
    /// </summary>
    public class ResponseModel<TEnum, TData> : MobileAppApiResponse where TEnum : struct, Enum
    {
        public TEnum Message { get; set; } = (TEnum)Enum.ToObject(typeof(TEnum), -1);

        public TData Data { get; set; }
    }
}
