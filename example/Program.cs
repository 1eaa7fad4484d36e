/*
 * Reads one command per input line, a family name then up to five numbers, and draws it with an id
 * list kept per family. It then prints every drawn object's extended data and its points rounded
 * to three places.
 */
#:project ../src/DrawMethod_Tunnel.csproj
using DrawMethod_Tunnel;
using Mrx.Plugin;

var (names, entrance) = new DrawMethod_SD_BZ_LM().DrawMethod();
var families = names.ToDictionary(name => name, name => (entrance, tempIds: new List<ulong>()));
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var (draw, tempIds) = families[words[0]];
    // Zip stops at the shorter side, so three numbers set only P, x and y; a name the draw method
    // doesn't return throws at the lookup above.
    draw(new() { ["族名"] = words[0] }, new[] { "P", "x", "y", "z", "北偏角" }.Zip(words.Skip(1).Select(double.Parse)).ToDictionary(), tempIds);
}
foreach (var (id, o) in CCreateObject.Drawing.OrderBy(o => o.Key))
{
    Console.WriteLine($"{id}: {string.Join(" ", o.XData)}");
    Console.WriteLine(string.Join(" ", o.Points.Select(p => $"({Math.Round(p.X, 3)},{Math.Round(p.Y, 3)},{Math.Round(p.Z, 3)})")));
}
