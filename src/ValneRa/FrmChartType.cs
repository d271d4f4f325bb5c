/*
 * Lets the user edit the chart type and the 3D view of one chart frame, applying each change to
 * the chart at once and redrawing it. Load snapshots the chart, copies its state into the controls
 * and clears _bIsInitializing, so control events raised while filling them change nothing. Later
 * radio, check box and number events write to every series or every area. OK calls AddUndoUnit on
 * the frame and closes. Cancel writes the snapshot back before the form closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EvviRen;
using TXTextControl.DataVisualization;

namespace ValneRa
{
  public partial class FrmChartType : Form
  {
    MSChartProxy _chart;
    ChartFrame _chartFrame;
    TXTextControl.TextControl _textControl;
    /// <summary>
    /// Stays true until the end of Load; every event handler returns early while it is set.
    /// </summary>
    bool _bIsInitializing = true;
    /// <summary>
    /// Null is shown as an indeterminate 3D box, and with null, 3D is neither turned on nor
    /// applied.
    /// </summary>
    bool? _b3D;
    /// <summary>
    /// Stays UNKNOWN unless Load finds at least one series; UNKNOWN disables the chart type group.
    /// </summary>
    SeriesProxy.SeriesChartType _chartType;
    ChartProperties _savedChartProps;

    public FrmChartType(TXTextControl.DataVisualization.ChartFrame chartFrame, TXTextControl.TextControl textControl)
    {
      InitializeComponent();
      _textControl = textControl;
      _chartType = SeriesProxy.SeriesChartType.UNKNOWN;
      _chartFrame = chartFrame;
      // Every later read or write of areas and series goes through this proxy, built over the same
      // frame that gets refreshed.
      _chart = new MSChartProxy(chartFrame);
    }


    //--------------------------------------------------------
    // Private members
    //--------------------------------------------------------
    private bool Enable3DControls
    {
      // Write-only: turns the label, number box and right-angle box for inclination, perspective
      // and rotation on or off together.
      set
      {
        lblIncl.Enabled = lblPersp.Enabled = lblRot.Enabled = numIncl.Enabled = numPersp.Enabled = numRot.Enabled = cbRightAngAxes.Enabled = value;
      }
    }

    private void Get3DSettings()
    {
      // With no areas, _b3D stays null, so Load shows the 3D box as indeterminate with its
      // settings disabled.
      if (_chart.ChartAreas.Count == 0)
        return;

      _b3D = _chart.Is3D;

      if (_chart.ChartAreas.Count > 0)
      {
        ChartAreaProxy area = _chart.ChartAreas[0];
        // Only the first area is read. NumericUpDown throws if a value is outside its range:
        // inclination -90 to 90, rotation -180 to 180, perspective 0 to 100 by default.
        numIncl.Value = area.Area3DStyle.Inclination;
        numPersp.Value = area.Area3DStyle.Perspective;
        numRot.Value = area.Area3DStyle.Rotation;
        cbRightAngAxes.Checked = area.Area3DStyle.IsRightAngleAxes;
      }
    }

    private void frmChartType_Load(object sender, EventArgs e)
    {
      this.Text = this.ProductName;

      // The snapshot must be taken before anything below can change the chart, or Cancel would
      // restore edited values.
      SaveChartProperties();
      Get3DSettings();
      Enable3DControls = _b3D ?? false;

      //determine the chart type
      if (_chart.Series.Count > 0)
        _chartType = _chart.Series[0].ChartType;

      //show the appropriate selection
      switch (_chartType)
      {
        case SeriesProxy.SeriesChartType.Area:
          radioChartType_Area.Checked = true;
          break;
        case SeriesProxy.SeriesChartType.Bar:
          radioChartType_Bar.Checked = true;
          break;
        case SeriesProxy.SeriesChartType.Column:
          radioChartType_Column.Checked = true;
          break;
        case SeriesProxy.SeriesChartType.Line:
          radioChartType_Line.Checked = true;
          break;
        case SeriesProxy.SeriesChartType.Pie:
          radioChartType_Pie.Checked = true;
          break;
        // A type not listed here leaves every radio button unchecked while the group stays
        // enabled.
        case SeriesProxy.SeriesChartType.UNKNOWN:
          grpChartType.Enabled = false;
          break;
      }

      if (_b3D == null)
        cb3D.CheckState = CheckState.Indeterminate;
      else cb3D.CheckState = (_b3D == true) ? CheckState.Checked : CheckState.Unchecked;
      _bIsInitializing = false;
    }

    private void btnChartLayout_Click(object sender, EventArgs e)
    {
      _textControl.ChartLayoutDialog();
    }

    private void cb3D_CheckedChanged(object sender, EventArgs e)
    {
      if (_bIsInitializing)
        return;

      switch (cb3D.CheckState)
      {
        // Indeterminate is reached only when Load sets it, because cb3D is not a three-state box.
        case CheckState.Checked: _b3D = true; break;
        case CheckState.Indeterminate: _b3D = null; break;
        case CheckState.Unchecked: _b3D = false; break;
      }
      Enable3DControls = _b3D ?? false;
      // An indeterminate box leaves the areas as they are.
      if (_b3D != null)
        Apply3DSettings();
    }

    private void radioChartType_Area_CheckedChanged(object sender, EventArgs e)
    {
      if (_bIsInitializing)
        return;

      // CheckedChanged also fires on the button being unchecked; without this test that button's
      // type would be applied too.
      if (radioChartType_Area.Checked)
      {
        _chartType = SeriesProxy.SeriesChartType.Area;
        ApplyChartType();
      }
    }

    private void radioChartType_Bar_CheckedChanged(object sender, EventArgs e)
    {
      if (_bIsInitializing)
        return;

      if (radioChartType_Bar.Checked)
      {
        _chartType = SeriesProxy.SeriesChartType.Bar;
        ApplyChartType();
      }
    }

    private void radioChartType_Column_CheckedChanged(object sender, EventArgs e)
    {
      if (_bIsInitializing)
        return;

      if (radioChartType_Column.Checked)
      {
        _chartType = SeriesProxy.SeriesChartType.Column;
        ApplyChartType();
      }
    }

    private void radioChartType_Line_CheckedChanged(object sender, EventArgs e)
    {
      if (_bIsInitializing)
        return;

      if (radioChartType_Line.Checked)
      {
        _chartType = SeriesProxy.SeriesChartType.Line;
        ApplyChartType();
      }
    }

    private void radioChartType_Pie_CheckedChanged(object sender, EventArgs e)
    {
      if (_bIsInitializing)
        return;

      if (radioChartType_Pie.Checked)
      {
        _chartType = SeriesProxy.SeriesChartType.Pie;
        ApplyChartType();
      }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // Only OK calls AddUndoUnit; Cancel does not.
      _chartFrame.AddUndoUnit();
      DialogResult = DialogResult.OK;
      Close();
    }

    private void ApplyChartType()
    {
      // All series get the same type, even if they had different types before.
      foreach (var series in _chart.Series)
        series.ChartType = _chartType;
      _chartFrame.Refresh();
    }

    //--------------------------------------------------------
    // 3D Settings processing
    //--------------------------------------------------------
    private void Apply3DSettings()
    {
      // Load sets the numeric controls, which raise ValueChanged: the areas stay as they are,
      // and the first area's values are not pushed to every area.
      if (_bIsInitializing)
        return;

      foreach (var area in _chart.ChartAreas)
      {
        // Enable3D goes to every area even when 3D is off, while the angles are written only when
        // it is on, so turning 3D off leaves each area's angles as they were.
        area.Area3DStyle.Enable3D = _b3D ?? false;
        if (_b3D == true)
          Apply3DSettings(area);
      }
      _chartFrame.Refresh();
    }

    private void Apply3DSettings(ChartAreaProxy area)
    {
      area.Area3DStyle.Perspective = (int)numPersp.Value;
      area.Area3DStyle.Inclination = (int)numIncl.Value;
      area.Area3DStyle.Rotation = (int)numRot.Value;
      area.Area3DStyle.IsRightAngleAxes = cbRightAngAxes.Checked;
    }

    private void numIncl_ValueChanged(object sender, EventArgs e)
    { Apply3DSettings(); }
    private void numPersp_ValueChanged(object sender, EventArgs e)
    { Apply3DSettings(); }
    private void numRot_ValueChanged(object sender, EventArgs e)
    { Apply3DSettings(); }
    private void cbRightAngAxes_CheckedChanged(object sender, EventArgs e)
    { Apply3DSettings(); }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      // btnCancel's DialogResult is Cancel, so the form closes after this restore.
      LoadChartProperties();
    }

    /// <summary>
    /// Snapshot taken on Load and used by Cancel. It holds only the first area and the first
    /// series, and restoring writes those values to every area and every series, but for 3D
    /// on or off, which areas that disagree get back each for itself.
    /// </summary>
    private struct ChartProperties
    {
      public bool? Is3D;
      public bool[] AreasEnable3D;
      public int Inclination;
      public int Perspective;
      public int Rotation;
      public bool IsRightAngleAxes;
      public SeriesProxy.SeriesChartType ChartType;
    }

    private void SaveChartProperties()
    {
      _savedChartProps.Is3D = _chart.Is3D;
      // Kept per area, in the order of ChartAreas, for the case where Is3D is null.
      _savedChartProps.AreasEnable3D = _chart.ChartAreas.Select(area => area.Area3DStyle.Enable3D).ToArray();

      if (_chart.Series.Count > 0)
        _savedChartProps.ChartType = _chart.Series[0].ChartType;

      // With no areas the angle fields keep their default of zero.
      if (_chart.ChartAreas.Count > 0)
      {
        ChartAreaProxy area = _chart.ChartAreas[0];
        _savedChartProps.Inclination = area.Area3DStyle.Inclination;
        _savedChartProps.Perspective = area.Area3DStyle.Perspective;
        _savedChartProps.Rotation = area.Area3DStyle.Rotation;
        _savedChartProps.IsRightAngleAxes = area.Area3DStyle.IsRightAngleAxes;
      }
    }

    private void LoadChartProperties()
    {
      int i = 0;
      foreach (ChartAreaProxy area in _chart.ChartAreas)
      {
        // The index moves only when Is3D is null, because ?? skips its right side otherwise. With
        // Is3D null and AreasEnable3D {true, false}, area 0 gets true and area 1 gets false; with
        // Is3D false both get false.
        area.Area3DStyle.Enable3D = _savedChartProps.Is3D ?? _savedChartProps.AreasEnable3D[i++];
        area.Area3DStyle.Inclination = _savedChartProps.Inclination;
        area.Area3DStyle.Perspective = _savedChartProps.Perspective;
        area.Area3DStyle.Rotation = _savedChartProps.Rotation;
        area.Area3DStyle.IsRightAngleAxes = _savedChartProps.IsRightAngleAxes;
      }

      foreach (SeriesProxy series in _chart.Series)
        series.ChartType = _savedChartProps.ChartType;

      _chartFrame.Refresh();
    }

  }
}
