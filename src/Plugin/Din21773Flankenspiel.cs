/*
 * Plain container of Max/Min double pairs for Jbn, Jwt, Jr and Jt, all 0 on construction.
 */
namespace TFlex.Gears.Plugin
{
    class Din21773Flankenspiel
    {
        public double JbnMax { get; set; }
        public double JbnMin { get; set; }
        public double JwtMax { get; set; }
        public double JwtMin { get; set; }
        public double JrMax { get; set; }
        public double JrMin { get; set; }
        public double JtMax { get; set; }
        public double JtMin { get; set; }
    }
}
