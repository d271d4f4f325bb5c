using System;
using System.Collections.Generic;
using System.Linq;

namespace EvviRen
{
    using RibbonLib;
    using RibbonLib.Interop;
    using RibbonLib.Controls;
    using RibbonLib.Controls.Events;
    using System.Windows.Forms;
    using TXTextControl;
    using Microsoft.Data.ConnectionUI;

    public partial class FormMain : Form
    {
        #region Control Related Event Handlers

        #region Mailings

        /// <summary>
        /// Applies the alignment of the specified table cell alignment button to the selected table cell.
        /// </summary>
        /// <param name="btn">The button that was pressed.</param>
        private void TblCellAlignBtnPressed(TblCellAlignButton btn)
        {
            // The pressed button is kept on and every other alignment button is switched off, so
            // only one of the twelve stays lit.
            UntoggleToggleButtons(_tglBtnTblCellAlign, _tglBtnTblCellAlign[(int)btn]);
            TXTextControl.Table selTbl = _textControl.Tables.GetItem();
            TXTextControl.ParagraphFormat pphFmt;
            TXTextControl.TableCell selCell;
            // Outside a table, or without a current cell, nothing is changed, but the button
            // states above have already been updated.
            if (selTbl == null)
                return;
            selCell = selTbl.Cells.GetItem();
            if (selCell == null)
                return;
            if (selCell.Length > 0)
                _textControl.Select(selCell.Start - 1, selCell.Length);
            // This format object belongs to the current selection, so it must be read after the
            // cell text is selected. Otherwise the horizontal alignment would reach only the
            // caret's paragraph.
            pphFmt = _textControl.Selection.ParagraphFormat;

			// Each button sets both axes: the row of the grid gives the vertical alignment and the
			// column gives the horizontal one. For example, MidRight yields Center plus Right.
			switch (btn)
			{
				case TblCellAlignButton.TopLeft:
					selCell.CellFormat.VerticalAlignment = VerticalAlignment.Top;
					pphFmt.Alignment = TXTextControl.HorizontalAlignment.Left;
					break;
				case TblCellAlignButton.TopCenter:
					selCell.CellFormat.VerticalAlignment = VerticalAlignment.Top;
					pphFmt.Alignment = TXTextControl.HorizontalAlignment.Center;
					break;
				case TblCellAlignButton.TopRight:
					selCell.CellFormat.VerticalAlignment = VerticalAlignment.Top;
					pphFmt.Alignment = TXTextControl.HorizontalAlignment.Right;
					break;
				case TblCellAlignButton.TopJust:
					selCell.CellFormat.VerticalAlignment = VerticalAlignment.Top;
					pphFmt.Alignment = TXTextControl.HorizontalAlignment.Justify;
					break;
				case TblCellAlignButton.MidLeft:
					selCell.CellFormat.VerticalAlignment = VerticalAlignment.Center;
					pphFmt.Alignment = TXTextControl.HorizontalAlignment.Left;
					break;
				case TblCellAlignButton.MidCenter:
					selCell.CellFormat.VerticalAlignment = VerticalAlignment.Center;
					pphFmt.Alignment = TXTextControl.HorizontalAlignment.Center;
					break;
				case TblCellAlignButton.MidRight:
					selCell.CellFormat.VerticalAlignment = VerticalAlignment.Center;
					pphFmt.Alignment = TXTextControl.HorizontalAlignment.Right;
					break;
				case TblCellAlignButton.MidJust:
					selCell.CellFormat.VerticalAlignment = VerticalAlignment.Center;
					pphFmt.Alignment = TXTextControl.HorizontalAlignment.Justify;
					break;
				case TblCellAlignButton.BotLeft:
					selCell.CellFormat.VerticalAlignment = VerticalAlignment.Bottom;
					pphFmt.Alignment = TXTextControl.HorizontalAlignment.Left;
					break;
				case TblCellAlignButton.BotCenter:
					selCell.CellFormat.VerticalAlignment = VerticalAlignment.Bottom;
					pphFmt.Alignment = TXTextControl.HorizontalAlignment.Center;
					break;
				case TblCellAlignButton.BotRight:
					selCell.CellFormat.VerticalAlignment = VerticalAlignment.Bottom;
					pphFmt.Alignment = TXTextControl.HorizontalAlignment.Right;
					break;
				case TblCellAlignButton.BotJust:
					selCell.CellFormat.VerticalAlignment = VerticalAlignment.Bottom;
					pphFmt.Alignment = TXTextControl.HorizontalAlignment.Justify;
					break;
			}
			// The caret is collapsed back to the cell's first position so the temporary whole-cell
			// selection is not left for the user. This runs only when the earlier branch selected
			// something.
			if (selCell.Length > 0)
                _textControl.Select(selCell.Start - 1, 0);
        }

