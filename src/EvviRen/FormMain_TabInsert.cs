/*
 * Handles the ribbon's Insert tab and some file-menu commands for the TX Text Control editor
 * hosted in the main form. CreateRibbonItems_TabInsert wraps each ribbon command ID in a ribbon
 * object, and AttachRibbonEvents_TabInsert then hooks those objects to the handlers here. Most
 * handlers act on _textControl and set _fileHandler.DocumentDirty when a dialog confirms a change.
 * The header and footer helpers share one rule: if the current section starts on the caret's page
 * and has a first-page variant, they use that variant; otherwise they use the ordinary header or
 * footer. Errors are mostly shown in a message box titled with ProductName instead of being passed
 * on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Line = TXTextControl.Line;
using DialogResult = System.Windows.Forms.DialogResult;
using HorizontalAlignment = TXTextControl.HorizontalAlignment;
using RibbonLib;
using RibbonLib.Controls;
using RibbonLib.Controls.Events;
using RibbonLib.Interop;
using Size=System.Drawing.Size;


namespace EvviRen
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Subscribes handlers to the character, paragraph, frame-line, list and style change
        /// events of _textControl.InputFormat, and to the control's GotFocus event. Each call adds
        /// another subscription, so if this method ran twice, every handler would then run twice
        /// per change.
        /// </summary>
        private void AttachTextControlEvents()
        {
            _textControl.InputFormat.BoldChanged += InputFormat_BoldChanged;
            _textControl.InputFormat.FontFamilyChanged += InputFormat_FontFamilyChanged;
            _textControl.InputFormat.FontSizeChanged += InputFormat_FontSizeChanged;
            _textControl.InputFormat.ItalicChanged += InputFormat_ItalicChanged;
            _textControl.InputFormat.StrikeoutChanged += InputFormat_StrikeoutChanged;
            _textControl.InputFormat.SubscriptChanged += InputFormat_SubscriptChanged;
            _textControl.InputFormat.SuperscriptChanged += InputFormat_SuperscriptChanged;
            _textControl.InputFormat.TextBackColorChanged += InputFormat_TextBackColorChanged;
            _textControl.InputFormat.TextColorChanged += InputFormat_TextColorChanged;
            _textControl.InputFormat.UnderlineChanged += InputFormat_UnderlineChanged;

            // The paragraph-level events below use the explicit EventHandler form. The character
            // events above use method-group conversion, and both forms subscribe in the same way.
            this._textControl.InputFormat.AllFrameLinesChanged += new System.EventHandler(this.InputFormat_AllFrameLinesChanged);
            this._textControl.InputFormat.BottomFrameLineChanged += new System.EventHandler(this.InputFormat_BottomFrameLineChanged);
            this._textControl.InputFormat.BoxFrameChanged += new System.EventHandler(this.InputFormat_BoxFrameChanged);
            this._textControl.InputFormat.BulletCharacterChanged += new System.EventHandler(this.InputFormat_BulletCharacterChanged);
            this._textControl.InputFormat.BulletedListChanged += new System.EventHandler(this.InputFormat_BulletedListChanged);
            this._textControl.InputFormat.CenteredChanged += new System.EventHandler(this.InputFormat_CenteredChanged);
            this._textControl.InputFormat.InnerHorizontalFrameLinesChanged += new System.EventHandler(this.InputFormat_InnerHorizontalFrameLinesChanged);
            this._textControl.InputFormat.InnerVerticalFrameLinesChanged += new System.EventHandler(this.InputFormat_InnerVerticalFrameLinesChanged);
            this._textControl.InputFormat.JustifiedChanged += new System.EventHandler(this.InputFormat_JustifiedChanged);
            this._textControl.InputFormat.LeftAlignedChanged += new System.EventHandler(this.InputFormat_LeftAlignedChanged);
            this._textControl.InputFormat.LeftFrameLineChanged += new System.EventHandler(this.InputFormat_LeftFrameLineChanged);
            this._textControl.InputFormat.LineSpacingChanged += new System.EventHandler(this.InputFormat_LineSpacingChanged);
            this._textControl.InputFormat.NumberedListChanged += new System.EventHandler(this.InputFormat_NumberedListChanged);
            this._textControl.InputFormat.NumberedListFormatChanged += new System.EventHandler(this.InputFormat_NumberedListFormatChanged);
            this._textControl.InputFormat.RightAlignedChanged += new System.EventHandler(this.InputFormat_RightAlignedChanged);
            this._textControl.InputFormat.RightFrameLineChanged += new System.EventHandler(this.InputFormat_RightFrameLineChanged);
            this._textControl.InputFormat.StructuredListChanged += new System.EventHandler(this.InputFormat_StructuredListChanged);
            this._textControl.InputFormat.StructuredListFormatChanged += new System.EventHandler(this.InputFormat_StructuredListFormatChanged);
            this._textControl.InputFormat.TopFrameLineChanged += new System.EventHandler(this.InputFormat_TopFrameLineChanged);
            this._textControl.InputFormat.StyleNameChanged += new System.EventHandler(this.InputFormat_StyleNameChanged);

            _textControl.GotFocus += TextControl_GotFocus;
        }

        /// <summary>
        /// Refreshes the chart, object and table contextual tab groups one after another, using the
        /// control's current state.
        /// </summary>
        private void UpdateContextualTabs()
        {
            UpdateContextualChartTabGroup();
            UpdateContextualObjectTabGroup();
            UpdateContextualTableTabGroup();
        }

        public void About()
        {
            // The about box is shown modally, so this call returns only after the user closes it.
            AboutBox aboutbox = new AboutBox();
            aboutbox.ShowDialog();
        }

        /// <summary>
        /// Asks whether to save the current document and returns whether the caller may go on.
        /// Cancel returns false. No returns true without saving. Yes saves and returns true, unless
        /// the document still has an empty file name after the save, which returns false.
        /// </summary>
        private bool FileSaveQuestion()
        {
            DialogResult result = MessageBox.Show("Save changes to " + _fileHandler.DocumentTitle + "?", 
                "Question", MessageBoxButtons.YesNoCancel);

            switch (result)
            {
                case DialogResult.Cancel:
                    return false;

                case DialogResult.Yes:
                    _fileHandler.FileSave();

                    // An empty file name after FileSave means no file was written, so the caller
                    // must not discard the document.
                    if (_fileHandler.DocumentFileName == "")
                        return false;

                    break;
            }

            return true;
        }

        private void OpenHyperLink(string strTarget)
        {
            if (strTarget == "") return;

            // StartsWith("http") also matches https, so secure links keep their scheme and get no
            // extra prefix.
            if ((!strTarget.StartsWith("http")) &&
                (!strTarget.StartsWith("ftp")) &&
                (!strTarget.StartsWith("mailto")))
            {
                strTarget = "http://" + strTarget;
            }

            try
            {
                // Process.Start hands the target to the system's default handler for its scheme. A
                // target with no registered handler throws, and the catch below reports that.
                System.Diagnostics.Process.Start(strTarget);
            }
            catch (Exception exc)
            {
                string strMessage = exc.Message;
                // A period is added only when the exception message lacks one, so the combined
                // message reads as whole sentences.
                if (!strMessage.EndsWith("."))
                    strMessage += ".";

                MessageBox.Show("Could not open hyperlink. " + strMessage, "Hyperlink",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
        }

        void BtnTableInsert_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            InsertTable();
        }

        /// <summary>
        /// Opens the insert-table dialog bound to _textControl. The document is marked dirty only
        /// when the dialog returns OK.
        /// </summary>
        void InsertTable()
        {
            FrmInsertTable frmInsertTable = new FrmInsertTable();
            frmInsertTable.TextControl = _textControl;
            if (frmInsertTable.ShowDialog() == DialogResult.OK)
                _fileHandler.DocumentDirty = true;
        }

        void BtnInsertChart_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            // The ribbon button always inserts a 3D column chart. Other chart types and 2D charts
            // are reachable only through InsertMSChart's parameters.
            InsertMSChart(SeriesProxy.SeriesChartType.Column, true);
        }

        /// <summary>
        /// Shared handler for every button in the symbol gallery. The button's CommandID is cast to
        /// SymbolGalleryButtonCommand and mapped to an index into SymbolButtonText, and that text
        /// replaces the current selection.
        /// </summary>
        void BtnsGallerySymbol_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            string strSymbol = string.Empty;

            RibbonButton ribbonButton = sender as RibbonButton;
            // A sender that is not a RibbonButton has no CommandID to map, so nothing is inserted.
            if (ribbonButton == null)
                return;

            SymbolGalleryButtonCommand buttonCommandID = 
                (SymbolGalleryButtonCommand)ribbonButton.CommandID;
            // A command ID that none of the cases matches leaves strSymbol empty, and the
            // selection is still set to that empty string below.
            switch (buttonCommandID)
            {
                case SymbolGalleryButtonCommand.cmdBtnSymbol_TM:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.TM];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_szLig:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.SzLig];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_euro:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.Euro];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_pound:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.Pound];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_yen:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.Yen];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_copyright:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.Copyright];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_registered:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.Registered];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_plusMinus:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.PlusMinus];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_inequal:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.Inequal];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_lte:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.Lte];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_gte:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.Gte];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_division:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.Division];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_multiplication:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.Multiplication];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_infinity:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.Infinity];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_micro:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.Micro];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_alpha:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.Alpha];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_pi:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.Pi];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_omega:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.Omega];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_sigma:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.Sigma];
                    break;

                case SymbolGalleryButtonCommand.cmdBtnSymbol_smiling:
                    strSymbol = SymbolButtonText[(int)SymbolButtonTextIndex.Smiling];
                    break;
            }
            // Focus is moved back to the editor before the text part is read. The symbol then goes
            // into the selection of the part that TextParts.GetItem returns, not only into the
            // main text.
            _textControl.Focus();
            TXTextControl.IFormattedText textPart = _textControl.TextParts.GetItem();
            // If no text part is returned, the symbol is dropped without any message.
            if (textPart != null)
                textPart.Selection.Text = strSymbol;
        }

        void BtnInsertFile_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            try
            {
                // Any failure while inserting a file is shown to the user and is not passed on to
                // the ribbon.
                _fileHandler.Insert();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, ProductName);
            }
        }

        void TglBtnShowTextFrameMarkerLines_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            RibbonToggleButton ribbonToggleButton = sender as RibbonToggleButton;
            if (ribbonToggleButton == null)
                return;

            // The toggle's new checked state is copied straight into the control's
            // frame-marker-line setting.
            _textControl.TextFrameMarkerLines = ribbonToggleButton.BooleanValue;
        }

        void BtnInsertTextFrame_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            InsertTextFrame();
        }

        void BtnRemoveFooter_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            // After removal, the button's enabled state is recomputed. FooterExists checks both
            // the ordinary and the first-page footer, so the button stays enabled while either one
            // remains.
            RemoveHF(TXTextControl.HeaderFooterType.Footer);
            _btnRemoveFooter.Enabled = FooterExists();
            
        }

        void BtnEditFooter_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            EditHF(TXTextControl.HeaderFooterType.Footer);
        }

        void BtnRemoveHeader_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            RemoveHF(TXTextControl.HeaderFooterType.Header);
            // Same recheck as for the footer: the button stays enabled while a Header or
            // HeaderFirst remains in the current section.
            _btnRemoveHeader.Enabled = HeaderExists();
        }

        void BtnEditHeader_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            EditHF(TXTextControl.HeaderFooterType.Header);
        }

        void TglBtnShowBookmarkMarkers_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            RibbonToggleButton ribbonToggleButton = sender as RibbonToggleButton;
            if (ribbonToggleButton == null)
                return;

            // Shows or hides document target markers to match the toggle's checked state.
            _textControl.DocumentTargetMarkers = ribbonToggleButton.BooleanValue;
        }

        void BtnEditBookmark_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            try
            {
                // Only the document target returned by DocumentTargets.GetItem() can be renamed.
                // When it returns null, the handler exits without a message.
                TXTextControl.DocumentTarget docTarget = _textControl.DocumentTargets.GetItem();
                if (docTarget == null)
                    return;

                string strBookmarkName = docTarget.TargetName;
                // The input box starts with the current name. Only a confirmed input box renames
                // the target and marks the document dirty, and the confirmed name is not checked
                // for emptiness or duplicates here.
                if (FrmInputBox.ShowInputBox("Target name:", ref strBookmarkName))
                {
                    docTarget.TargetName = strBookmarkName;
                    _fileHandler.DocumentDirty = true;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, ProductName);
            }
        }

        void BtnInsertBookmark_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            try
            {
                string strBookmarkName = "";
                // The name starts empty. If DocumentTargets.Add returns false, a warning is shown
                // and the document is left clean.
                if (FrmInputBox.ShowInputBox("Target Name:", ref strBookmarkName))
                {
                    TXTextControl.DocumentTarget docTarget = new TXTextControl.DocumentTarget(strBookmarkName);

                    if (_textControl.DocumentTargets.Add(docTarget))
                    {
                        _fileHandler.DocumentDirty = true;
                    }
                    else
                        MessageBox.Show("Bookmark could not be added.", this.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, ProductName);
            }
        }

        void BtnEditHyperlink_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            try
            {
                // Opens the hyperlink dialog on _textControl and marks the document dirty when it
                // returns OK.
                FrmHyperlink frmHyperlink = new FrmHyperlink();
                frmHyperlink.TextControl = _textControl;
                if (frmHyperlink.ShowDialog() == DialogResult.OK)
                    _fileHandler.DocumentDirty = true;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, ProductName);
            }
        }

        void BtnInsertHyperlink_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            try
            {
                // Opens the same dialog as the edit command. This handler ignores the dialog
                // result and does not change DocumentDirty.
                FrmHyperlink frmHyperlink = new FrmHyperlink();
                frmHyperlink.TextControl = _textControl;
                frmHyperlink.ShowDialog();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, ProductName);
            }
        }

        void BtnInsertImage_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            InsertImage();
        }

        void BtnPageBreak_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            InsertBreak(BreakType.Page);
        }

        /// <summary>
        /// Inserts the break chosen by breakType at the selection, then scrolls so the caret sits
        /// one top page margin below the view's top edge.
        /// </summary>
        void InsertBreak(BreakType breakType)
        {
            // iPoint is twips per screen pixel: 1440 twips per inch divided by the horizontal DPI.
            // At 96 DPI, 1440 / 96 gives 15. The integer cast truncates, so at 120 DPI the value
            // is 12.
            int iPoint;
            using (Graphics graphics = this._textControl.CreateGraphics())
                iPoint = (int)(1440 / graphics.DpiX);
            //get selection and insert user break

            switch (breakType)
            {
                case BreakType.NextLine:
                    // The control character for a line break within the paragraph (the NextLine
                    // case).
                    _textControl.Selection.Text = "\x000B";
                    break;

                case BreakType.Column:
                    // The control character for a column break.
                    _textControl.Selection.Text = "\x000E";
                    break;

                case BreakType.Page:
                    // The form-feed character for a page break. The scroll set here is replaced by
                    // the common scroll after the switch.
                    _textControl.Selection.Text = "\x000C";
                    _textControl.ScrollLocation = new System.Drawing.Point(
                        _textControl.InputPosition.Location.X,
                        _textControl.InputPosition.Location.Y - 1440);
                    break;

                case BreakType.SectionContinuous:
                case BreakType.SectionNextPage:

                    // Adding a section can throw, for example where the control does not accept a
                    // section break. The error is reported, and the method returns before the
                    // final scroll.
                    try
                    {
                        // The inner switch picks the section break kind: continuous sections start
                        // on a new line, and next-page sections start on a new page.
                        switch (breakType)
                        {
                            case BreakType.SectionContinuous:
                                _textControl.Sections.Add(TXTextControl.SectionBreakKind.BeginAtNewLine);
                                break;

                            case BreakType.SectionNextPage:
                                _textControl.Sections.Add(TXTextControl.SectionBreakKind.BeginAtNewPage);
                                break;
                        }
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(exc.Message, ProductName);
                        return;
                    }

                    break;
            }


            // The horizontal scroll is kept. The vertical scroll puts the caret's Y position minus
            // the top page margin, multiplied by iPoint, at the top of the view. With a caret Y of
            // 20000, a margin of 100 and iPoint 15, ScrollLocation.Y becomes 20000 - 1500 = 18500.
            _textControl.ScrollLocation = new System.Drawing.Point(_textControl.ScrollLocation.X,
                ((int)(_textControl.InputPosition.Location.Y - (_textControl.Selection.SectionFormat.PageMargins.Top * iPoint))));

        }

        /// <summary>
        /// Inserts form feeds so that an empty page appears at the caret. At the very end of the
        /// text, one feed is enough. Anywhere else, two feeds leave an empty page between the text
        /// before and after the caret.
        /// </summary>
        void BtnBlankPage_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            if (_textControl.InputPosition.TextPosition == _textControl.TextChars.Count)
                _textControl.Selection.Text = "\x000C";
            else
                _textControl.Selection.Text = "\x000C\x000C";

            // Scrolls so the caret ends up 1440 units below the top of the view, keeping its X
            // position as the horizontal scroll.
            _textControl.ScrollLocation = new System.Drawing.Point(_textControl.InputPosition.Location.X,
                _textControl.InputPosition.Location.Y - 1440);
        }

        /// <summary>
        /// Wraps each Insert-tab command ID from the ribbon markup in a ribbon control object and
        /// stores it in a form field. This must run before AttachRibbonEvents_TabInsert, which
        /// subscribes to these fields and would otherwise meet null references.
        /// </summary>
        void CreateRibbonItems_TabInsert()
        {
            _btnInsertTable = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdBtnInsertTable);
            _drpDnGlrySymbol = new RibbonDropDownGallery(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdDrpDnGlrySymbol);

            _btnBlankPage = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdBtnBlankPage);
            _btnPageBreak = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdBtnPageBreak);
            _btnInsertImage = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdBtnInsertImage);
            _btnInsertHyperlink = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdBtnInsertHyperlink);
            _btnEditHyperlink = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdBtnEditHyperlink);
            _btnInsertBookmark = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdBtnInsertBookmark);
            _btnEditBookmark = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdBtnEditBookmark);
            _tglBtnShowBookmarkMarkers = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdTglBtnShowBookmarkMarkers);
            _btnEditHeader = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdBtnEditHeader);
            _btnRemoveHeader = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdBtnRemoveHeader);
            _btnEditFooter = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdBtnEditFooter);
            _btnRemoveFooter = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdBtnRemoveFooter);
            _btnInsertTextFrame = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdBtnInsertTextFrame);
            _tglBtnShowTextFrameMarkerLines = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdTglBtnShowTextFrameMarkerLines);
            _btnInsertFile = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdBtnInsertFile);
            _btnInsertChart = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabInsert.cmdBtnInsertChart);
        }

        void AttachRibbonEvents_TabInsert()
        {
            _btnInsertTable.ExecuteEvent += BtnTableInsert_ExecuteEvent;
            // The symbol gallery gets an ItemsSourceReady handler here rather than an ExecuteEvent
            // handler.
            _drpDnGlrySymbol.ItemsSourceReady += DrpDnGlrySymbol_ItemsSourceReady;

            _btnBlankPage.ExecuteEvent += BtnBlankPage_ExecuteEvent;
            _btnPageBreak.ExecuteEvent += BtnPageBreak_ExecuteEvent;
            _btnInsertImage.ExecuteEvent += BtnInsertImage_ExecuteEvent;
            _btnInsertHyperlink.ExecuteEvent += BtnInsertHyperlink_ExecuteEvent;
            _btnEditHyperlink.ExecuteEvent += BtnEditHyperlink_ExecuteEvent;
            _btnInsertBookmark.ExecuteEvent += BtnInsertBookmark_ExecuteEvent;
            _btnEditBookmark.ExecuteEvent += BtnEditBookmark_ExecuteEvent;
            _tglBtnShowBookmarkMarkers.ExecuteEvent += TglBtnShowBookmarkMarkers_ExecuteEvent;
            _btnEditHeader.ExecuteEvent += BtnEditHeader_ExecuteEvent;
            _btnRemoveHeader.ExecuteEvent += BtnRemoveHeader_ExecuteEvent;
            _btnEditFooter.ExecuteEvent += BtnEditFooter_ExecuteEvent;
            _btnRemoveFooter.ExecuteEvent += BtnRemoveFooter_ExecuteEvent;
            _btnInsertTextFrame.ExecuteEvent += BtnInsertTextFrame_ExecuteEvent;
            _tglBtnShowTextFrameMarkerLines.ExecuteEvent += TglBtnShowTextFrameMarkerLines_ExecuteEvent;

            _btnInsertFile.ExecuteEvent += BtnInsertFile_ExecuteEvent;
            _btnInsertChart.ExecuteEvent += BtnInsertChart_ExecuteEvent;
        }

        /// <summary>
        /// Inserts a chart built through MSChartProxy as a frame in the document, then opens it for
        /// editing. When the chart assembly is not available, it shows the link dialog and inserts
        /// nothing.
        /// </summary>
        private void InsertMSChart(SeriesProxy.SeriesChartType chartType, bool is3D)
        {
            if (MSChartProxy.MSChartAssembly == null)
            {
                new FrmMSChartLink().ShowDialog();
                return;
            }

            try
            {
                // The new chart is 500 by 400 and is filled with sample data for chartType before
                // being wrapped in a ChartFrame.
                MSChartProxy MSChart = new MSChartProxy(new Size(500, 400), is3D);

                ChartingHelper.FillChartWithDummyData(MSChart, chartType);

                TXTextControl.DataVisualization.ChartFrame chartFrame =
                    new TXTextControl.DataVisualization.ChartFrame(MSChart.Chart);

                // The frame is added left-aligned and moves whole text lines out of its way.
                _textControl.Charts.Add(chartFrame, HorizontalAlignment.Left, -1,
                    TXTextControl.FrameInsertionMode.DisplaceCompleteLines);

                // Lets pending window messages run after the frame is added, before the proxy is
                // linked to the frame and editing starts.
                Application.DoEvents();

                // The proxy needs the frame reference before Edit is called.
                MSChart.TXChartFrame = chartFrame;

                MSChart.Edit();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, ProductName);
            }
        }

        /// <summary>
        /// Inserts an empty TXTextControl.Image next to the caret, placed relative to the first
        /// character of the caret's paragraph and displacing text. If the document is empty or the
        /// checks fail, the image is added left-aligned instead.
        /// </summary>
        private void InsertImage()
        {
            TXTextControl.Image image = new TXTextControl.Image();

            int iSelStart = _textControl.Selection.Start;

            if ((_textControl.TextChars.Count > 0) &&
                (_textControl.TextChars[iSelStart] != null) &&
                (_textControl.Paragraphs.GetItem(iSelStart) != null) &&
                (iSelStart < _textControl.TextChars.Count))
            {
                // rcFirstCharInPara starts as the bounds of the character at the selection start,
                // and rcFirstCharInDoc holds the bounds of the paragraph's first character.
                Rectangle rcFirstCharInPara = _textControl.TextChars[iSelStart].Bounds;

                Rectangle rcFirstCharInDoc = 
                    _textControl.TextChars[_textControl.Paragraphs.GetItem(iSelStart).Start].Bounds;

                // When the paragraph's Start is one past the selection start, both rectangles
                // become the paragraph's first character, so the point below works out to that
                // character's width on the X axis and 0 on the Y axis.
                if ((_textControl.Paragraphs.GetItem(iSelStart).Start) == iSelStart + 1)
                    rcFirstCharInPara = rcFirstCharInDoc;

                // The point is measured from the paragraph's first character and lands just right
                // of the caret character. Example: caret character Left 3000, Width 200, Top 5000;
                // first character Left 1440, Top 4000. The X value is 3000 - 1440 + 200 = 1760,
                // and the Y value is 5000 - 4000 = 1000.
                System.Drawing.Point pCaret = new System.Drawing.Point(
                    rcFirstCharInPara.Left - rcFirstCharInDoc.Left + rcFirstCharInPara.Width,
                    rcFirstCharInPara.Top - rcFirstCharInDoc.Top);

                _textControl.Images.Add(image, pCaret, -1, TXTextControl.ImageInsertionMode.DisplaceText);
            }
            else
                _textControl.Images.Add(image, HorizontalAlignment.Left, -1, TXTextControl.ImageInsertionMode.DisplaceText);
        }

        /// <summary>
        /// Inserts a square text frame of 2268 by 2268 at a point relative to the caret's
        /// paragraph, using the same position calculation as InsertImage. Here the whole step is
        /// wrapped in a try, so errors are shown in a message box.
        /// </summary>
        private void InsertTextFrame()
        {
            Size sz = new Size(2268, 2268);

            TXTextControl.TextFrame textFrame = new TXTextControl.TextFrame(sz);

            int iSelStart = _textControl.Selection.Start;

            try
            {
                if ((_textControl.TextChars.Count > 0) &&
                    (_textControl.TextChars[iSelStart] != null) &&
                    (_textControl.Paragraphs.GetItem(iSelStart) != null) &&
                    (iSelStart < _textControl.TextChars.Count))
                {
                    Rectangle rcFirstCharInPara = _textControl.TextChars[iSelStart].Bounds;

                    Rectangle rcFirstCharInDoc = 
                        _textControl.TextChars[_textControl.Paragraphs.GetItem(iSelStart).Start].Bounds;

                    if ((_textControl.Paragraphs.GetItem(iSelStart).Start) == iSelStart + 1)
                        rcFirstCharInPara = rcFirstCharInDoc;

                    System.Drawing.Point pCaret = new System.Drawing.Point(
                        rcFirstCharInPara.Left - rcFirstCharInDoc.Left + rcFirstCharInPara.Width,
                        rcFirstCharInPara.Top - rcFirstCharInDoc.Top);

                    // The -1 argument and the DisplaceText mode match the image insertion. Text
                    // flows around the new frame instead of being overlapped by it.
                    _textControl.TextFrames.Add(textFrame, pCaret, -1, TXTextControl.TextFrameInsertionMode.DisplaceText);
                }
                else
                    _textControl.TextFrames.Add(textFrame, TXTextControl.HorizontalAlignment.Left, 
                        -1, TXTextControl.TextFrameInsertionMode.DisplaceText);

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, ProductName);
            }
        }


        /// <summary>
        /// Activates the header or footer of type hfType in the current section, adding it first if
        /// it is missing. Every exception is swallowed, so failure leaves the caret where it was,
        /// without any message.
        /// </summary>
        private void GoToHF(TXTextControl.HeaderFooterType hfType)
        {
            try
            {
                if (_textControl.Sections.GetItem().HeadersAndFooters.GetItem(hfType) == null)
                    _textControl.Sections.GetItem().HeadersAndFooters.Add(hfType);

                _textControl.Sections.GetItem().HeadersAndFooters.GetItem(hfType).Activate();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Activates a header or footer for editing. Header maps to HeaderFirst and Footer to
        /// FooterFirst. The first-page variant is used only when the current section's Start equals
        /// the caret's page and that variant exists; otherwise GoToHF opens or creates the ordinary
        /// one.
        /// </summary>
        private void EditHF(TXTextControl.HeaderFooterType hfType)
        {
            TXTextControl.HeaderFooterType hfToFocus;
            switch (hfType)
            {
                case TXTextControl.HeaderFooterType.Header:
                    hfToFocus = TXTextControl.HeaderFooterType.HeaderFirst;
                    break;

                case TXTextControl.HeaderFooterType.Footer:
                    hfToFocus = TXTextControl.HeaderFooterType.FooterFirst;
                    break;

                default:
                    // Other header or footer types are rejected before the try block, so this
                    // exception reaches the caller rather than a message box.
                    throw new Exception("Use only TXTextControl.HeaderFooterType.Header or TXTextControl.HeaderFooterType.Footer.");
            }

            try
            {
                if ((_textControl.Sections.GetItem().Start == _textControl.InputPosition.Page) &&
                    (_textControl.Sections.GetItem().HeadersAndFooters.GetItem(hfToFocus) != null))
                {
                    _textControl.Sections.GetItem().HeadersAndFooters.GetItem(hfToFocus).Activate();
                    return;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, ProductName);
                return;
            }

            GoToHF(hfType);   // if header/footer on current section doesn't exist -> go to first/default
        }

        /// <summary>
        /// Removes the first-page variant when the current section's Start equals the caret's page
        /// and that variant exists; otherwise it removes the ordinary header or footer. Failures
        /// while removing are swallowed. An unsupported type throws to the caller, as in EditHF.
        /// </summary>
        private void RemoveHF(TXTextControl.HeaderFooterType hfType)
        {
            TXTextControl.HeaderFooterType hfToFocus;
            switch (hfType)
            {
                case TXTextControl.HeaderFooterType.Header:
                    hfToFocus = TXTextControl.HeaderFooterType.HeaderFirst;
                    break;

                case TXTextControl.HeaderFooterType.Footer:
                    hfToFocus = TXTextControl.HeaderFooterType.FooterFirst;
                    break;

                default:
                    throw new Exception(
                        "Use only TXTextControl.HeaderFooterType.Header or TXTextControl.HeaderFooterType.Footer.");
            }

            try
            {
                if ((_textControl.Sections.GetItem().Start == _textControl.InputPosition.Page) &&
                    (_textControl.Sections.GetItem().HeadersAndFooters.GetItem(hfToFocus) != null))
                    _textControl.Sections.GetItem().HeadersAndFooters.Remove(hfToFocus);
                else    // if header/footer on current section doesn't exist 
                    _textControl.Sections.GetItem().HeadersAndFooters.Remove(hfType);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true when the current section has a Header or a HeaderFirst. Returns false when
        /// the control is null or any lookup throws.
        /// </summary>
        private bool HeaderExists()
        {
            bool bExists = false;
            if (_textControl == null)
                return bExists;

            try
            {
                bExists = ((_textControl.Sections.GetItem().HeadersAndFooters.GetItem(TXTextControl.HeaderFooterType.Header)) != null) ||
                            ((_textControl.Sections.GetItem().HeadersAndFooters.GetItem(TXTextControl.HeaderFooterType.HeaderFirst)) != null);
            }
            catch
            { }

            return bExists;
        }

        /// <summary>
        /// Returns true when the current section has a Footer or a FooterFirst. Returns false when
        /// the control is null or any lookup throws.
        /// </summary>
        private bool FooterExists()
        {
            bool bExists = false;
            if (_textControl == null)
                return bExists;

            try
            {
                bExists = ((_textControl.Sections.GetItem().HeadersAndFooters.GetItem(TXTextControl.HeaderFooterType.Footer)) != null) ||
                        ((_textControl.Sections.GetItem().HeadersAndFooters.GetItem(TXTextControl.HeaderFooterType.FooterFirst)) != null);
            }
            catch
            { }

            return bExists;
        }

        /// <summary>
        /// Handles the ribbon's recent-items list. A RecentItems change copies each entry's pinned
        /// state into _recentItemsList, and a SelectedItem change opens the chosen file.
        /// </summary>
        void RecentItems_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            if (e.Key.PropertyKey == RibbonProperties.RecentItems)
            {
                // The ribbon returns one property set per entry, and index i is used for both
                // arrays. So _recentItemsList must hold at least as many items, in the same order,
                // as the ribbon shows.
                object[] obj = (object[])e.CurrentValue.PropVariant.Value;

                // update pinned list in recent items list
                for (int i = 0; i < obj.Length; i++)
                {
                    // An entry that is not an IUISimplePropertySet is skipped, and the matching
                    // list item keeps its old Pinned value.
                    IUISimplePropertySet simplePropertySet = obj[i] as IUISimplePropertySet;
                    if (simplePropertySet == null)
                        continue;

                    PropVariant propVariant;
                    simplePropertySet.GetValue(ref RibbonProperties.Pinned, out propVariant);
                    bool bPinned = (bool)propVariant.Value;

                    _recentItemsList[i].Pinned = bPinned;
                }
            }

            else if (e.Key.PropertyKey == RibbonProperties.SelectedItem)
            {
                // SelectedItem gives the zero-based index of the clicked recent file. Unsaved
                // changes are offered for saving first, as on every other way to open a file.
                if (_fileHandler.DocumentDirty && !FileSaveQuestion())
                    return;
                // The ribbon delivers the index as an unsigned value, which is converted to int
                // for OpenRecentFile.
                uint newValue = (uint)e.CurrentValue.PropVariant.Value;
                _fileHandler.OpenRecentFile((int)newValue);
            }
        }

        void BtnExit_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            // Closing is queued on the form's message loop with BeginInvoke, so the ribbon's
            // execute callback returns before the form starts closing.
            BeginInvoke((MethodInvoker)Close);
        }

        void SplitBtnGallerySaveAs_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            // The split button's main part calls the control's own Save, bypassing _fileHandler
            // and the format buttons below.
            _textControl.Save();
        }

        /// <summary>
        /// Maps the clicked Save As gallery button to a TX stream type and saves through
        /// _fileHandler. Any command ID not matched below keeps the Rich Text Format default.
        /// </summary>
        void BtnsGallerySaveAs_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            TXTextControl.StreamType streamType = TXTextControl.StreamType.RichTextFormat;

            RibbonButton ribbonButton = sender as RibbonButton;
            if (ribbonButton == null)
                return;

            SaveAsButtonCommand buttonCommandID = (SaveAsButtonCommand)ribbonButton.CommandID;
            switch (buttonCommandID)
            {
                case SaveAsButtonCommand.cmdBtnSaveAsDoc:
                    streamType = TXTextControl.StreamType.MSWord;
                    break;

                case SaveAsButtonCommand.cmdBtnSaveAsDocx:
                    streamType = TXTextControl.StreamType.WordprocessingML;
                    break;

                case SaveAsButtonCommand.cmdBtnSaveAsRTF:
                    streamType = TXTextControl.StreamType.RichTextFormat;
                    break;

                case SaveAsButtonCommand.cmdBtnSaveAsPDF:
                    streamType = TXTextControl.StreamType.AdobePDF;
                    break;

                case SaveAsButtonCommand.cmdBtnSaveAsHTML:
                    streamType = TXTextControl.StreamType.HTMLFormat;
                    break;
            }

            try
            {
                // Save errors are shown with an error icon and do not reach the ribbon.
                _fileHandler.FileSaveAs(streamType);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error saving document",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
