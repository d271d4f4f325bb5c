using System;
using System.Linq;
using System.Windows.Forms;

namespace EvviRen
{
    /// <summary>
    /// Edits the values of a chart: a row per point (with its category label) and a column per
    /// series. The values go back into the chart only on OK.
    /// </summary>
    public partial class FrmChartData : Form
    {
        private MSChartProxy _chart;

        public FrmChartData(MSChartProxy chart)
        {
            InitializeComponent();
            _chart = chart;
        }

        private void FrmChartData_Load(object sender, EventArgs e)
        {
            SeriesProxy[] series = _chart.Series.ToArray();
            _grid.Columns.Add("Category", "Category");
            foreach (SeriesProxy s in series)
                _grid.Columns.Add(s.Name, s.Name);

            int rows = series.Length == 0 ? 0 : series.Max(s => s.Points.Count);
            for (int row = 0; row < rows; row++)
            {
                object[] values = new object[series.Length + 1];
                for (int col = 0; col < series.Length; col++)
                {
                    if (row >= series[col].Points.Count)
                        continue;
                    DataPointProxy point = series[col].Points[row];
                    values[0] = values[0] ?? point.AxisLabel;
                    values[col + 1] = point.YValue.ToString();
                }
                _grid.Rows.Add(values);
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            _grid.EndEdit();
            SeriesProxy[] series = _chart.Series.ToArray();
            foreach (DataGridViewRow row in _grid.Rows)
            {
                for (int col = 0; col < series.Length; col++)
                {
                    if (row.Index >= series[col].Points.Count)
                        continue;
                    DataPointProxy point = series[col].Points[row.Index];
                    point.AxisLabel = Convert.ToString(row.Cells[0].Value);
                    // A cell that does not hold a number keeps the old value.
                    double value;
                    if (double.TryParse(Convert.ToString(row.Cells[col + 1].Value), out value))
                        point.YValue = value;
                }
            }
        }
    }
}
