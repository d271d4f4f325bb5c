using RibbonLib;
using RibbonLib.Controls;
using RibbonLib.Controls.Events;
using RibbonLib.Interop;
using System;
using System.Drawing;
using System.Windows.Forms;
using TXTextControl;
using TXTextControl.DataVisualization;

namespace EvviRen
{
    public partial class FormMain : Form
    {
        private void CreateRibbonItems_TabGrpChartTools()
        {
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
            _drpDnDataTable = new RibbonDropDownButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdDrpDnDataTable);
            _btnDataTableNone = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnDataTableNone);
            _btnDataTableShow = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnDataTableShow);
            _btnDataTableLegend = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnDataTableLegend);
            _btnAxesLeftToRight = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnAxesLeftToRight);
            _btnAxesWithoutLabeling = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnAxesWithoutLabeling);
            _btnAxesRightToLeft = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnAxesRightToLeft);
            _btnGridlinesHorNone = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnGridlinesHorNone);
            _btnGridlinesHorMajor = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnGridlinesHorMajor);
            _btnGridlinesHorMinor = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnGridlinesHorMinor);
            _btnGridlinesHorMajMin = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnGridlinesHorMajMin);
            _btnGridlinesVertNone = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnGridlinesVertNone);
            _btnGridlinesVertMajor = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnGridlinesVertMajor);
            _btnGridlinesVertMinor = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnGridlinesVertMinor);
            _btnGridlinesVertMajMin = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdBtnGridlinesVertMajMin);
        }

        private void AttachRibbonEvents_TabGrpChartTools()
        {
            _btnChartTitleNone.ExecuteEvent += BtnChartTitleNone_ExecuteEvent;
            _btnChartTitleCenteredOverlay.ExecuteEvent += BtnChartTitleCenteredOverlay_ExecuteEvent;
            _btnChartTitleAboveChart.ExecuteEvent += BtnChartTitleAboveChart_ExecuteEvent;
            _btnAxisTitleNone.ExecuteEvent += BtnAxisTitleNone_ExecuteEvent;
            _btnAxisTitleHor.ExecuteEvent += BtnAxisTitleHor_ExecuteEvent;
            _btnAxisTitleVert.ExecuteEvent += BtnAxisTitleVert_ExecuteEvent;
            _btnLegendNone.ExecuteEvent += BtnLegendNone_ExecuteEvent;
            _btnLegendTop.ExecuteEvent += BtnLegendTop_ExecuteEvent;
            _btnLegendRight.ExecuteEvent += BtnLegendRight_ExecuteEvent;
            _btnLegendBottom.ExecuteEvent += BtnLegendBottom_ExecuteEvent;
            _btnLegendLeft.ExecuteEvent += BtnLegendLeft_ExecuteEvent;
            _btnDataLabelsNone.ExecuteEvent += BtnDataLabelsNone_ExecuteEvent;
            _btnDataLabelsOutsideEnd.ExecuteEvent += BtnDataLabelsOutsideEnd_ExecuteEvent;
            _btnDataTableNone.ExecuteEvent += BtnDataTableNone_ExecuteEvent;
            _btnDataTableShow.ExecuteEvent += BtnDataTableShow_ExecuteEvent;
            _btnDataTableLegend.ExecuteEvent += BtnDataTableLegend_ExecuteEvent;
            _btnAxesLeftToRight.ExecuteEvent += BtnAxesLeftToRight_ExecuteEvent;
            _btnAxesWithoutLabeling.ExecuteEvent += BtnAxesWithoutLabeling_ExecuteEvent;
            _btnAxesRightToLeft.ExecuteEvent += BtnAxesRightToLeft_ExecuteEvent;
            _btnGridlinesHorNone.ExecuteEvent += BtnGridlinesHorNone_ExecuteEvent;
            _btnGridlinesHorMajor.ExecuteEvent += BtnGridlinesHorMajor_ExecuteEvent;
            _btnGridlinesHorMinor.ExecuteEvent += BtnGridlinesHorMinor_ExecuteEvent;
            _btnGridlinesHorMajMin.ExecuteEvent += BtnGridlinesHorMajMin_ExecuteEvent;
            _btnGridlinesVertNone.ExecuteEvent += BtnGridlinesVertNone_ExecuteEvent;
            _btnGridlinesVertMajor.ExecuteEvent += BtnGridlinesVertMajor_ExecuteEvent;
            _btnGridlinesVertMinor.ExecuteEvent += BtnGridlinesVertMinor_ExecuteEvent;
            _btnGridlinesVertMajMin.ExecuteEvent += BtnGridlinesVertMajMin_ExecuteEvent;
        }

        /// <summary>
        /// Shows the chart tools while a chart is selected and points _chartCur at that chart.
        /// </summary>
        private void UpdateContextualChartTabGroup()
        {
            ChartFrame chartFrame = _objSel as ChartFrame;
            if (chartFrame != null && (_chartCur == null || _chartCur.TXChartFrame != chartFrame))
                _chartCur = new MSChartProxy(chartFrame);
            _tabGroupChartTools.ContextAvailable = chartFrame != null ? ContextAvailability.Available : ContextAvailability.NotAvailable;
        }
    }
}
