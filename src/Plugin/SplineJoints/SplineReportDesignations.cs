/*
 * Holds the symbol strings used to label spline dimensions in a report, one public static field
 * per symbol. Plain symbols are bare letters, while indexed ones wrap the index in a <<^...>>
 * marker after the base letter, so d1 is "d" followed by "<<^1>>". The fields are mutable statics
 * rather than constants, so any assignment changes that label for every later use in the process.
 */
namespace TFlex.Gears.Plugin.SplineJoints
{
    public static class SplineReportDesignations
    {
        public static string xm = "xm";
        public static string z = "z";

        /// <summary>
        /// Holds the Greek letter alpha.
        /// </summary>
        public static string alfa = "α";

        public static string p = "p";

        public static string d = "d";

        public static string k = "k";
        public static string d1 = "d<<^1>>";
        public static string d2 = "d<<^2>>";
        public static string d3 = "d<<^3>>";
        public static string d4 = "d<<^4>>";
        public static string db = "d<<^b>>";
        public static string da = "d<<^a>>";
        public static string Df = "D<<^f>>";
        public static string Da = "D<<^a>>";
        public static string D = "D";
        public static string Dee = "D<<^ee>>";
        public static string Dii = "D<<^ii>>";
        public static string DFe = "D<<^Fe>>";
        public static string DFi = "D<<^Fi>>";
        public static string df = "d<<^f>>";
        public static string df1 = "d<<^f1>>";
        public static string df2 = "d<<^f2>>";
        public static string da1 = "d<<^a1>>";
        public static string da2 = "d<<^a2>>";
        public static string st = "st";
        public static string s =  "s";
        public static string S = "S";
        public static string e = "e";
        public static string et = "et";
        public static string E = "E";
        public static string Mi = "M<<^i>>";
        public static string Ma = "M<<^a>>";
        public static string Dm = "D<<^m>>";
        public static string W = "W";
        public static string Wk = "W<<^k>>";
        public static string Zw = "Z<<^w>>";
        public static string Ka = "K<<^a>>";
        public static string Ki = "K<<^i>>";
        public static string Ke = "K<<^e>>";
        public static string m = "m";
        public static string x1m = "x<<^1m>>";
        public static string x2m = "x<<^2m>>";
        public static string Tg = "T<<^g>>";
        public static string M1 = "M<<^1>>";
        public static string M2 = "M<<^2>>";
        public static string DRe = "D<<^Re>>";
        public static string DRi =  "D<<^Ri>>";
        public static string MRe =  "M<<^Re>>";
        public static string MRi = "M<<^Ri>>";
        public static string Da1 = "D<<^a1>>";
        /// <summary>
        /// Uses the Latin small letter gamma (ɣ), not the Greek γ, so a comparison against the
        /// Greek letter does not match.
        /// </summary>
        public static string gammae = "ɣ<<^e>>";
        public static string gammai = "ɣ<<^i>>";
        public static string b = "b";
        public static string b1 = "b<<^1>>";
        public static string b2 = "b<<^2>>";
    }
}
