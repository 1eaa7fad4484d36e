/*
 * Draws one of four stacked layers as a closed four-corner outline. The layer name picks a height
 * band from a shared configuration, and the corners are built in the x-z plane, rotated, moved and
 * tagged. DrawMethod hands out the four names together with the entrance handler, which calls
 * BuildTunnel instead when no numbers are given.
 */
using System;
using System.Collections.Generic;
using MainFormWithIterface;
using Mrx.Plugin;

namespace DrawMethod_Tunnel
{
    public class DrawMethod_SD_BZ_LM : IDrawMethod
    {
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (new string[] { "SD_BZ_LM_1", "SD_BZ_LM_2", "SD_BZ_LM_3", "SD_BZ_LM_4" }, DrawMethodEntrance);
        }

        private void DrawMethodEntrance(Dictionary<string, string> s, Dictionary<string, double> d, List<ulong> tempIds)
        {
            // With an empty numeric dictionary nothing is drawn, so none of the keys read below
            // are needed.
            if (d.Count == 0)
            {
                this.BuildTunnel(tempIds);
                return;
            }
            var config = this.config(s["族名"]);
            var O1x = config.d["O1x"];
            var O1y = config.d["O1y"];
            var lmtop = config.d["lmtop"];
            var lm1h = config.d["lm1h"];
            var lm2h = config.d["lm2h"];
            var lm3h = config.d["lm3h"];
            var lm4h = config.d["lm4h"];
            var lmw = config.d["lmw"];
            var lmzdd = config.d["lmzdd"];
            // Each layer starts where the one above ends: with lmtop 10 and lm1h 2, layer 1 spans
            // 10 to 8 and layer 2 starts at 8. A name outside the four keys throws.
            var (lmtopheight, lmbottomheight) = new Dictionary<string, (double, double)>()
            {
                ["SD_BZ_LM_1"] = (lmtop, lmtop - lm1h),
                ["SD_BZ_LM_2"] = (lmtop - lm1h, lmtop - lm1h- lm2h),
                ["SD_BZ_LM_3"] = (lmtop - lm1h- lm2h, lmtop - lm1h - lm2h - lm3h),
                ["SD_BZ_LM_4"] = (lmtop - lm1h - lm2h - lm3h, lmtop - lm1h - lm2h - lm3h-lm4h),
            }[s["族名"]];
            var P = d["P"];
            var x = d["x"];
            var y = d["y"];
            var z = d["z"];
            var 北偏角 = d["北偏角"];

            // The outline is lmw wide around O1x+lmzdd. Its left edge drops and its right edge
            // rises by 0.5*lmw*P, so with lmw 2 and P 0.02 each edge shifts by 0.02.
            Point[] ps = new Point[] {
                new Point(O1x+lmzdd-0.5*lmw,0,O1y+lmtopheight-0.5*lmw*P),
                new Point(O1x+lmzdd-0.5*lmw,0,O1y+lmbottomheight-0.5*lmw*P),
                new Point(O1x+lmzdd+0.5*lmw,0,O1y+lmbottomheight+0.5*lmw*P),
                new Point(O1x+lmzdd+0.5*lmw,0,O1y+lmtopheight+0.5*lmw*P),
            };
            var lm = CCreateObject.CreatePline(ref ps[0], ps.Length, true);
            // Rotating before moving turns the outline about the origin rather than about the
            // target point.
            CCreateObject.ObjectTransform_Z(lm, 北偏角);
            CCreateObject.ObjectMove(lm, new Point(0, 0, 0), new Point(x, y, z));
            foreach (var item in s)
            {
                Tools.AddXData(lm, item.Key, item.Value);
            }
            foreach (var item in d)
            {
                // Numbers are stored as text.
                Tools.AddXData(lm, item.Key, item.Value.ToString());

            }
            tempIds.Add(lm);
            tempIds.Add(0);
        }
    }
}