        /// <summary>
        /// Selects the specified table cell alignment button.
        /// </summary>
        /// <param name="btn">The button to be selected.</param>
        private void SelectTblCellAlignButton(TblCellAlignButton btn)
        {
            // All buttons are cleared first, then the one matching the cell's current alignment is
            // set. This keeps exactly one button on when the caret moves.
            UntoggleToggleButtons(_tglBtnTblCellAlign);
            _tglBtnTblCellAlign[(int)btn].BooleanValue = true;
        }

        /// <summary>
        /// Determines whether selected table cell can be deleted.
        /// </summary>
        /// <returns>
        /// <c>true</c> if table cell is selected and can be deleted; otherwise, <c>false</c>.
        /// </returns>
        private bool CanRemoveTableCells()
        {
            TXTextControl.Table selTbl = _textControl.Tables.GetItem();
            if (selTbl == null)
                return false;
            // Without a table at the input position, cells cannot be removed.
            return selTbl.Cells.CanRemove;
        }

        /// <summary>
        /// Determines whether selected table column can be deleted.
        /// </summary>
        /// <returns>
        /// <c>true</c> if table column is selected and can be deleted; otherwise, <c>false</c>.
        /// </returns>
        private bool CanRemoveTableColumns()
        {
            TXTextControl.Table selTbl = _textControl.Tables.GetItem();
            if (selTbl == null)
                return false;
            return selTbl.Columns.CanRemove;
        }

        /// <summary>
        /// Determines whether selected table row can be deleted.
        /// </summary>
        /// <returns>
        /// <c>true</c> if table row is selected and can be deleted; otherwise, <c>false</c>.
        /// </returns>
        private bool CanRemoveTableRows()
        {
            TXTextControl.Table selTbl = _textControl.Tables.GetItem();
            if (selTbl == null)
                return false;
            return selTbl.Rows.CanRemove;
        }

        /// <summary>
        /// Determines whether selected table can be split.
        /// </summary>
        /// <returns>
        /// <c>true</c> if table is selected and can be split; otherwise, <c>false</c>.
        /// </returns>
        private bool CanSplitTable()
        {
            TXTextControl.Table selTbl = _textControl.Tables.GetItem();
            if (selTbl == null)
                return false;
            // Without a table at the input position, no split is possible.
            return selTbl.CanSplit;
        }

        /// <summary>
        /// Handles the CategoriesReady event of the DrpDnGlryMailMrg control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DrpDnGlryMailMrgSelTable_CategoriesReady(object sender, EventArgs e)
        {
            RibbonLib.Interop.IUICollection clxn = _drpDnGlryMailMrgSelTable.Categories;

            clxn.Clear();
            // The category IDs 1 and 2 group gallery items into tables and views. Items added
            // elsewhere must use these same IDs to show under a heading.
            clxn.Add(new GalleryItemPropertySet() { Label = "Tables", CategoryID = 1 });
            clxn.Add(new GalleryItemPropertySet() { Label = "Views", CategoryID = 2 });
        }

        /// <summary>
        /// Handle gallery box for records events.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event arguments of the gallery box.</param>
        private void BtnGoToLastRecord_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            GoToLastRecord();
        }

