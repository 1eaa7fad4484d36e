/*
 * Tests the tunnel draw method against the stubbed host: outline points and data, an unknown
 * family, and the loft of earlier outlines.
 */
#:package xunit.v3@3.2.2
#:project ../src/DrawMethod_Tunnel.csproj
using DrawMethod_Tunnel;
using Mrx.Plugin;
using Xunit;

public class DrawMethodTests
{
    static (string[] Names, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> Entrance) method = new DrawMethod_SD_BZ_LM().DrawMethod();

    /// <summary>
    /// With no values, Zip gives an empty number dictionary.
    /// </summary>
    static void Draw(string 族名, List<ulong> tempIds, params double[] values) => method.Entrance(new() { ["族名"] = 族名 }, new[] { "P", "x", "y", "z", "北偏角" }.Zip(values).ToDictionary(), tempIds);

    [Fact]
    public void DrawsLayerTurnedAndMoved()
    {
        Assert.Equal(["SD_BZ_LM_1", "SD_BZ_LM_2", "SD_BZ_LM_3", "SD_BZ_LM_4"], method.Names);
        List<ulong> tempIds = [];
        Draw("SD_BZ_LM_2", tempIds, 0.02, 100, 5, 2, 90);
        var o = CCreateObject.Drawing[tempIds[0]];
        // The rounding absorbs floating error from the 90-degree turn; every X equals x=100 and
        // the Y values centre on y=5.
        Assert.Equal([100, -0.25, 1.855, 100, -0.25, 1.795, 100, 10.25, 2.005, 100, 10.25, 2.065], o.Points.SelectMany(p => new[] { p.X, p.Y, p.Z }).Select(v => Math.Round(v, 9)));
        Assert.Contains("族名=SD_BZ_LM_2", o.XData);
        Assert.Equal([tempIds[0], 0], tempIds);
    }

    [Fact]
    public void UnknownFamilyThrows() => Assert.Throws<FileNotFoundException>(() => Draw("SD_BZ_LM_5", [], 0.02, 0, 0, 0, 0));

    [Fact]
    public void BuildLoftsOutlinesInOrder()
    {
        List<ulong> tempIds = [];
        Draw("SD_BZ_LM_1", tempIds, 0.02, 0, 0, 0, 0);
        Draw("SD_BZ_LM_1", tempIds, 0.02, 0, 100, 2, 0);
        Draw("SD_BZ_LM_1", tempIds);
        var drawing = CCreateObject.Drawing;
        // Each draw appends its id then 0, so indexes 0 and 2 hold the outlines, and the call
        // without numbers makes the newest object, their loft.
        Assert.Equal(drawing[tempIds[0]].Points.Concat(drawing[tempIds[2]].Points), drawing[drawing.Keys.Max()].Points);
    }
}
