/*
 * Two identifier generators: one gives a random non-negative int seeded from a new Guid's hash,
 * the other gives a new Guid string.
 */
using System;

namespace TFlex.Gears.Plugin
{
    internal class IdGenerator_RandomWithGuidAsSeed : IIdentificatorGenerator<int>
    {
        public int Generate() => new Random(Guid.NewGuid().GetHashCode()).Next();
    }
    internal class IdGenerator_GuidBasedStringKey : IIdentificatorGenerator<string>
    {
        public string Generate() => Guid.NewGuid().ToString();
    }
}
