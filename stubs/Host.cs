// Stand-in for the programs that load this plug-in: the CAD host's API and the main form.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Mrx.Plugin
{
    public record struct Point(double X, double Y, double Z);

    public static class CCreateObject
    {
        public static Dictionary<ulong, (List<Point> Points, List<string> XData)> Drawing = new();

        private static ulong Add(IEnumerable<Point> points)
        {
            var id = (ulong)Drawing.Count + 1;
            Drawing[id] = (points.ToList(), new List<string>());
            return id;
        }

        private static void Map(ulong id, Func<Point, Point> f)
        {
            foreach (ref var p in CollectionsMarshal.AsSpan(Drawing[id].Points))
            {
                p = f(p);
            }
        }

        public static ulong CreatePline(ref Point first, int count, bool closed) => Add(MemoryMarshal.CreateSpan(ref first, count).ToArray());

        public static ulong CreateLoft(ulong[] sections) => Add(sections.SelectMany(id => Drawing[id].Points));

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            var (sin, cos) = Math.SinCos(angle * Math.PI / 180);
            Map(id, p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to) => Map(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
    }
}

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value) => Mrx.Plugin.CCreateObject.Drawing[id].XData.Add(key + "=" + value);
    }
}
