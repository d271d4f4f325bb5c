/*
 * Reads and writes objects of the charting assembly through reflection, so this code compiles
 * without a direct reference to it. Each proxy holds one library object in Element and reaches its
 * properties by name through Get and Set. Collection proxies wrap the library's own lists instead
 * of copying them, and they build a fresh proxy each time an element is read. MSChartProxy either
 * wraps the chart of an existing ChartFrame or builds a new chart with one area and one legend.
 * Enums cross the boundary by member name, so the proxy enums must use names the library also
 * defines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TXTextControl.DataVisualization;

namespace EvviRen
{
    /// <summary>
    /// Base of the chart proxies: wraps one object of the charting assembly and reads or writes its
    /// properties by name. Enum values are passed across by name.
    /// </summary>
    public abstract class ChartElementProxy
    {
        public object Element { get; private set; }

        protected ChartElementProxy(object element)
        {
            Element = element;
        }

        protected ChartElementProxy(string typeName)
        {
            // Only the short type name is passed in, and the namespace prefix is added here.
            // Touching MSChartAssembly runs the static constructor of MSChartProxy, so the
            // assembly load is attempted before the first CreateInstance.
            Element = Activator.CreateInstance(MSChartProxy.MSChartAssembly.GetType("System.Windows.Forms.DataVisualization.Charting." + typeName));
        }

        internal object Get(string property)
        {
            // Returns the raw library object without wrapping it. Callers cast or wrap it
            // themselves, as the collection getters do.
            return Element.GetType().GetProperty(property).GetValue(Element, null);
        }

        internal void Set(string property, object value)
        {
            PropertyInfo propInf = Element.GetType().GetProperty(property);
            // For enum properties, the value's name is parsed into the library's enum type. For
            // example, SeriesChartType.Pie becomes "Pie" and then the library member Pie.
            // Enum.Parse throws for a name the target type lacks. Other values are passed
            // unchanged, so their type must already match the property's type.
            propInf.SetValue(Element, propInf.PropertyType.IsEnum ? Enum.Parse(propInf.PropertyType, value.ToString()) : value, null);
        }
    }

    /// <summary>
    /// Works as a live view over a library list, so adding or clearing changes the chart at once.
    /// Reading by index or enumerating wraps the element again on every access, which means two
    /// reads of the same item give two different proxy objects.
    /// </summary>
    public class ChartElementCollectionProxy<T> : IEnumerable<T> where T : ChartElementProxy
    {
        private IList _list;
        private Func<object, T> _wrap;

        public ChartElementCollectionProxy(object list, Func<object, T> wrap)
        {
            // The object passed in must implement IList, or this cast throws InvalidCastException.
            _list = (IList)list;
            _wrap = wrap;
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public T this[int index]
        {
            get { return _wrap(_list[index]); }
        }

        public void Add(T item)
        {
            // Only the wrapped library object goes into the list. The proxy passed in is not kept.
            _list.Add(item.Element);
        }

        public void Clear()
        {
            _list.Clear();
        }

        public IEnumerator<T> GetEnumerator()
        {
            foreach (object element in _list)
                yield return _wrap(element);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class MSChartProxy : ChartElementProxy
    {
        public static Assembly MSChartAssembly { get; private set; }

        static MSChartProxy()
        {
            // Any failure to load leaves the property null, so the exception does not escape from
            // the type initializer.
            try
            {
                MSChartAssembly = Assembly.Load("System.Windows.Forms.DataVisualization");
            }
            catch
            {
                MSChartAssembly = null;
            }
        }

        /// <summary>
        /// Keeps the frame so that Edit can redraw it after the data changes.
        /// </summary>
        public MSChartProxy(ChartFrame chartFrame) : base(chartFrame.Chart)
        {
            TXChartFrame = chartFrame;
        }

        /// <summary>
        /// Builds a new chart with the given size, one area named "ChartArea1" that carries the 3D
        /// flag, and one default legend.
        /// </summary>
        public MSChartProxy(Size size, bool is3D) : base("Chart")
        {
            Set("Size", size);
            ChartAreaProxy area = new ChartAreaProxy();
            area.Set("Name", "ChartArea1");
            // Area3DStyle returns a proxy over the area's own style object, so setting Enable3D
            // here writes straight into the area before it is added.
            area.Area3DStyle.Enable3D = is3D;
            ChartAreas.Add(area);
            Legends.Add(new LegendProxy());
        }

        public object Chart
        {
            get { return Element; }
        }

        public ChartFrame TXChartFrame { get; set; }

        public ChartElementCollectionProxy<ChartAreaProxy> ChartAreas
        {
            // Each access creates a new wrapper over the same library list. The wrapper is cheap
            // and holds no state of its own.
            get { return new ChartElementCollectionProxy<ChartAreaProxy>(Get("ChartAreas"), o => new ChartAreaProxy(o)); }
        }

        public SeriesCollectionProxy Series
        {
            get { return new SeriesCollectionProxy(Get("Series")); }
        }

        public ChartElementCollectionProxy<LegendProxy> Legends
        {
            get { return new ChartElementCollectionProxy<LegendProxy>(Get("Legends"), o => new LegendProxy(o)); }
        }

        public ChartElementCollectionProxy<ChartTitleProxy> Titles
        {
            get { return new ChartElementCollectionProxy<ChartTitleProxy>(Get("Titles"), o => new ChartTitleProxy(o)); }
        }

        /// <summary>
        /// Null when there is no chart area or the areas disagree.
        /// </summary>
        public bool? Is3D
        {
            get
            {
                // For example, areas with Enable3D values true and true give true. Areas with true
                // and false return null at the second area. With no areas the loop never runs and
                // null comes back.
                bool? b3D = null;
                foreach (ChartAreaProxy area in ChartAreas)
                {
                    if (b3D == null)
                        b3D = area.Area3DStyle.Enable3D;
                    else if (b3D != area.Area3DStyle.Enable3D)
                        return null;
                }
                return b3D;
            }
        }

        /// <summary>
        /// Opens the data editor; after OK the chart frame is redrawn. True after OK.
        /// </summary>
        public bool Edit()
        {
            // The dialog is disposed when the block ends. Charts built from a size have no frame,
            // so nothing is refreshed for them.
            using (FrmChartData frm = new FrmChartData(this))
            {
                bool ok = frm.ShowDialog() == DialogResult.OK;
                if (ok && TXChartFrame != null)
                    TXChartFrame.Refresh();
                return ok;
            }
        }
    }

    public class SeriesProxy : ChartElementProxy
    {
        /// <summary>
        /// Every name except UNKNOWN is sent to the library by name through Set. UNKNOWN is only
        /// the getter's fallback.
        /// </summary>
        public enum SeriesChartType
        {
            UNKNOWN,
            Area,
            Bar,
            Column,
            Line,
            Pie
        }

        public SeriesProxy() : base("Series")
        {
        }

        public SeriesProxy(object series) : base(series)
        {
        }

        public object Series
        {
            get { return Element; }
        }

        public string Name
        {
            get { return (string)Get("Name"); }
            set { Set("Name", value); }
        }

        public bool IsValueShownAsLabel
        {
            set { Set("IsValueShownAsLabel", value); }
        }

        public SeriesChartType ChartType
        {
            get
            {
                SeriesChartType chartType;
                // Maps the library value to this enum by name. A library chart type whose name is
                // not listed here comes back as UNKNOWN.
                return Enum.TryParse(Get("ChartType").ToString(), out chartType) ? chartType : SeriesChartType.UNKNOWN;
            }
            set { Set("ChartType", value); }
        }

        public ChartElementCollectionProxy<DataPointProxy> Points
        {
            get { return new ChartElementCollectionProxy<DataPointProxy>(Get("Points"), o => new DataPointProxy(o)); }
        }
    }

    public class DataPointProxy : ChartElementProxy
    {
        public DataPointProxy() : base("DataPoint")
        {
        }

        public DataPointProxy(object point) : base(point)
        {
        }

        public string AxisLabel
        {
            get { return (string)Get("AxisLabel"); }
            set { Set("AxisLabel", value); }
        }

        public double YValue
        {
            // Only the first Y value is read. The setter replaces the whole array with a
            // one-element array, so any further Y values are dropped.
            get { return ((double[])Get("YValues"))[0]; }
            set { Set("YValues", new double[] { value }); }
        }
    }

    public class ChartAreaProxy : ChartElementProxy
    {
        public ChartAreaProxy() : base("ChartArea")
        {
        }

        public ChartAreaProxy(object area) : base(area)
        {
        }

        public string Name
        {
            get { return (string)Get("Name"); }
        }

        /// <summary>
        /// [0] is the X axis, [1] the Y axis.
        /// </summary>
        public ChartAxisProxy[] Axes
        {
            // Takes a snapshot array with a new proxy for each library axis. Each call enumerates
            // the library collection again.
            get { return ((IEnumerable)Get("Axes")).Cast<object>().Select(a => new ChartAxisProxy(a)).ToArray(); }
        }

        public ChartArea3DStyleProxy Area3DStyle
        {
            get { return new ChartArea3DStyleProxy(Get("Area3DStyle")); }
        }
    }

    public class ChartArea3DStyleProxy : ChartElementProxy
    {
        public ChartArea3DStyleProxy(object style) : base(style)
        {
        }

        public bool Enable3D
        {
            get { return (bool)Get("Enable3D"); }
            set { Set("Enable3D", value); }
        }

        public int Inclination
        {
            get { return (int)Get("Inclination"); }
            set { Set("Inclination", value); }
        }

        public int Perspective
        {
            get { return (int)Get("Perspective"); }
            set { Set("Perspective", value); }
        }

        public int Rotation
        {
            get { return (int)Get("Rotation"); }
            set { Set("Rotation", value); }
        }

        public bool IsRightAngleAxes
        {
            get { return (bool)Get("IsRightAngleAxes"); }
            set { Set("IsRightAngleAxes", value); }
        }
    }

    public class ChartAxisProxy : ChartElementProxy
    {
        /// <summary>
        /// These names are parsed into the library's Enabled type by Set.
        /// </summary>
        public enum AxisEnabled
        {
            True,
            False
        }

        public ChartAxisProxy(object axis) : base(axis)
        {
        }

        public ChartAxisGridProxy MajorGrid
        {
            get { return new ChartAxisGridProxy(Get("MajorGrid")); }
        }

        public ChartAxisGridProxy MinorGrid
        {
            get { return new ChartAxisGridProxy(Get("MinorGrid")); }
        }

        public AxisEnabled Enabled
        {
            set { Set("Enabled", value); }
        }

        public string Title
        {
            get { return (string)Get("Title"); }
            set { Set("Title", value); }
        }

        public Font TitleFont
        {
            get { return (Font)Get("TitleFont"); }
            set { Set("TitleFont", value); }
        }
    }

    public class LegendProxy : ChartElementProxy
    {
        /// <summary>
        /// These names must match the library's docking members, because Set converts them by name.
        /// </summary>
        public enum LegendDocking
        {
            Top,
            Right,
            Bottom,
            Left
        }

        public LegendProxy() : base("Legend")
        {
        }

        public LegendProxy(object legend) : base(legend)
        {
        }

        public bool Enabled
        {
            set { Set("Enabled", value); }
        }

        public LegendDocking Docking
        {
            set { Set("Docking", value); }
        }
    }

    public class ChartTitleProxy : ChartElementProxy
    {
        public ChartTitleProxy() : base("Title")
        {
        }

        public ChartTitleProxy(object title) : base(title)
        {
        }

        public string Text
        {
            get { return (string)Get("Text"); }
            set { Set("Text", value); }
        }

        public Font Font
        {
            get { return (Font)Get("Font"); }
            set { Set("Font", value); }
        }

        /// <summary>
        /// Takes the name of an area, for example the "ChartArea1" that the size constructor of
        /// MSChartProxy creates.
        /// </summary>
        public string DockedToChartArea
        {
            set { Set("DockedToChartArea", value); }
        }
    }
}
