/*
 * These extensions give a draw method its family's settings, read from a key=value file in a
 * config folder beside the assembly, and loft the outlines it drew.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;

namespace DrawMethod_Tunnel
{
    public record Config(Dictionary<string, double> d);

    public static class DrawMethodExtensions
    {
        public static Config config(this IDrawMethod method, string 族名)
        {
            var file = Path.Combine(Path.GetDirectoryName(typeof(Config).Assembly.Location), "config", 族名 + ".txt");
            // Values parse with the invariant culture; a missing file or a repeated key throws.
            return new Config(File.ReadLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => double.Parse(p[1], CultureInfo.InvariantCulture)));
        }

        public static void BuildTunnel(this IDrawMethod method, List<ulong> tempIds)
        {
            // Zero entries are dropped, and the rest are lofted in list order.
            CCreateObject.CreateLoft(tempIds.Where(id => id != 0).ToArray());
        }
    }
}
