/*
 * Runs the program's chart jobs end to end through an App instance. Each test inserts a chart with
 * AppWithChart, reaches the current chart proxy through the private field _chartCur, fires jobs
 * with app.Click, and reads the chart model back by reflection. Modal windows (input box, chart
 * type dialog, chart layout) are answered inside ModalCloser scopes, so the call that opens a
 * modal must sit inside its using block. Several properties are joined into one string so that a
 * single Assert.Equal checks them together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TXTextControl;
using Xunit;

namespace EvviRen.Tests
{
    // Jobs of the Chart Tools tab (7000) and of the chart type dialog (ValneRa.FrmChartType).
    public class ChartJobTests
    {
        // A chart inserted through the Insert tab (its data editor closed), selected by a click unless told not to.
        static App AppWithChart(bool select = true)
        {
            var app = new App();
            app.Tx.Text = "Chart here: ";
            // The caret goes to the end, so the chart is inserted after the text "Chart here: ".
            app.Tx.Select(app.Tx.TextLength, 0);
            // The insert job opens a modal window; the ModalCloser scope answers it so that Click
            // returns.
            using (new ModalCloser())
                app.Click(2042u);
            if (select)
                Mouse(app, MouseButtons.Left);
            return app;
        }

        // A click in the middle of the chart, through the stand-in's mouse handling.
        static void Mouse(App app, MouseButtons button)
        {
            // The click point is the chart's anchor character position plus a thirtieth of the
            // chart's size, which places it inside the frame. For a 600×300 chart the offset is
            // (20,10). Single() throws unless the document holds exactly one chart.
            var at = app.Tx.GetPositionFromCharIndex(app.Tx.Text.IndexOf('\u25A3')) + new System.Drawing.Size(app.Tx.Charts.Single().Size.Width / 30, app.Tx.Charts.Single().Size.Height / 30);
            // A left click raises OnClick and then OnMouseUp, while a right click raises only
            // OnMouseUp. The handlers are non-public, so they are invoked by reflection: OnClick
            // gets EventArgs.Empty and OnMouseUp gets the button and point.
            foreach (string m in button == MouseButtons.Left ? new[] { "OnClick", "OnMouseUp" } : new[] { "OnMouseUp" })
                typeof(TextControl).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app.Tx,
                    new object[] { m == "OnClick" ? EventArgs.Empty : new MouseEventArgs(button, 1, at.X, at.Y, 0) });
            // Pumping after the handlers lets the caller read state only after pending messages
            // are handled.
            App.Pump();
        }

        /// <summary>
        /// This is null while no chart is current, as the first test asserts after deleting the
        /// chart.
        /// </summary>
        static MSChartProxy Chart(App app) => app.Field<MSChartProxy>("_chartCur");

        // A property of the chart model that the proxy only sets.
        static string P(ChartElementProxy o, string name) => o.Element.GetType().GetProperty(name).GetValue(o.Element, null).ToString();

        /// <summary>
        /// A job counts as shown when a ToolStripItem named "cmd" plus its id is among the app's
        /// widgets; for example, 7011 gives "cmd7011".
        /// </summary>
        static bool Shown(App app, uint id) => app.Widgets().OfType<ToolStripItem>().Any(w => w.Name == "cmd" + id);

        // Answers the program's input box with the text (OK) and cancels the font dialog that follows.
        static ModalCloser Input(string text) => new ModalCloser(f =>
        {
            // Any form other than the input box gets true, which is how the following font dialog
            // is dealt with.
            if (!(f is FrmInputBox)) return true;
            ModalCloser.Named<TextBox>(f, "_txtValue").Text = text;
            ModalCloser.Named<Button>(f, "_btnOK").PerformClick();
            // This returns false after the OK click, which has already answered the box.
            return false;
        });

        /// <summary>
        /// The result holds the chart types of all series followed by the first area's 3D settings
        /// only, e.g. "Column,Column,Column|True,10,20,-40,False" for three series.
        /// </summary>
        static string State(MSChartProxy chart)
        {
            var s = chart.ChartAreas[0].Area3DStyle;
            return string.Join(",", chart.Series.Select(x => x.ChartType)) + "|" + s.Enable3D + "," + s.Inclination + "," + s.Perspective + "," + s.Rotation + "," + s.IsRightAngleAxes;
        }

        // Opens the chart type dialog as a user does: right click on the chart, Format Chart (job 122).
        static void FormatChart(App app, Func<Form, bool> act)
        {
            // The callback is registered before the right click, so the dialog opened from the
            // menu item is caught by this scope.
            using (new ModalCloser(act))
            {
                Mouse(app, MouseButtons.Right);
                ((ToolStripItem)app.Field<ContextMenuStrip>("_contextMenu_Chart").Items["_contextMenu_Chart_Format"]).PerformClick();
                App.Pump();
            }
        }

        [Fact]
        public void Chart_tools_appear_with_a_selected_chart_and_go_when_it_is_deleted()
        {
            // The chart is left unselected here, so the Chart Tools must start hidden.
            using (var app = AppWithChart(false))
            {
                Assert.False(Shown(app, 7011));
                app.Tx.Select(0, 0);
                Mouse(app, MouseButtons.Left);
                // Moving the caret away and clicking the chart selects it, and the proxy must wrap
                // the document's only chart frame.
                Assert.Same(app.Tx.Charts.Single(), Chart(app).TXChartFrame);
                Assert.True(Shown(app, 7011));
                // Deleting the anchor character removes the chart, so no chart stays current and
                // the tools disappear.
                app.Tx.Select(app.Tx.Text.IndexOf('\u25A3'), 1);
                app.Tx.SelectedText = "";
                App.Pump();
                Assert.Null(Chart(app));
                Assert.False(Shown(app, 7011));
            }
        }

        // An empty caption leaves the titles as they are.
        [Fact]
        public void Chart_title_above_chart_centred_overlay_and_none()
        {
            using (var app = AppWithChart())
            {
                var chart = Chart(app);
                using (Input("Sales"))
                    app.Click(7013u);
                // Job 7013 must give a title that is not docked to the chart area; 7012 replaces
                // it with one docked to ChartArea1. Single() shows that a title job replaces the
                // title instead of adding one.
                Assert.Equal("Sales|", chart.Titles.Single().Text + "|" + P(chart.Titles[0], "DockedToChartArea"));
                using (Input("Sales 2024"))
                    app.Click(7012u);
                Assert.Equal("Sales 2024|ChartArea1", chart.Titles.Single().Text + "|" + P(chart.Titles[0], "DockedToChartArea"));
                app.Click(7011u);
                Assert.Equal(0, chart.Titles.Count);
                using (Input(""))
                    app.Click(7013u);
                Assert.Equal(0, chart.Titles.Count);
            }
        }

        [Fact]
        public void Axis_titles_horizontal_vertical_and_none()
        {
            using (var app = AppWithChart())
            {
                // The axes are taken once, so the asserts prove the jobs change these same objects
                // in place.
                var axes = Chart(app).ChartAreas[0].Axes;
                using (Input("Month"))
                    app.Click(7016u);
                using (Input("Value"))
                    app.Click(7019u);
                // Axes[0] takes the 7016 caption and Axes[1] takes the 7019 caption; 7015 then
                // clears both.
                Assert.Equal(new[] { "Month", "Value" }, axes.Select(a => a.Title));
                app.Click(7015u);
                Assert.Equal(new[] { "", "" }, axes.Select(a => a.Title));
            }
        }

        [Fact]
        public void Legend_none_top_right_bottom_left()
        {
            using (var app = AppWithChart())
            {
                var legend = Chart(app).Legends[0];
                // The 500×400 rectangle at the chart's anchor is the area whose Seen output is
                // compared across dockings.
                var chart = new System.Drawing.Rectangle(app.Tx.GetPositionFromCharIndex(app.Tx.Text.IndexOf('\u25A3')), new System.Drawing.Size(500, 400));
                var seen = new List<string>();
                foreach (var (id, docking) in new[] { (7022u, "Top"), (7023u, "Right"), (7024u, "Bottom"), (7025u, "Left") })
                {
                    // The legend is turned off first each time, so every docking job must also
                    // turn it back on.
                    app.Click(7021u);
                    Assert.Equal("False", P(legend, "Enabled"));
                    app.Click(id);
                    Assert.Equal("True " + docking, P(legend, "Enabled") + " " + P(legend, "Docking"));
                    seen.Add(string.Join(",", app.Seen(chart)));
                }
                // The user sees the chart with its legend moved each time.
                Assert.Equal(4, seen.Distinct().Count());
            }
        }

        [Fact]
        public void Data_labels_outside_end_and_none_switch_every_series()
        {
            using (var app = AppWithChart())
            {
                // The series are copied once, and every one of them must change, not just the
                // first.
                var series = Chart(app).Series.ToArray();
                app.Click(7027u);
                Assert.All(series, s => Assert.Equal("True", P(s, "IsValueShownAsLabel")));
                app.Click(7026u);
                Assert.All(series, s => Assert.Equal("False", P(s, "IsValueShownAsLabel")));
            }
        }

        // Right-to-left axis and the three data table choices are empty handlers: they leave the chart as it is.
        [Fact]
        public void Axes_without_labelling_and_left_to_right_and_the_empty_choices()
        {
            using (var app = AppWithChart())
            {
                var axes = Chart(app).ChartAreas[0].Axes;
                // Job 7032 disables only Axes[0]; the four jobs that follow must keep that, and
                // then 7031 enables both axes.
                app.Click(7032u);
                foreach (uint id in new[] { 7033u, 7028u, 7029u, 7030u })
                    app.Click(id);
                Assert.Equal(new[] { "False", "True" }, axes.Select(a => P(a, "Enabled")));
                app.Click(7031u);
                Assert.Equal(new[] { "True", "True" }, axes.Select(a => P(a, "Enabled")));
            }
        }

        // The vertical gridlines are the X axis' grids (Axes[0]), the horizontal ones the Y axis'. Major and
        // Minor switch their grid on and the other one off; the other axis is not touched.
        [Theory]
        [InlineData(7039u, 0)]
        [InlineData(7035u, 1)]
        public void Gridlines_none_major_minor_and_both(uint none, int axis)
        {
            using (var app = AppWithChart())
            {
                var axes = Chart(app).ChartAreas[0].Axes;
                // Each step is added to the "none" id: 0 none, 1 major, 2 minor, 3 both. With none
                // = 7039, step 2 clicks 7041. Steps are repeated in mixed order, so each job must
                // set both flags instead of toggling them.
                foreach (var (step, grids) in new[] { (0u, "False/False"), (1u, "True/False"), (0u, "False/False"), (2u, "False/True"),
                    (3u, "True/True"), (2u, "False/True"), (3u, "True/True"), (1u, "True/False") })
                {
                    app.Click(none + step);
                    Assert.Equal(grids, axes[axis].MajorGrid.Enabled + "/" + axes[axis].MinorGrid.Enabled);
                    // The other axis keeps its initial major-only grid through every step.
                    Assert.Equal("True/False", axes[1 - axis].MajorGrid.Enabled + "/" + axes[1 - axis].MinorGrid.Enabled);
                }
            }
        }

        // Chart Tools changes (no undo unit of their own) belong to the state that Undo goes back to, and end its
        // redo history; after Undo the Chart Tools still act on the document's chart.
        [Fact]
        public void Chart_type_and_3d_settings_apply_at_once_and_ok_adds_an_undo_step()
        {
            using (var app = AppWithChart())
            {
                var chart = Chart(app);
                app.Click(7024u);
                using (Input("Month"))
                    app.Click(7016u);
                var seen = new List<string>();
                // The baseline is taken after the legend and axis title jobs, and Dirty is
                // cleared, so only the dialog can set Dirty.
                string before = State(chart), text = app.Tx.Text;
                app.Dirty = false;
                FormatChart(app, f =>
                {
                    // The chart types are read right after each radio change, so every choice must
                    // reach all series while the dialog is still open.
                    foreach (string t in new[] { "Area", "Bar", "Line", "Pie", "Column" })
                    {
                        ModalCloser.Named<RadioButton>(f, "radioChartType_" + t).Checked = true;
                        seen.Add(string.Join(",", chart.Series.Select(x => x.ChartType).Distinct()));
                    }
                    ModalCloser.Named<CheckBox>(f, "cb3D").Checked = false;
                    // Turning 3D off records the other 3D values unchanged: 30, 0, 30 and True.
                    seen.Add(State(chart));
                    ModalCloser.Named<CheckBox>(f, "cb3D").Checked = true;
                    ModalCloser.Named<NumericUpDown>(f, "numIncl").Value = 10;
                    ModalCloser.Named<NumericUpDown>(f, "numPersp").Value = 20;
                    ModalCloser.Named<NumericUpDown>(f, "numRot").Value = -40;
                    ModalCloser.Named<CheckBox>(f, "cbRightAngAxes").Checked = false;
                    // A nested ModalCloser catches the layout window that the button opens; its
                    // Seen adds "Chart Layout".
                    using (var layout = new ModalCloser())
                    {
                        ModalCloser.Named<Button>(f, "btnChartLayout").PerformClick();
                        seen.AddRange(layout.Seen);
                    }
                    ModalCloser.Named<Button>(f, "btnOK").PerformClick();
                    return false;
                });
                Assert.Equal(new[] { "Area", "Bar", "Line", "Pie", "Column", "Column,Column,Column|False,30,0,30,True", "Chart Layout" }, seen);
                Assert.Equal("Column,Column,Column|True,10,20,-40,False", State(chart));
                Assert.True(app.Dirty);
                // Job 5010 undoes: the text is unchanged, and the chart returns to the baseline
                // together with the earlier Bottom legend and Month title.
                app.Click(5010u);
                Assert.Equal(text, app.Tx.Text);
                Assert.Equal(before + " Bottom Month", State(chart) + " " + P(chart.Legends[0], "Docking") + " " + chart.ChartAreas[0].Axes[0].Title);
                app.Click(7023u);
                Assert.False(((Control)app.Widget("cmd5011")).Enabled);
                app.Click(5011u); // redo: the legend change is the newest step
                // A fresh proxy on the document's single chart is used, so the check does not
                // depend on the proxy taken before Undo.
                Assert.Equal("Right", P(new MSChartProxy(app.Tx.Charts.Single()).Legends[0], "Docking"));
            }
        }

        [Fact]
        public void Chart_type_dialog_cancel_restores_the_chart_type_and_3d_settings()
        {
            using (var app = AppWithChart())
            {
                var chart = Chart(app);
                string before = State(chart), changed = null;
                app.Dirty = false;
                FormatChart(app, f =>
                {
                    ModalCloser.Named<RadioButton>(f, "radioChartType_Pie").Checked = true;
                    ModalCloser.Named<NumericUpDown>(f, "numRot").Value = 90;
                    ModalCloser.Named<CheckBox>(f, "cb3D").Checked = false;
                    changed = State(chart);
                    ModalCloser.Named<Button>(f, "btnCancel").PerformClick();
                    return false;
                });
                // The changes were live inside the dialog; Cancel must restore the baseline and
                // leave Dirty false.
                Assert.Equal("Pie,Pie,Pie|False,30,0,90,True", changed);
                Assert.Equal(before, State(chart));
                Assert.False(app.Dirty);
            }
        }

        // A chart whose areas differ in 3D: the dialog shows it undecided and opening it changes no area.
        [Fact]
        public void Chart_type_dialog_leaves_areas_that_differ_in_3d_as_they_are()
        {
            using (var app = AppWithChart())
            {
                var chart = Chart(app);
                // The added default area differs in 3D from the first one, as the expected
                // "True,False" shows.
                chart.ChartAreas.Add(new ChartAreaProxy());
                string opened = null;
                FormatChart(app, f =>
                {
                    opened = ModalCloser.Named<CheckBox>(f, "cb3D").CheckState + " " + string.Join(",", chart.ChartAreas.Select(a => a.Area3DStyle.Enable3D));
                    ModalCloser.Named<Button>(f, "btnOK").PerformClick();
                    return false;
                });
                // Pressing OK without touching the undecided box must keep each area's own 3D
                // setting.
                Assert.Equal("Indeterminate True,False", opened);
                Assert.Equal("True,False", string.Join(",", chart.ChartAreas.Select(a => a.Area3DStyle.Enable3D)));
            }
        }
    }
}
