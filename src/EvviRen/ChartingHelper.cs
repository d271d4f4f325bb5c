/*
 * Fills a chart with placeholder content from a fixed table: each row of SampleValues becomes one
 * series, and each cell becomes one point.
 */
namespace EvviRen
{
    public static class ChartingHelper
    {
        private static readonly double[][] SampleValues =
        {
            new double[] { 4, 2.5, 3.5, 4.5 },
            new double[] { 2.5, 4.5, 2, 3 },
            new double[] { 1.5, 2, 3, 5 }
        };

        /// <summary>
        /// Adds three series of four sample points each, all of the given chart type.
        /// </summary>
        public static void FillChartWithDummyData(MSChartProxy chart, SeriesProxy.SeriesChartType type)
        {
            for (int s = 0; s < SampleValues.Length; s++)
            {
                // Names are numbered from 1. For example, row 0 becomes "Series 1", and its third
                // point is "Category 3" with the value 3.5.
                SeriesProxy series = new SeriesProxy { Name = "Series " + (s + 1), ChartType = type };
                for (int p = 0; p < SampleValues[s].Length; p++)
                    series.Points.Add(new DataPointProxy { AxisLabel = "Category " + (p + 1), YValue = SampleValues[s][p] });
                // The series gets all its points first and is added to the chart last.
                chart.Series.Add(series);
            }
        }
    }
}
