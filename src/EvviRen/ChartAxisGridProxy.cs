/*
 * Wraps a Grid object from the charting assembly held in MSChartProxy.MSChartAssembly, reaching it
 * only through reflection. The static constructor resolves the type and its Enabled property once,
 * and every instance then reads and writes that property on its own Grid, whether passed in or
 * newly created.
 */
using System;
using System.Reflection;

namespace EvviRen
{
    public class ChartAxisGridProxy
    {
        private static Type GridType = null;
        private static PropertyInfo EnabledPropInf = null;

        public object Grid
        { get; private set; }

        /// <summary>
        /// If the assembly is not loaded, GridType and EnabledPropInf stay null, and the
        /// parameterless constructor leaves Grid null as well.
        /// </summary>
        static ChartAxisGridProxy()
        {
            if (MSChartProxy.MSChartAssembly == null) return;
            GridType = MSChartProxy.MSChartAssembly.GetType("System.Windows.Forms.DataVisualization.Charting.Grid");
            EnabledPropInf = GridType.GetProperty("Enabled");
        }

        public ChartAxisGridProxy(Object grid)
        {
            Grid = grid;
        }

        public ChartAxisGridProxy()
        {
            if (MSChartProxy.MSChartAssembly == null) return;
            Grid = Activator.CreateInstance(GridType);
        }

        public bool Enabled
        {
            get { return (bool)EnabledPropInf.GetValue(Grid, null); }
            set { EnabledPropInf.SetValue(Grid, value, null);}
        }
    }
}
