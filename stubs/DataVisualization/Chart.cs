// Stand-in for the Chart control of System.Windows.Forms.DataVisualization.Charting. It draws a plain,
// flat picture: all series in the first chart area (a pie shows only the first series), the titles,
// the first legend, the two axes with their gridlines and titles, and value labels. The 3D settings
// are kept but not drawn. Clone gives a chart of the same size with copies of all its elements (the
// text engine's copy of a chart).
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ICloneable
    {
        /// <summary>
        /// Series and pie slices take colors from this fixed list by their index, so no color
        /// setting has any effect here. The library's chart colors them from its Palette, which is
        /// BrightPastel by default, unless a series or point sets its own Color.
        /// </summary>
        private static readonly Color[] Palette = { Color.SteelBlue, Color.DarkOrange, Color.ForestGreen,
            Color.Firebrick, Color.MediumPurple, Color.Goldenrod, Color.Teal, Color.SlateGray };

        public Chart()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        public SeriesCollection Series { get; } = new SeriesCollection();
        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public TitleCollection Titles { get; } = new TitleCollection();

        public object Clone()
        {
            Chart copy = (Chart)Copy(this);
            copy.Size = Size;
            return copy;
        }

        // A copy of a chart element: the elements, collections and arrays it holds are copied too.
        private static object Copy(object o)
        {
            if (o is Array a)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++)
                    copy.SetValue(Copy(a.GetValue(i)), i);
                return copy;
            }
            Type t = o?.GetType();
            if (t == null || t.IsEnum || t.Namespace != typeof(Chart).Namespace)
                return o;
            object c = Activator.CreateInstance(t);
            if (o is IList list)
                foreach (object item in list)
                    ((IList)c).Add(Copy(item));
            else
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(c, Copy(f.GetValue(o)));
            return c;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            RectangleF r = new RectangleF(8, 8, Width - 16, Height - 16);
            // Titles that are not docked to an area are stacked at the top and centred, whatever
            // their Docking and Alignment. The library places each title by those two properties.
            foreach (Title t in Titles.Where(t => string.IsNullOrEmpty(t.DockedToChartArea)))
            {
                float h = DrawText(g, t.Text, t.Font, r.X + r.Width / 2, r.Y, 0.5f, 0).Height;
                r = RectangleF.FromLTRB(r.Left, r.Top + h, r.Right, r.Bottom);
            }
            if (Legends.Count > 0 && Legends[0].Enabled)
                r = DrawLegend(g, Legends[0].Docking, r);
            if (ChartAreas.Count == 0)
                return;
            DrawArea(g, ChartAreas[0], r);
            foreach (Title t in Titles.Where(t => t.DockedToChartArea == ChartAreas[0].Name))
                DrawText(g, t.Text, t.Font, r.X + r.Width / 2, r.Y, 0.5f, 0);
        }

        private RectangleF DrawLegend(Graphics g, Docking docking, RectangleF r)
        {
            bool pie = Series.Count > 0 && Series[0].ChartType == SeriesChartType.Pie;
            List<string> items = pie ? Series[0].Points.Select(p => p.AxisLabel).ToList() : Series.Select(s => s.Name).ToList();
            if (items.Count == 0)
                return r;
            float h = Font.Height + 4;
            float w = items.Max(s => g.MeasureString(s, Font).Width) + h + 8;
            bool horiz = docking == Docking.Top || docking == Docking.Bottom;
            float lw = horiz ? items.Count * w : w, lh = horiz ? h : items.Count * h;
            float x = docking == Docking.Left ? r.X : docking == Docking.Right ? r.Right - lw : r.X + (r.Width - lw) / 2;
            float y = docking == Docking.Top ? r.Y : docking == Docking.Bottom ? r.Bottom - lh : r.Y + (r.Height - lh) / 2;
            for (int i = 0; i < items.Count; i++)
            {
                float ix = horiz ? x + i * w : x, iy = horiz ? y : y + i * h;
                using (Brush b = new SolidBrush(Palette[i % Palette.Length]))
                    g.FillRectangle(b, ix, iy + 3, h - 6, h - 6);
                g.DrawString(items[i], Font, Brushes.Black, ix + h, iy + 1);
            }
            switch (docking)
            {
                case Docking.Top: return RectangleF.FromLTRB(r.Left, r.Top + lh, r.Right, r.Bottom);
                case Docking.Bottom: return RectangleF.FromLTRB(r.Left, r.Top, r.Right, r.Bottom - lh);
                case Docking.Left: return RectangleF.FromLTRB(r.Left + lw, r.Top, r.Right, r.Bottom);
                default: return RectangleF.FromLTRB(r.Left, r.Top, r.Right - lw, r.Bottom);
            }
        }

        private void DrawArea(Graphics g, ChartArea area, RectangleF r)
        {
            List<Series> series = Series.Where(s => s.Points.Count > 0).ToList();
            if (series.Count == 0)
                return;
            if (series[0].ChartType == SeriesChartType.Pie)
            {
                DrawPie(g, series[0], r);
                return;
            }
            bool bar = series[0].ChartType == SeriesChartType.Bar;
            Axis ax = area.Axes[0], ay = area.Axes[1], hor = bar ? ay : ax, vert = bar ? ax : ay;
            int n = series.Max(s => s.Points.Count);
            double min = Math.Min(0, series.Min(s => s.Points.Min(pt => pt.YValues[0])));
            double max = Math.Max(0, series.Max(s => s.Points.Max(pt => pt.YValues[0])));
            double step = NiceStep((max - min) / 5);
            min = Math.Floor(min / step) * step;
            max = Math.Max(Math.Ceiling(max / step) * step, min + step);
            int steps = (int)Math.Round((max - min) / step);
            string[] catLabels = Enumerable.Range(0, n).Select(i => series.Where(s => s.Points.Count > i)
                .Select(s => s.Points[i].AxisLabel).FirstOrDefault(l => !string.IsNullOrEmpty(l)) ?? (i + 1).ToString()).ToArray();
            string[] valLabels = Enumerable.Range(0, steps + 1).Select(k => (min + k * step).ToString("G4")).ToArray();

            // Axis labels use the control's Font and the G4 number format. The library takes both
            // from each axis' LabelStyle Font and Format.
            float left = vert.Enabled == AxisEnabled.True ? (bar ? catLabels : valLabels).Max(l => g.MeasureString(l, Font).Width) + 6 : 0;
            if (vert.Title.Length > 0)
                left += vert.TitleFont.Height + 2;
            float bottom = (hor.Enabled == AxisEnabled.True ? Font.Height + 6 : 0) + (hor.Title.Length > 0 ? hor.TitleFont.Height + 2 : 0);
            RectangleF p = RectangleF.FromLTRB(r.Left + left, r.Top + Font.Height / 2, r.Right - 10, r.Bottom - bottom);
            if (p.Width <= 0 || p.Height <= 0)
                return;
            Func<double, double, PointF> at = (c, v) =>
            {
                float fc = (float)(c / n), fv = (float)((v - min) / (max - min));
                return bar ? new PointF(p.Left + fv * p.Width, p.Bottom - fc * p.Height)
                    : new PointF(p.Left + fc * p.Width, p.Bottom - fv * p.Height);
            };

            using (Pen major = new Pen(Color.Gray), minor = new Pen(Color.LightGray) { DashStyle = DashStyle.Dot })
            {
                for (int i = 0; i <= n; i++)
                {
                    if (ax.MajorGrid.Enabled && i < n)
                        g.DrawLine(major, at(i + 0.5, min), at(i + 0.5, max));
                    if (ax.MinorGrid.Enabled)
                        g.DrawLine(minor, at(i, min), at(i, max));
                }
                for (int k = 0; k <= steps; k++)
                {
                    if (ay.MajorGrid.Enabled)
                        g.DrawLine(major, at(0, min + k * step), at(n, min + k * step));
                    if (ay.MinorGrid.Enabled && k < steps)
                        g.DrawLine(minor, at(0, min + (k + 0.5) * step), at(n, min + (k + 0.5) * step));
                }
            }
            if (ax.Enabled == AxisEnabled.True)
            {
                g.DrawLine(Pens.Black, at(0, min), at(n, min));
                for (int i = 0; i < n; i++)
                    DrawAxisLabel(g, catLabels[i], at(i + 0.5, min), bar);
            }
            if (ay.Enabled == AxisEnabled.True)
            {
                g.DrawLine(Pens.Black, at(0, min), at(0, max));
                for (int k = 0; k <= steps; k++)
                    DrawAxisLabel(g, valLabels[k], at(0, min + k * step), !bar);
            }
            if (hor.Title.Length > 0)
                DrawText(g, hor.Title, hor.TitleFont, p.X + p.Width / 2, r.Bottom, 0.5f, 1);
            if (vert.Title.Length > 0)
            {
                GraphicsState state = g.Save();
                g.TranslateTransform(r.Left, p.Y + p.Height / 2);
                g.RotateTransform(-90);
                DrawText(g, vert.Title, vert.TitleFont, 0, 0, 0.5f, 0);
                g.Restore(state);
            }

            List<Series> bars = series.Where(s => s.ChartType == SeriesChartType.Column || s.ChartType == SeriesChartType.Bar).ToList();
            foreach (Series s in series)
            {
                Color c = Palette[Series.IndexOf(s) % Palette.Length];
                // Points are placed at their index in the series, and X values are never read. The
                // library plots by each point's XValue unless the series is indexed or all its X
                // values are zero.
                PointF[] pts = s.Points.Select((pt, i) => at(i + 0.5, pt.YValues[0])).ToArray();
                if (bars.Contains(s))
                {
                    double w = 0.8 / bars.Count, c0 = 0.1 + bars.IndexOf(s) * w;
                    using (Brush b = new SolidBrush(c))
                        for (int i = 0; i < pts.Length; i++)
                        {
                            PointF a = at(i + c0, 0), z = at(i + c0 + w, s.Points[i].YValues[0]);
                            g.FillRectangle(b, RectangleF.FromLTRB(Math.Min(a.X, z.X), Math.Min(a.Y, z.Y), Math.Max(a.X, z.X), Math.Max(a.Y, z.Y)));
                            pts[i] = at(i + c0 + w / 2, s.Points[i].YValues[0]);
                        }
                }
                else if (s.ChartType == SeriesChartType.Area)
                {
                    using (Brush b = new SolidBrush(Color.FromArgb(160, c)))
                        g.FillPolygon(b, new[] { at(0.5, 0) }.Concat(pts).Concat(new[] { at(pts.Length - 0.5, 0) }).ToArray());
                }
                else if (pts.Length > 1)
                {
                    using (Pen pen = new Pen(c, 2))
                        g.DrawLines(pen, pts);
                }
                if (s.IsValueShownAsLabel)
                    for (int i = 0; i < pts.Length; i++)
                        DrawText(g, s.Points[i].YValues[0].ToString(), Font, pts[i].X, pts[i].Y, bar ? -0.1f : 0.5f, bar ? 0.5f : 1.1f);
            }
        }

        private void DrawPie(Graphics g, Series s, RectangleF r)
        {
            float d = Math.Min(r.Width, r.Height) - 8;
            if (d <= 0)
                return;
            RectangleF pr = new RectangleF(r.X + (r.Width - d) / 2, r.Y + (r.Height - d) / 2, d, d);
            double total = s.Points.Sum(p => Math.Abs(p.YValues[0]));
            float start = -90;
            for (int i = 0; i < s.Points.Count && total > 0; i++)
            {
                float sweep = (float)(Math.Abs(s.Points[i].YValues[0]) / total * 360);
                using (Brush b = new SolidBrush(Palette[i % Palette.Length]))
                    g.FillPie(b, pr.X, pr.Y, pr.Width, pr.Height, start, sweep);
                if (s.IsValueShownAsLabel)
                {
                    double a = (start + sweep / 2) * Math.PI / 180;
                    DrawText(g, s.Points[i].YValues[0].ToString(), Font, pr.X + d / 2 + (float)(Math.Cos(a) * d / 3),
                        pr.Y + d / 2 + (float)(Math.Sin(a) * d / 3), 0.5f, 0.5f);
                }
                start += sweep;
            }
        }

        private void DrawAxisLabel(Graphics g, string text, PointF pt, bool leftOfAxis)
        {
            if (leftOfAxis)
                DrawText(g, text, Font, pt.X - 3, pt.Y, 1, 0.5f);
            else
                DrawText(g, text, Font, pt.X, pt.Y + 3, 0.5f, 0);
        }

        private static SizeF DrawText(Graphics g, string text, Font font, float x, float y, float alignX, float alignY)
        {
            SizeF size = g.MeasureString(text, font);
            // Text is always drawn in black, ignoring the color properties of titles, legends and
            // axes that the library's chart draws with.
            g.DrawString(text, font, Brushes.Black, x - size.Width * alignX, y - size.Height * alignY);
            return size;
        }

        private static double NiceStep(double raw)
        {
            if (raw <= 0)
                return 1;
            double mag = Math.Pow(10, Math.Floor(Math.Log10(raw))), f = raw / mag;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * mag;
        }
    }
}
