/*
 * Creates the ribbon controls for the chart-tools tab group, hooks each button's Execute event to
 * its handler, and shows or hides that group as the selection changes. Each control is bound to
 * _ribbonMain through its numeric command id, cast from RibbonMarkupCommand_TabGrpChartTools.
 * CreateRibbonItems_TabGrpChartTools must run before AttachRibbonEvents_TabGrpChartTools, because
 * the second method dereferences the fields the first one fills. UpdateContextualChartTabGroup
 * reads the shared _objSel selection and keeps one MSChartProxy in _chartCur for whichever chart
 * frame was last selected.
 */
using System;
using RibbonLib.Controls;
using RibbonLib.Controls.Events;
using RibbonLib.Interop;
using TXTextControl.DataVisualization;

namespace EvviRen
{
	public partial class FormMain
	{
		#region Ribbon Setup
		/// <summary>
		/// Each wrapper gets the command id as a uint, so every enum member must match the id of a
		/// command in the ribbon markup. Calling this again replaces the fields with new wrappers,
		/// and the new wrappers have no handlers until the attach method runs again.
		/// </summary>
		private void CreateRibbonItems_TabGrpChartTools()
		{
			// The chart title, axis title, legend and data label choices are plain buttons, each
			// standing for one fixed option.
			_btnChartTitleNone = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnChartTitleNone);
			_btnChartTitleCenteredOverlay = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnChartTitleCenteredOverlay);
			_btnChartTitleAboveChart = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnChartTitleAboveChart);
			_btnAxisTitleNone = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnAxisTitleNone);
			_btnAxisTitleHor = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnAxisTitleHor);
			_btnAxisTitleVert = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnAxisTitleVert);
			_btnLegendNone = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnLegendNone);
			_btnLegendTop = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnLegendTop);
			_btnLegendRight = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnLegendRight);
			_btnLegendBottom = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnLegendBottom);
			_btnLegendLeft = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnLegendLeft);
			_btnDataLabelsNone = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnDataLabelsNone);
			_btnDataLabelsOutsideEnd = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnDataLabelsOutsideEnd);
			// The data table choices are grouped under this drop-down. Only the three buttons
			// below it get Execute handlers in the attach method; the drop-down itself gets none.
			_drpDnDataTable = new RibbonDropDownButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdDrpDnDataTable);
			_btnDataTableNone = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnDataTableNone);
			_btnDataTableShow = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnDataTableShow);
			_btnDataTableLegend = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnDataTableLegend);
			_btnAxesLeftToRight = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnAxesLeftToRight);
			_btnAxesWithoutLabeling = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnAxesWithoutLabeling);
			_btnAxesRightToLeft = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnAxesRightToLeft);
			// Horizontal and vertical gridlines each have four mutually exclusive buttons: none,
			// major, minor, and major plus minor.
			_btnGridlinesHorNone = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnGridlinesHorNone);
			_btnGridlinesHorMajor = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnGridlinesHorMajor);
			_btnGridlinesHorMinor = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnGridlinesHorMinor);
			_btnGridlinesHorMajMin = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnGridlinesHorMajMin);
			_btnGridlinesVertNone = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnGridlinesVertNone);
			_btnGridlinesVertMajor = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnGridlinesVertMajor);
			_btnGridlinesVertMinor = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnGridlinesVertMinor);
			_btnGridlinesVertMajMin = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnGridlinesVertMajMin);
		}

		/// <summary>
		/// The += operator adds a handler rather than replacing one. Running this method twice on
		/// the same wrappers would subscribe every handler twice, so one click would run it twice.
		/// </summary>
		private void AttachRibbonEvents_TabGrpChartTools()
		{
			// Each handler runs when its ribbon command is executed; the mapping is one button to
			// one handler, with no shared dispatch method.
			_btnChartTitleNone.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnChartTitleNone_ExecuteEvent);
			_btnChartTitleCenteredOverlay.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnChartTitleCenteredOverlay_ExecuteEvent);
			_btnChartTitleAboveChart.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnChartTitleAboveChart_ExecuteEvent);
			_btnAxisTitleNone.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnAxisTitleNone_ExecuteEvent);
			_btnAxisTitleHor.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnAxisTitleHor_ExecuteEvent);
			_btnAxisTitleVert.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnAxisTitleVert_ExecuteEvent);
			_btnLegendNone.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnLegendNone_ExecuteEvent);
			_btnLegendTop.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnLegendTop_ExecuteEvent);
			_btnLegendRight.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnLegendRight_ExecuteEvent);
			_btnLegendBottom.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnLegendBottom_ExecuteEvent);
			_btnLegendLeft.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnLegendLeft_ExecuteEvent);
			_btnDataLabelsNone.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnDataLabelsNone_ExecuteEvent);
			_btnDataLabelsOutsideEnd.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnDataLabelsOutsideEnd_ExecuteEvent);
			_btnDataTableNone.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnDataTableNone_ExecuteEvent);
			_btnDataTableShow.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnDataTableShow_ExecuteEvent);
			_btnDataTableLegend.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnDataTableLegend_ExecuteEvent);
			_btnAxesLeftToRight.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnAxesLeftToRight_ExecuteEvent);
			_btnAxesWithoutLabeling.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnAxesWithoutLabeling_ExecuteEvent);
			_btnAxesRightToLeft.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnAxesRightToLeft_ExecuteEvent);
			_btnGridlinesHorNone.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnGridlinesHorNone_ExecuteEvent);
			_btnGridlinesHorMajor.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnGridlinesHorMajor_ExecuteEvent);
			_btnGridlinesHorMinor.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnGridlinesHorMinor_ExecuteEvent);
			_btnGridlinesHorMajMin.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnGridlinesHorMajMin_ExecuteEvent);
			_btnGridlinesVertNone.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnGridlinesVertNone_ExecuteEvent);
			_btnGridlinesVertMajor.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnGridlinesVertMajor_ExecuteEvent);
			_btnGridlinesVertMinor.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnGridlinesVertMinor_ExecuteEvent);
			_btnGridlinesVertMajMin.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnGridlinesVertMajMin_ExecuteEvent);
		}
		#endregion
		#region Other Functions
		/// <summary>
		/// Shows the chart tools while a chart is selected and points _chartCur at that chart.
		/// </summary>
		private void UpdateContextualChartTabGroup()
		{
			// The as cast yields null both when nothing is selected and when the selection is any
			// object other than a ChartFrame, so both cases take the same path below.
			ChartFrame chartFrame = _objSel as ChartFrame;
			// A new proxy is built only when the selected frame differs from the one the cached
			// proxy wraps. Reselecting the same chart keeps the existing proxy. When the selection
			// moves off a chart, _chartCur is left as it is and still refers to the last chart.
			if (chartFrame != null && (_chartCur == null || _chartCur.TXChartFrame != chartFrame))
				_chartCur = new MSChartProxy(chartFrame);
			// Availability is based on the current selection, not on _chartCur. For example,
			// selecting a chart and then clicking into plain text hides the tab group, while
			// _chartCur still holds the earlier proxy.
			_tabGroupChartTools.ContextAvailable = chartFrame != null ? ContextAvailability.Available : ContextAvailability.NotAvailable;
		}
		#endregion
	}
}