        /// <summary>
        /// Handle gallery box for records events.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event arguments of the gallery box.</param>
        private void BtnGoToNextRecord_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            GoToNextRecord();
        }

        /// <summary>
        /// Handle gallery box for records events.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event arguments of the gallery box.</param>
        private void BtnGoToPrevRecord_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            GoToPreviousRecord();
        }

        /// <summary>
        /// Handle gallery box for records events.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event arguments of the gallery box.</param>
        private void BtnGoToFirstRecord_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            GoToFirstRecord();
        }

        /// <summary>
        /// Handle gallery box for records events.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event arguments of the gallery box.</param>
        private void BtnSelectDataSource_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            SelectDataSource();
        }

        /// <summary>
        /// Handle mail merge values selection events.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event arguments of the gallery box.</param>
        private void DrpDnGlryMailMrgSelTable_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            // Only a gallery selection is handled. Other property changes reaching this event are
            // ignored.
            if (e.Key.PropertyKey ==
                RibbonLib.Interop.RibbonProperties.SelectedItem)
            {
                RibbonDropDownGallery glry = sender as RibbonDropDownGallery;

                if (glry == null)
                    return;
                object obj;

                glry.ItemsSource.GetItem(glry.SelectedItem, out obj);
                GalleryItemPropertySet item = obj as GalleryItemPropertySet;

                if (obj == null)
                    return;
                // The label of the chosen item names the table or view whose columns become the
                // merge field gallery.
                ListAvailableMergeFields(item.Label);
                UpdateFieldValues();
            }
        }

        /// <summary>
        /// Handles the ExecuteEvent event of the TglBtnShowFieldText control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RibbonLib.Controls.Events.ExecuteEventArgs" /> instance containing the event data.</param>
        private void TglBtnShowFieldText_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            ToggleFieldDisplayModeButton(FieldDisplayMode.ShowFieldText);
        }

        /// <summary>
        /// Handles the ExecuteEvent event of the TglBtnShowFieldCodes control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RibbonLib.Controls.Events.ExecuteEventArgs" /> instance containing the event data.</param>
        private void TglBtnShowFieldCodes_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            ToggleFieldDisplayModeButton(FieldDisplayMode.ShowFieldCodes);
        }

        /// <summary>
        /// Handles the ExecuteEvent event of the TglBtnPreviewMergeFields control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RibbonLib.Controls.Events.ExecuteEventArgs" /> instance containing the event data.</param>
        private void TglBtnPreviewMergeFields_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            ToggleFieldDisplayModeButton(FieldDisplayMode.PreviewFields);
        }

        /// <summary>
        /// Handles the ExecuteEvent event of the TglBtnHighlightMergeFields control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RibbonLib.Controls.Events.ExecuteEventArgs" /> instance containing the event data.</param>
        private void TglBtnHighlightMergeFields_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            RibbonToggleButton tglBtn = sender as RibbonToggleButton;

            if (tglBtn == null)
                return;
            // The highlight flag is stored before field properties are reapplied, since they read
            // it.
            _bHighlightFields = tglBtn.BooleanValue;
            SetDefaultFieldProperties();
        }

        /// <summary>
        /// Gallery box for inserting new defined merge fields.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void SpltBtnInsMergeField_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            // A null key means the split button's main part was pressed rather than a gallery
            // item. The field is then inserted without a name.
            if (e.Key == null) //if not executed by a gallery item
                InsertMergeField();
            else if (e.Key.PropertyKey == RibbonLib.Interop.RibbonProperties.SelectedItem)
            { //if executed by a gallery item
                object obj;
                RibbonLib.Controls.RibbonSplitButtonGallery glry = sender as RibbonLib.Controls.RibbonSplitButtonGallery;

                if (glry == null)
                    return;
                glry.ItemsSource.GetItem(glry.SelectedItem, out obj);
                GalleryItemPropertySet item = obj as GalleryItemPropertySet;

                if (item == null)
                    return;
                InsertMergeField(item.Label);
            }
            // Values are refreshed so a field named in its dialog shows in the current display
            // mode at once.
            UpdateFieldValues();
        }

        /// <summary>
        /// Gallery box for inserting new INCLUDETEXT fields.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void BtnInsertIncludeTextField_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            InsertIncludeTextField();
            // Values are refreshed so the new field shows in the current display mode at once.
            UpdateFieldValues();
        }

        /// <summary>
        /// Gallery box for inserting new DATE fields.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void BtnInsertDateField_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            InsertDateField();
            // Values are refreshed so the date field shows its result or code according to the
            // current mode.
            UpdateFieldValues();
        }

        /// <summary>
        /// Gallery box for inserting new IF fields.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void BtnInsertIFField_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            InsertIfField();
            // Values are refreshed so the IF field shows according to the current mode.
            UpdateFieldValues();
        }

        /// <summary>
        /// Gallery box for print merge action.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void BtnMergePrint_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            MergePrint();
        }

        /// <summary>
        /// Gallery box for actions to merge all merge fields.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void BtnMergeIntoCurrent_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            MergeIntoCurrentDoc();
        }

        /// <summary>
        /// Gallery box for actions to merge all merge fields to multiple HTMLs.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void BtnMergeToHTMLs_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            // Each record is written to its own HTML file.
            MergeToMultipleFiles(StreamType.HTMLFormat);
        }

        /// <summary>
        /// Gallery box for actions to merge all merge fields to multiple DOCs.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void BtnMergeToDOCs_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            MergeToMultipleFiles(StreamType.MSWord);
        }

        /// <summary>
        /// Gallery box for actions to merge all merge fields to multiple DOCXs.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void BtnMergeToDOCXs_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            MergeToMultipleFiles(StreamType.WordprocessingML);
        }

        /// <summary>
        /// Gallery box for actions to merge all merge fields to multiple RTFs.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void BtnMergeToRTFs_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            MergeToMultipleFiles(StreamType.RichTextFormat);
        }

        /// <summary>
        /// Gallery box for actions to merge all merge fields to multiple TXTs.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void BtnMergeToTXTs_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            MergeToMultipleFiles(StreamType.PlainText);
        }

        /// <summary>
        /// Gallery box for actions to merge all merge fields to multiple PDFs.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void BtnMergeToPDFs_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            MergeToMultipleFiles(StreamType.AdobePDF);
        }

        /// <summary>
        /// Gallery box for actions to merge all merge fields to single PDF.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void BtnMergeToPDF_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            // All records are merged into one PDF document.
            MergeSaveSingleDoc(StreamType.AdobePDF);
        }

        /// <summary>
        /// Gallery box for actions to merge all merge fields to single DOC.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void BtnMergeToDOC_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            MergeSaveSingleDoc(StreamType.MSWord);
        }

        /// <summary>
        /// Gallery box for actions to merge all merge fields to single DOCX.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void BtnMergeToDOCX_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            MergeSaveSingleDoc(StreamType.WordprocessingML);
        }

        /// <summary>
        /// Gallery box for actions to merge all merge fields to single TXT.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void BtnMergeToTXT_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            MergeSaveSingleDoc(StreamType.PlainText);
        }

        /// <summary>
        /// Gallery box for actions to merge all merge fields to single HTML.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void BtnMergeToHTML_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            MergeSaveSingleDoc(StreamType.HTMLFormat);
        }

        /// <summary>
        /// Gallery box for actions to merge all merge fields to single RTF.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void BtnMergeToRTF_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            MergeSaveSingleDoc(StreamType.RichTextFormat);
        }

        /// <summary>
        /// Gallery box for inserting new merge blocks.
        /// </summary>
        /// <param name="sender">Object sender of the gallery box.</param>
        /// <param name="e">Event argument of the gallery box.</param>
        private void SpltBtnGlryInsMergeBlock_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            // Pressing the main part inserts a block with an empty name. A gallery item passes its
            // label, which is a table or view name.
            if (e.Key == null) //if not executed by a gallery item
                InsertMergeBlock(string.Empty);
            else if (e.Key.PropertyKey == RibbonLib.Interop.RibbonProperties.SelectedItem)
            { //if executed by a gallery item
                object obj;
                RibbonLib.Controls.RibbonSplitButtonGallery glry = sender as RibbonLib.Controls.RibbonSplitButtonGallery;

                if (glry == null)
                    return;
                glry.ItemsSource.GetItem(glry.SelectedItem, out obj);
                GalleryItemPropertySet item = obj as GalleryItemPropertySet;

                if (item == null)
                    return;
                InsertMergeBlock(item.Label);
            }
        }

        #endregion

        #endregion

        #region Custom Methods

        /// <summary>
        /// Creates the ribbon items for tab Mailings.
        /// </summary>
        private void CreateRibbonItems_TabMailings()
        {
            _spltBtnGlryInsMergeField = new RibbonSplitButtonGallery(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdSpltBtnGlryInsMergeField);
            _drpDnGlryMailMrgSelTable = new RibbonDropDownGallery(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdDrpDnGlryMailMrgSelTable);
            _btnSelectDataSource = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnSelectDataSource);
            _btnInsertIFField = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnInsertIfField);
            _btnInsertIncludeTextField = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnInsertIncludeTextField);
            _btnInsertDateField = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnInsertDateField);
            _btnGoToFirstRecord = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnGoToFirstRecord);
            _btnGoToPrevRecord = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnGoToPrevRecord);
            _btnGoToNextRecord = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnGoToNextRecord);
            _btnGoToLastRecord = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnGoToLastRecord);
            _tglBtnHighlightMergeFields = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdTglBtnHighlightMergeFields);
            // The array is sized by the number of FieldDisplayMode values and indexed by their
            // integer value. A new mode needs a matching slot assigned here, or indexing it later
            // finds a null entry.
            _tglBtnFieldDisplayMode = new RibbonToggleButton[Enum.GetValues(typeof(FieldDisplayMode)).Length];
            _tglBtnFieldDisplayMode[(int)FieldDisplayMode.ShowFieldText] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdTglBtnShowFieldText);
            _tglBtnFieldDisplayMode[(int)FieldDisplayMode.ShowFieldCodes] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdTglBtnShowFieldCodes);
            _tglBtnFieldDisplayMode[(int)FieldDisplayMode.PreviewFields] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdTglBtnPreviewMergeFields);
            _btnMergeIntoCurrent = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnMergeIntoCurrent);
            _drpDnMergeSaveSingle = new RibbonDropDownButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdDrpDnMergeSaveSingle);
            _drpDnMergeIntoIndivDocs = new RibbonDropDownButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdDrpDnMergeIntoIndivDocs);
            _btnMergePrint = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnMergePrint);
            _btnMergeFinishAndMerge = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnMergeFinishAndMerge);
            _btnMergeToRTFs = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnMergeToRTFs);
            _btnMergeToDOCXs = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnMergeToDOCXs);
            _btnMergeToDOCs = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnMergeToDOCs);
            _btnMergeToHTMLs = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnMergeToHTMLs);
            _btnMergeToTXTs = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnMergeToTXTs);
            _btnMergeToPDFs = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnMergeToPDFs);
            _btnMergeToPDF = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnMergeToPDF);
            _btnMergeToRTF = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnMergeToRTF);
            _btnMergeToHTML = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnMergeToHTML);
            _btnMergeToDOCX = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnMergeToDOCX);
            _btnMergeToDOC = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnMergeToDOC);
            _btnMergeToTXT = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdBtnMergeToTXT);
            _spltBtnGlryInsMergeBlock = new RibbonSplitButtonGallery(_ribbonMain, (uint)RibbonMarkupCommand_TabMailings.cmdSpltBtnGlryInsertMergeBlock);
        }

        /// <summary>
        /// Attaches the ribbon events for tab Mailings.
        /// </summary>
        private void AttachRibbonEvents_TabMailings()
        {
            _spltBtnGlryInsMergeField.ExecuteEvent += SpltBtnInsMergeField_ExecuteEvent;
            _drpDnGlryMailMrgSelTable.ExecuteEvent += DrpDnGlryMailMrgSelTable_ExecuteEvent;
            _drpDnGlryMailMrgSelTable.CategoriesReady += new EventHandler<EventArgs>(DrpDnGlryMailMrgSelTable_CategoriesReady);
            _btnSelectDataSource.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnSelectDataSource_ExecuteEvent);
            _btnInsertIFField.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnInsertIFField_ExecuteEvent);
            _btnInsertIncludeTextField.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnInsertIncludeTextField_ExecuteEvent);
            _btnInsertDateField.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnInsertDateField_ExecuteEvent);
            _btnGoToFirstRecord.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnGoToFirstRecord_ExecuteEvent);
            _btnGoToPrevRecord.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnGoToPrevRecord_ExecuteEvent);
            _btnGoToNextRecord.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnGoToNextRecord_ExecuteEvent);
            _btnGoToLastRecord.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnGoToLastRecord_ExecuteEvent);
            _tglBtnHighlightMergeFields.ExecuteEvent += TglBtnHighlightMergeFields_ExecuteEvent;
            _tglBtnFieldDisplayMode[(int)FieldDisplayMode.ShowFieldText].ExecuteEvent += TglBtnShowFieldText_ExecuteEvent;
            _tglBtnFieldDisplayMode[(int)FieldDisplayMode.ShowFieldCodes].ExecuteEvent += TglBtnShowFieldCodes_ExecuteEvent;
            _tglBtnFieldDisplayMode[(int)FieldDisplayMode.PreviewFields].ExecuteEvent += TglBtnPreviewMergeFields_ExecuteEvent;
            _btnMergeIntoCurrent.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnMergeIntoCurrent_ExecuteEvent);
            _btnMergePrint.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnMergePrint_ExecuteEvent);
            // Finish and Merge shares the handler of merge into current document, so both buttons
            // behave the same.
            _btnMergeFinishAndMerge.ExecuteEvent += BtnMergeIntoCurrent_ExecuteEvent;
            _btnMergeToRTFs.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnMergeToRTFs_ExecuteEvent);
            _btnMergeToDOCXs.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnMergeToDOCXs_ExecuteEvent);
            _btnMergeToDOCs.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnMergeToDOCs_ExecuteEvent);
            _btnMergeToHTMLs.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnMergeToHTMLs_ExecuteEvent);
            _btnMergeToTXTs.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnMergeToTXTs_ExecuteEvent);
            _btnMergeToPDFs.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnMergeToPDFs_ExecuteEvent);
            _btnMergeToPDF.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnMergeToPDF_ExecuteEvent);
            _btnMergeToRTF.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnMergeToRTF_ExecuteEvent);
            _btnMergeToHTML.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnMergeToHTML_ExecuteEvent);
            _btnMergeToTXT.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnMergeToTXT_ExecuteEvent);
            _btnMergeToDOCX.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnMergeToDOCX_ExecuteEvent);
            _btnMergeToDOC.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnMergeToDOC_ExecuteEvent);
            _spltBtnGlryInsMergeBlock.ExecuteEvent += SpltBtnGlryInsMergeBlock_ExecuteEvent;
        }

        /// <summary>
        /// List available merge fields.
        /// </summary>
        private void ListAvailableMergeFields(string strTable)
        {
            RibbonLib.Interop.IUICollection colMergeFields = _spltBtnGlryInsMergeField.ItemsSource;

            // The old field list is cleared before the table is selected. If no table can be
            // selected, the gallery stays empty instead of showing stale columns.
            colMergeFields.Clear();
            _dbCon.SelectTable(strTable);
            if (_dbCon.SelectedTable == null)
                return;

            // There is one gallery item per column, in the order the connection reports them. The
            // column name is both the label and later the merge field name.
            foreach (string columnName in _dbCon.SelectedTable.ColumnNames)
                colMergeFields.Add(new GalleryItemPropertySet() { Label = columnName });
        }

        /// <summary>
        /// List all available merge blocks.
        /// </summary>
        private void ListAvailableMergeBlocks()
        {
            RibbonLib.Interop.IUICollection merge_blocks = _spltBtnGlryInsMergeBlock.ItemsSource;
            List<string> merge_blocks_names = new List<string>();

            // Tables come first, then views. Block names come straight from the connection, so the
            // gallery is rebuilt after every data source change.
            merge_blocks.Clear();
            merge_blocks_names.AddRange(_dbCon.TableNames);
            merge_blocks_names.AddRange(_dbCon.ViewNames);

            foreach (string merge_block in merge_blocks_names)
                merge_blocks.Add(new GalleryItemPropertySet() { Label = merge_block });
        }

        /// <summary>
        /// Toggling field display mode buttons.
        /// </summary>
        /// <param name="dispMode">Enumerator value of the presentation mode.</param>
        private void ToggleFieldDisplayModeButton(FieldDisplayMode dispMode)
        {
            RibbonToggleButton tglBtn = _tglBtnFieldDisplayMode[(int)dispMode];

            // Clicking the already active mode turns its toggle off. It is forced back on and the
            // mode stays unchanged, so one display mode is always shown.
            if (tglBtn.BooleanValue == false)
            {
                tglBtn.BooleanValue = true;
                return;
            }
            else
            {
                // The newly pressed mode is made current and the other mode buttons are cleared.
                // Field values are then refreshed to show the new mode.
                UntoggleToggleButtons(_tglBtnFieldDisplayMode, tglBtn);
                _fldDispModeCur = dispMode;
                UpdateFieldValues();
            }
        }

        /// <summary>
        /// Syncornizes presentation mode button state with data.
        /// </summary>
        private void ToggleFieldDisplayButtons()
        {
            // This only sets the current mode's button. Clearing the others is left to the caller.
            _tglBtnFieldDisplayMode[(int)_fldDispModeCur].BooleanValue = true;
        }

        /// <summary>
        /// Selects the new data source.
        /// </summary>
        private void SelectDataSource()
        {
            using (DataConnectionDialog dlg = new DataConnectionDialog())
            {
                // Loading the configuration fills the dialog with its data source and provider choices
                // before it is shown.
                DataConnectionConfiguration dccfg = new DataConnectionConfiguration(null);

                dccfg.LoadConfiguration(dlg);
                // Cancelling the dialog keeps the previous connection and galleries untouched.
                if (DataConnectionDialog.Show(dlg) == System.Windows.Forms.DialogResult.OK)
                {
                    // The new connection replaces the old one. The table list, block list and emptied
                    // field list are rebuilt together so none refers to the previous source.
                    _dbCon = new DataBaseConnection(dlg.SelectedDataProvider.Name, dlg.ConnectionString);
                    ListTablesAndViews();
                    ListAvailableMergeBlocks();
                    // Fields belong to a selected table, so they are cleared until a table is picked
                    // again.
                    _spltBtnGlryInsMergeField.ItemsSource.Clear();
                    UpdateFieldValues();
                }
            }
        }

        #region INPUTFORMAT BORDERS EVENT HANDLING

        /// <summary>
        /// TXTextControl.InputFormat TopFrameLineChanged event handling.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Event data.</param>
        private void InputFormat_TopFrameLineChanged(object sender, EventArgs e)
        {
            RibbonToggleButton tglBtn = _tglBtnsBorder[(int)BorderButton.Top];

            // The top border button mirrors the frame line at the current input position.
            tglBtn.BooleanValue = _textControl.InputFormat.TopFrameLine;
        }

        #endregion

        #region INPUTFORMAT LISTS EVENT HANDLING

        /// <summary>
        /// TXTextControl.InputFormat StructuredListFormatChanged event handling.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Event data.</param>
        private void InputFormat_StructuredListFormatChanged(object sender, EventArgs e)
        {
            RibbonSplitButtonGallery glry = _spltBtnGlryMultilvl;
            NumberFormat numFmt = _textControl.InputFormat.StructuredListFormat;
            // NONE means no structured list at the input position, so the gallery button shows as
            // not pressed.
            bool isToggled = numFmt != NumberFormat.NONE;

            SelectNumberedListGalleryItem(glry, isToggled, numFmt);
        }

        /// <summary>
        /// TXTextControl.InputFormat StructuredListChanged event handling.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Event data.</param>
        private void InputFormat_StructuredListChanged(object sender, EventArgs e)
        {
            RibbonSplitButtonGallery glry = _spltBtnGlryMultilvl;

            // A null value, as for a selection of mixed paragraphs, is shown as not pressed.
            glry.BooleanValue = _textControl.InputFormat.StructuredList ?? false;
        }

        /// <summary>
        /// Selects the numbered list gallery item.
        /// </summary>
        /// <param name="glry">The glry.</param>
        /// <param name="isToggled">if set to <c>true</c> [is toggled].</param>
        /// <param name="fmt">The FMT.</param>
        private static void SelectNumberedListGalleryItem(RibbonSplitButtonGallery glry, bool isToggled, NumberFormat fmt)
        {
            glry.BooleanValue = isToggled;
            switch (fmt)
            {
                case NumberFormat.ARABIC:
                    glry.SelectedItem = (uint)OrderedListGalleryButton._123;
                    break;
                case NumberFormat.LOWERLETTER:
                    glry.SelectedItem = (uint)OrderedListGalleryButton.abc;
                    break;
                case NumberFormat.LOWERROMAN:
                    glry.SelectedItem = (uint)OrderedListGalleryButton.i_ii_iii;
                    break;
                case NumberFormat.NONE:
                    // The maximum uint value is the ribbon's invalid index, meaning no gallery
                    // item is selected.
                    glry.SelectedItem = uint.MaxValue;
                    break;
                case NumberFormat.UPPERLETTER:
                    glry.SelectedItem = (uint)OrderedListGalleryButton.ABC;
                    break;
                case NumberFormat.UPPERROMAN:
                    glry.SelectedItem = (uint)OrderedListGalleryButton.I_II_III;
                    break;
                // Formats without a gallery item leave the previous selection as it was, while the
                // pressed state is still updated.
                default:
                    break;
            }
        }

        #endregion

        #region INPUTFORMAT HORIZONTAL ALIGNMENT EVENT HANDLING

        /// <summary>
        /// TXTextControl.InputFormat RightFrameLineChanged event handling.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Event data.</param>
        private void InputFormat_RightFrameLineChanged(object sender, EventArgs e)
        {
            RibbonToggleButton tglBtn = _tglBtnsBorder[(int)BorderButton.Right];

            // The right border button mirrors the right frame line of the input format.
            tglBtn.BooleanValue = _textControl.InputFormat.RightFrameLine;
        }

        /// <summary>
        /// TXTextControl.InputFormat RightAlignedChanged event handling.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Event data.</param>
        private void InputFormat_RightAlignedChanged(object sender, EventArgs e)
        {
            RibbonToggleButton tglBtn = _tglBtnsHorAlign[(int)HorAlignButton.Right];

            // The button is lit only when the value is known and true. A null value, as for a
            // mixed selection, clears it.
            tglBtn.BooleanValue = _textControl.InputFormat.RightAligned == true;
        }

        #endregion

        #region INPUTFORMAT ORDERED LISTS EVENT HANDLING

        /// <summary>
        /// TXTextControl.InputFormat NumberedListFormatChanged event handling.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Event data.</param>
        private void InputFormat_NumberedListFormatChanged(object sender, EventArgs e)
        {
            RibbonSplitButtonGallery glry = _spltBtnGlryOL;
            NumberFormat numFmt = _textControl.InputFormat.NumberedListFormat;
            // Same rule as for structured lists: NONE leaves the ordered list button unpressed.
            bool isToggled = numFmt != NumberFormat.NONE;

            SelectNumberedListGalleryItem(glry, isToggled, numFmt);
        }

        /// <summary>
        /// TXTextControl.InputFormat NumberedListChanged event handling.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Event data.</param>
        private void InputFormat_NumberedListChanged(object sender, EventArgs e)
        {
            RibbonSplitButtonGallery glry = _spltBtnGlryOL;

            // A null value is shown as not pressed.
            glry.BooleanValue = _textControl.InputFormat.NumberedList ?? false;
        }

        #endregion

        #region INPUTFORMAT LINE SPACING EVENT HANDLING

        /// <summary>
        /// TXTextControl.InputFormat LineSpacingChanged event handling.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Event data.</param>
        private void InputFormat_LineSpacingChanged(object sender, EventArgs e)
        {
            RibbonCheckBox chkBox = null;

            // Line spacing is in percent, so 115 means 1.15 lines. A null value maps to 0, and
            // like any value without a preset it matches no case.
            switch (_textControl.InputFormat.LineSpacing ?? 0)
            {
                case 100:
                    chkBox = _chkBoxesLineSpace[(int)LineSpaceChkBox._1_00];
                    break;
                case 115:
                    chkBox = _chkBoxesLineSpace[(int)LineSpaceChkBox._1_15];
                    break;
                case 150:
                    chkBox = _chkBoxesLineSpace[(int)LineSpaceChkBox._1_50];
                    break;
                case 200:
                    chkBox = _chkBoxesLineSpace[(int)LineSpaceChkBox._2_00];
                    break;
                case 250:
                    chkBox = _chkBoxesLineSpace[(int)LineSpaceChkBox._2_50];
                    break;
                case 300:
                    chkBox = _chkBoxesLineSpace[(int)LineSpaceChkBox._3_00];
                    break;
            }
            // All checkboxes are cleared except the matching one. With no preset match, chkBox is
            // null and every box ends up cleared.
            UntoggleCheckboxes(_chkBoxesLineSpace, chkBox);
            if (chkBox != null)
                chkBox.BooleanValue = true;
        }

        #endregion

        #region INPUTFORMAT LEFT ALIGNMENT EVENT HANDLING

        /// <summary>
        /// TXTextControl.InputFormat LeftFrameLineChanged event handling.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Event data.</param>
        private void InputFormat_LeftFrameLineChanged(object sender, EventArgs e)
        {
            RibbonToggleButton tglBtn = _tglBtnsBorder[(int)BorderButton.Left];

            // The left border button mirrors the left frame line of the input format.
            tglBtn.BooleanValue = _textControl.InputFormat.LeftFrameLine;
        }

        /// <summary>
        /// TXTextControl.InputFormat LeftAlignedChanged event handling.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Event data.</param>
        private void InputFormat_LeftAlignedChanged(object sender, EventArgs e)
        {
            RibbonToggleButton tglBtn = _tglBtnsHorAlign[(int)HorAlignButton.Left];

            // A null value, for a selection with mixed alignment, leaves the left button off.
            tglBtn.BooleanValue = _textControl.InputFormat.LeftAligned == true;
        }

        /// <summary>
        /// TXTextControl.InputFormat JustifiedChanged event handling.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Event data.</param>
        private void InputFormat_JustifiedChanged(object sender, EventArgs e)
        {
            RibbonToggleButton tglBtn = _tglBtnsHorAlign[(int)HorAlignButton.Justify];

            // Only a definite true lights the justify button. A null value clears it.
            tglBtn.BooleanValue = _textControl.InputFormat.Justified == true;
        }

        #endregion
        #endregion
    }
}
