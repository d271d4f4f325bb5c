// Stand-in for the chart object model of System.Windows.Forms.DataVisualization.Charting: only the
// types and members that EvviRen's chart proxies reach by reflection. The elements just hold values;
// Chart (Chart.cs) draws them.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Column, Bar, Line, Area, Pie }

    /// <summary>
    /// Lacks Auto, which comes first in the library's AxisEnabled and is its default for
    /// Axis.Enabled; here a new axis starts as True.
    /// </summary>
    public enum AxisEnabled { True, False }

    public enum Docking { Top, Right, Bottom, Left }

    public class SeriesCollection : Collection<Series> { }

    public class DataPointCollection : Collection<DataPoint> { }

    public class ChartAreaCollection : Collection<ChartArea> { }

    public class LegendCollection : Collection<Legend> { }

    public class TitleCollection : Collection<Title> { }

    public class DataPoint
    {
        public string AxisLabel { get; set; } = string.Empty;
        public double[] YValues { get; set; } = new double[1];
    }

    public class Series
    {
        public string Name { get; set; } = string.Empty;
        public SeriesChartType ChartType { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
    }

    public class Axis
    {
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid { Enabled = false };
        public AxisEnabled Enabled { get; set; }
        public string Title { get; set; } = string.Empty;
        public Font TitleFont { get; set; } = new Font(FontFamily.GenericSansSerif, 8f);
    }

    public class ChartArea3DStyle
    {
        public bool Enable3D { get; set; }
        public int Inclination { get; set; } = 30;
        public int Perspective { get; set; }
        public int Rotation { get; set; } = 30;
        public bool IsRightAngleAxes { get; set; } = true;
    }

    public class ChartArea
    {
        public string Name { get; set; } = string.Empty;
        /// <summary>
        /// Holds two axes, where the library's ChartArea.Axes holds four (X, Y, X2, Y2), so indexes
        /// 2 and 3 throw here.
        /// </summary>
        public Axis[] Axes { get; } = { new Axis(), new Axis() };
        public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();
    }

    public class Legend
    {
        public bool Enabled { get; set; } = true;
        public Docking Docking { get; set; } = Docking.Right;
    }

    public class Title
    {
        public string Text { get; set; } = string.Empty;
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold);
        public string DockedToChartArea { get; set; } = string.Empty;
    }
}
