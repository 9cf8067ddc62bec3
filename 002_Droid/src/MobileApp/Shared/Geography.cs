/*
 * Supplies a shared list of two-letter United States postal codes for state pickers.
 */
using System.Collections.Generic;

namespace MobileApp.Shared
{
    public static class Geography
    {
        /// <summary>
        /// A blank entry sits at index 0, followed by 51 codes (the 50 states and DC) in
        /// alphabetical order; as a public mutable list, any change affects every user.
        /// </summary>
        public static List<string> StateAbbreviations = new List<string>()
        {
            "", // Including empty first item ensures the display name is blank value in the converter
            "AK",
            "AL",
            "AR",
            "AZ",
            "CA",
            "CO",
            "CT",
            "DC",
            "DE",
            "FL",
            "GA",
            "HI",
            "IA",
            "ID",
            "IL",
            "IN",
            "KS",
            "KY",
            "LA",
            "MA",
            "MD",
            "ME",
            "MI",
            "MN",
            "MO",
            "MS",
            "MT",
            "NC",
            "ND",
            "NE",
            "NH",
            "NJ",
            "NM",
            "NV",
            "NY",
            "OH",
            "OK",
            "OR",
            "PA",
            "RI",
            "SC",
            "SD",
            "TN",
            "TX",
            "UT",
            "VA",
            "VT",
            "WA",
            "WI",
            "WV",
            "WY"
        };
    }
}
