/*
 * Refreshes and handles the right-click menus for body text, charts, images and text frames, and
 * fills four ribbon drop-down galleries. Each menu's Opening or DropDownOpening handler reads the
 * current state of _textControl just before the menu shows. Clipboard items follow CanCopy and
 * CanPaste, table and field items follow what sits at the caret, and wrap items are checked by the
 * selected object's insertion mode. Click handlers pass the work to the text control or to the
 * shared selection helpers, and they set _fileHandler.DocumentDirty only when a change was
 * confirmed. Each gallery builds its ribbon buttons once, caches them in a field, and refills its
 * item list every time the ribbon asks for it.
 */
using RibbonLib;
using RibbonLib.Controls;
using RibbonLib.Controls.Events;
using RibbonLib.Interop;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TXTextControl;
using Fields = TXTextControl.DocumentServer.Fields;

namespace EvviRen
{
	public partial class FormMain : Form
	{
		#region Context menu helpers

		/// <summary>
		/// Shared by the Opening handlers of all four context menus. Cut and Copy always share one
		/// state because both need a selection that can be copied. Paste depends only on what the
		/// clipboard holds.
		/// </summary>
		private void EnableClipboardMenuItems(ToolStripItem cut, ToolStripItem copy, ToolStripItem paste)
		{
			cut.Enabled = copy.Enabled = _textControl.CanCopy;
			paste.Enabled = _textControl.CanPaste;
		}

		/// <summary>
		/// Checks the wrap item of the selected object's mode and unchecks the others, so that
		/// SetSelectedObjectInsertionMode ignores only the current mode.
		/// </summary>
		private void CheckTextWrapMenuItem(ToolStripMenuItem inLine, ToolStripMenuItem topBottom, ToolStripMenuItem square, ToolStripMenuItem behind, ToolStripMenuItem inFront)
		{
			// Each flag is set by its own comparison, so at most one item ends up checked. A mode
			// outside these five leaves all five items unchecked.
			FrameInsertionMode mode = GetSelectedObjInsMode();
			inLine.Checked = mode == FrameInsertionMode.Inline;
			topBottom.Checked = mode == FrameInsertionMode.DisplaceCompleteLines;
			square.Checked = mode == FrameInsertionMode.DisplaceText;
			behind.Checked = mode == FrameInsertionMode.BelowTheText;
			inFront.Checked = mode == FrameInsertionMode.AboveTheText;
		}

		#endregion

		#region Text context menu

		/// <summary>
		/// Runs each time the text menu opens, so item states match the caret position at that
		/// moment rather than a stale earlier state.
		/// </summary>
		private void ContextMenu_Text_Opening(object sender, CancelEventArgs e)
		{
			EnableClipboardMenuItems(_mnuItem_contextMenu_Text_Cut, _mnuItem_contextMenu_Text_Copy, _mnuItem_contextMenu_Text_Paste);

			// GetItem returns the table at the current input position, or null outside a table,
			// and null disables all three table items. Inside a table, merge and split also depend
			// on whether the current cell selection allows them.
			Table tbl = _textControl.Tables.GetItem();
			_mnuItem_contextMenu_Text_MergeCells.Enabled = tbl != null && tbl.CanMergeCells;
			_mnuItem_contextMenu_Text_SplitCells.Enabled = tbl != null && tbl.CanSplitCells;
			_mnuItem_contextMenu_Text_TableProperties.Enabled = tbl != null;

			// Field items are hidden rather than disabled when no field is at the caret. The
			// separator is hidden with them so the menu does not end in an empty divider.
			bool bField = _textControl.ApplicationFields.GetItem() != null;
			_tsSep_contextMenu_Text_fields.Visible = bField;
			_mnuItem_contextMenu_Text_delete_field.Visible = bField;
			_mnuItem_contextMenu_Text_field_properties.Visible = bField;
		}

		private void MnuItem_contextMenu_Text_Cut_Click(object sender, EventArgs e)
		{
			_textControl.Cut();
		}

		private void MnuItem_contextMenu_Text_Copy_Click(object sender, EventArgs e)
		{
			_textControl.Copy();
		}

		private void MnuItem_contextMenu_Text_Paste_Click(object sender, EventArgs e)
		{
			_textControl.Paste();
		}

		private void MnuItem_contextMenu_Text_Character_Click(object sender, EventArgs e)
		{
			// The dirty flag is set only when the dialog returns OK. Cancelling leaves the
			// document's saved state unchanged.
			if (_textControl.FontDialog() == DialogResult.OK)
				_fileHandler.DocumentDirty = true;
		}

		private void MnuItem_contextMenu_Text_Paragraph_Click(object sender, EventArgs e)
		{
			if (_textControl.ParagraphFormatDialog() == DialogResult.OK)
				_fileHandler.DocumentDirty = true;
		}

		private void MnuItem_contextMenu_Text_BulletsAndNumbering_Click(object sender, EventArgs e)
		{
			if (_textControl.ListFormatDialog() == DialogResult.OK)
				_fileHandler.DocumentDirty = true;
		}

		private void MnuItem_contextMenu_Text_InsertTable_Click(object sender, EventArgs e)
		{
			InsertTable();
		}

		/// <summary>
		/// This item is enabled only when the Opening handler found a table at the caret whose
		/// cells can be merged.
		/// </summary>
		private void MnuItem_contextMenu_Text_MergeCells_Click(object sender, EventArgs e)
		{
			_textControl.Tables.GetItem().MergeCells();
		}

		private void MnuItem_contextMenu_Text_SplitCells_Click(object sender, EventArgs e)
		{
			// This item is enabled only when the Opening handler found a table whose cells can be
			// split.
			_textControl.Tables.GetItem().SplitCells();
		}

		private void MnuItem_contextMenu_Text_TableProperties_Click(object sender, EventArgs e)
		{
			// Opens the table dialog for the table at the caret. This item is enabled only inside
			// a table.
			if (_textControl.TableFormatDialog() == DialogResult.OK)
				_fileHandler.DocumentDirty = true;
		}

		private void MnuItem_contextMenu_Text_delete_field_Click(object sender, EventArgs e)
		{
			// The item is visible only when the Opening handler found a field at the caret, and
			// this call fetches that same field.
			ApplicationField field = _textControl.ApplicationFields.GetItem();
			_textControl.ApplicationFields.Remove(field);
			// Removing a field always marks the document dirty, because no dialog is shown that
			// could be cancelled.
			_fileHandler.DocumentDirty = true;
		}

		/// <summary>
		/// Opens the dialog that belongs to the type of the field at the caret; other field types
		/// have no dialog.
		/// </summary>
		private void MnuItem_contextMenu_Text_field_properties_Click(object sender, EventArgs e)
		{
			// The field's TypeName selects one of four DocumentServer dialogs, and each dialog
			// wraps the same ApplicationField.
			ApplicationField field = _textControl.ApplicationFields.GetItem();

			Fields.DialogResult result;
			switch (field.TypeName)
			{
				case "MERGEFIELD":
					result = new Fields.MergeField(field).ShowDialog();
					break;
				case "IF":
					result = new Fields.IfField(field).ShowDialog();
					break;
				case "DATE":
					result = new Fields.DateField(field).ShowDialog();
					break;
				case "INCLUDETEXT":
					result = new Fields.IncludeText(field).ShowDialog();
					break;
				// Any other type name returns before result is read, so neither the field values
				// nor the dirty flag change.
				default:
					return;
			}

			if (result == Fields.DialogResult.Ok)
			{
				// Field values are refreshed only after the dialog was confirmed, so a cancelled
				// dialog leaves the displayed results untouched.
				UpdateFieldValues();
				_fileHandler.DocumentDirty = true;
			}
		}

		#endregion

		#region Chart context menu

		/// <summary>
		/// Applies the same clipboard rule as the text menu, here to the chart menu's items.
		/// </summary>
		private void ContextMenu_Chart_Opening(object sender, CancelEventArgs e)
		{
			EnableClipboardMenuItems(_mnuItem_contextMenu_Chart_Cut, _mnuItem_contextMenu_Chart_Copy, _mnuItem_contextMenu_Chart_Paste);
		}

		private void ContextMenu_Chart_Cut_Click(object sender, EventArgs e)
		{
			_textControl.Cut();
		}

		private void ContextMenu_Chart_Copy_Click(object sender, EventArgs e)
		{
			_textControl.Copy();
		}

		private void ContextMenu_Chart_Paste_Click(object sender, EventArgs e)
		{
			_textControl.Paste();
		}

		/// <summary>
		/// Z-order items act on the selected object through SetSelectedObjZOrder, so the sender is
		/// not passed on.
		/// </summary>
		private void MnuItem_contextMenu_Charts_bringToFront_bringToFront_Click(object sender, EventArgs e)
		{
			SetSelectedObjZOrder(ZOrder.BringToFront);
		}

		private void MnuItem_contextMenu_Charts_bringToFront_bringForward_Click(object sender, EventArgs e)
		{
			SetSelectedObjZOrder(ZOrder.BringForward);
		}

		private void MnuItem_contextMenu_Charts_bringToFront_bringInFrontOfText_Click(object sender, EventArgs e)
		{
			// Bring in front of text passes the stored selection _objSel to
			// SetObjectInsertionMode. The wrap submenu items instead pass the clicked item to
			// SetSelectedObjectInsertionMode.
			SetObjectInsertionMode(_objSel, FrameInsertionMode.AboveTheText);
		}

		private void MnuItem_contextMenu_Charts_sendToBack_sendToBack_Click(object sender, EventArgs e)
		{
			SetSelectedObjZOrder(ZOrder.SendToBack);
		}

		private void MnuItem_contextMenu_Charts_sendToBack_sendBackward_Click(object sender, EventArgs e)
		{
			SetSelectedObjZOrder(ZOrder.SendBackward);
		}

		private void MnuItem_contextMenu_Charts_sendToBack_sendBehindText_Click(object sender, EventArgs e)
		{
			SetObjectInsertionMode(_objSel, FrameInsertionMode.BelowTheText);
		}

		/// <summary>
		/// Checks are set just before the submenu opens, so they show the mode of the chart
		/// selected at that moment.
		/// </summary>
		private void MnuItem_contextMenu_Charts_textWrapping_DropDownOpening(object sender, EventArgs e)
		{
			CheckTextWrapMenuItem(_mnuItem_contextMenu_Charts_textWrapping_inLineWithText,
				_mnuItem_contextMenu_Charts_textWrapping_topAndBottom,
				_mnuItem_contextMenu_Charts_textWrapping_square,
				_mnuItem_contextMenu_Charts_textWrapping_behindText,
				_mnuItem_contextMenu_Charts_textWrapping_inFrontOfText);
		}

		private void MnuItem_contextMenu_Charts_textWrapping_inLineWithText_Click(object sender, EventArgs e)
		{
			// The clicked menu item goes along as sender. Its Checked state was set a moment
			// earlier by the DropDownOpening handler.
			SetSelectedObjectInsertionMode(sender, FrameInsertionMode.Inline);
		}

		private void MnuItem_contextMenu_Charts_textWrapping_topAndBottom_Click(object sender, EventArgs e)
		{
			SetSelectedObjectInsertionMode(sender, FrameInsertionMode.DisplaceCompleteLines);
		}

		private void ContextMenu_Chart_Format_Click(object sender, EventArgs e)
		{
			FormatChart();
		}

		private void ContextMenu_Chart_EditData_Click(object sender, EventArgs e)
		{
			// _chartCur is null when no chart is current, and then nothing happens.
			if (_chartCur == null)
				return;

			// The dirty flag follows the result of Edit, so closing the data editor without a
			// change leaves the document's state as it was.
			if (_chartCur.Edit())
				_fileHandler.DocumentDirty = true;
		}

		#endregion

		#region Image context menu

		private void ContextMenu_Images_Opening(object sender, CancelEventArgs e)
		{
			// Applies the same clipboard rule as the other menus, here to the image menu's items.
			EnableClipboardMenuItems(_mnuItem_contextMenu_Images_Cut, _mnuItem_contextMenu_Images_Copy, _mnuItem_contextMenu_Images_Paste);
		}

		private void MnuItem_contextMenu_Images_Cut_Click(object sender, EventArgs e)
		{
			_textControl.Cut();
		}

		private void MnuItem_contextMenu_Images_Copy_Click(object sender, EventArgs e)
		{
			_textControl.Copy();
		}

		private void MnuItem_contextMenu_Images_Paste_Click(object sender, EventArgs e)
		{
			_textControl.Paste();
		}

		private void MnuItem_contextMenu_Images_bringToFront_bringToFront_Click(object sender, EventArgs e)
		{
			SetSelectedObjZOrder(ZOrder.BringToFront);
		}

		private void MnuItem_contextMenu_Images_bringToFront_bringForward_Click(object sender, EventArgs e)
		{
			SetSelectedObjZOrder(ZOrder.BringForward);
		}

		private void MnuItem_contextMenu_Images_bringToFront_bringInFrontOfText_Click(object sender, EventArgs e)
		{
			// Same path as the chart menu: the stored selection _objSel is passed instead of the
			// sender.
			SetObjectInsertionMode(_objSel, FrameInsertionMode.AboveTheText);
		}

		private void MnuItem_contextMenu_Images_sendToBack_sendToBack_Click(object sender, EventArgs e)
		{
			SetSelectedObjZOrder(ZOrder.SendToBack);
		}

		private void MnuItem_contextMenu_Images_sendToBack_sendBackward_Click(object sender, EventArgs e)
		{
			SetSelectedObjZOrder(ZOrder.SendBackward);
		}

		private void MnuItem_contextMenu_Images_sendToBack_sendBehindText_Click(object sender, EventArgs e)
		{
			SetObjectInsertionMode(_objSel, FrameInsertionMode.BelowTheText);
		}

		private void MnuItem_contextMenu_Images_textWrapping_DropDownOpening(object sender, EventArgs e)
		{
			// The image submenu reuses the shared check helper with its own five items.
			CheckTextWrapMenuItem(_mnuItem_contextMenu_Images_textWrapping_inLineWithText,
				_mnuItem_contextMenu_Images_textWrapping_topAndBottom,
				_mnuItem_contextMenu_Images_textWrapping_square,
				_mnuItem_contextMenu_Images_textWrapping_behindText,
				_mnuItem_contextMenu_Images_textWrapping_inFrontOfText);
		}

		private void MnuItem_contextMenu_Images_textWrapping_inLineWithText_Click(object sender, EventArgs e)
		{
			// Each wrap item maps to one FrameInsertionMode value. Square maps to DisplaceText,
			// and top and bottom maps to DisplaceCompleteLines.
			SetSelectedObjectInsertionMode(sender, FrameInsertionMode.Inline);
		}

		private void MnuItem_contextMenu_Images_textWrapping_topAndBottom_Click(object sender, EventArgs e)
		{
			SetSelectedObjectInsertionMode(sender, FrameInsertionMode.DisplaceCompleteLines);
		}

		private void MnuItem_contextMenu_Images_textWrapping_square_Click(object sender, EventArgs e)
		{
			SetSelectedObjectInsertionMode(sender, FrameInsertionMode.DisplaceText);
		}

		private void MnuItem_contextMenu_Images_textWrapping_behindText_Click(object sender, EventArgs e)
		{
			SetSelectedObjectInsertionMode(sender, FrameInsertionMode.BelowTheText);
		}

		private void MnuItem_contextMenu_Images_textWrapping_inFrontOfText_Click(object sender, EventArgs e)
		{
			SetSelectedObjectInsertionMode(sender, FrameInsertionMode.AboveTheText);
		}

		private void MnuItem_contextMenu_Images_FormatImage_Click(object sender, EventArgs e)
		{
			// The image attributes dialog marks the document dirty only when it returns OK.
			if (_textControl.ImageAttributesDialog() == DialogResult.OK)
				_fileHandler.DocumentDirty = true;
		}

		#endregion

		#region Text frame context menu

		private void ContextMenu_TextFrames_Opening(object sender, CancelEventArgs e)
		{
			// Applies the same clipboard rule as the other menus, here to the text frame menu's
			// items.
			EnableClipboardMenuItems(_mnuItem_contextMenu_TextFrames_Cut, _mnuItem_contextMenu_TextFrames_Copy, _mnuItem_contextMenu_TextFrames_Paste);
		}

		private void ContextMenu_TextFrames_Cut_Click(object sender, EventArgs e)
		{
			_textControl.Cut();
		}

		private void ContextMenu_TextFrames_Copy_Click(object sender, EventArgs e)
		{
			_textControl.Copy();
		}

		private void ContextMenu_TextFrames_Paste_Click(object sender, EventArgs e)
		{
			_textControl.Paste();
		}

		private void TextFrameBringToFront_Click(object sender, EventArgs e)
		{
			SetSelectedObjZOrder(ZOrder.BringToFront);
		}

		private void TextFrameBringForward_Click(object sender, EventArgs e)
		{
			SetSelectedObjZOrder(ZOrder.BringForward);
		}

		private void TextFrameBringInFrontOfText_Click(object sender, EventArgs e)
		{
			// The stored selection _objSel is used here, as in the chart and image menus.
			SetObjectInsertionMode(_objSel, FrameInsertionMode.AboveTheText);
		}

		private void TextFrameSendToBack_Click(object sender, EventArgs e)
		{
			SetSelectedObjZOrder(ZOrder.SendToBack);
		}

		private void TextFrameSendBackward_Click(object sender, EventArgs e)
		{
			SetSelectedObjZOrder(ZOrder.SendBackward);
		}

		private void TextFrameSendBehindText_Click(object sender, EventArgs e)
		{
			SetObjectInsertionMode(_objSel, FrameInsertionMode.BelowTheText);
		}

		private void MnuItem_contextMenu_TextFrames_textWrapping_DropDownOpening(object sender, EventArgs e)
		{
			// The text frame submenu reuses the shared check helper with its own five items.
			CheckTextWrapMenuItem(_mnuItem_contextMenu_TextFrames_textWrapping_inLineWithText,
				_mnuItem_contextMenu_TextFrames_textWrapping_topAndBottom,
				_mnuItem_contextMenu_TextFrames_textWrapping_square,
				_mnuItem_contextMenu_TextFrames_textWrapping_behindText,
				_mnuItem_contextMenu_TextFrames_textWrapping_inFrontOfText);
		}

		private void TextFrameInLineWithText_Click(object sender, EventArgs e)
		{
			SetSelectedObjectInsertionMode(sender, FrameInsertionMode.Inline);
		}

		private void TextFrameTopAndBottom_Click(object sender, EventArgs e)
		{
			SetSelectedObjectInsertionMode(sender, FrameInsertionMode.DisplaceCompleteLines);
		}

		private void TextFrameSquare_Click(object sender, EventArgs e)
		{
			SetSelectedObjectInsertionMode(sender, FrameInsertionMode.DisplaceText);
		}

		private void TextFrameBehindText_Click(object sender, EventArgs e)
		{
			SetSelectedObjectInsertionMode(sender, FrameInsertionMode.BelowTheText);
		}

		// Wired to the item's Click event despite its name.
		private void TextFrameInFrontOfText_Click(object sender, EventArgs e)
		{
			SetSelectedObjectInsertionMode(sender, FrameInsertionMode.AboveTheText);
		}

		private void ContextMenu_TextFrames_FormatTextFrame_Click(object sender, EventArgs e)
		{
			// The text frame attributes dialog marks the document dirty only when it returns OK.
			if (_textControl.TextFrameAttributesDialog() == DialogResult.OK)
				_fileHandler.DocumentDirty = true;
		}

		#endregion

		#region Command galleries

		/// <summary>
		/// Creates one gallery button per command id, labelled and (with an image list) imaged in
		/// the same order.
		/// </summary>
		private RibbonButton[] CreateGalleryButtons(Array cmdIDs, string[] labels, ImageList images, EventHandler<ExecuteEventArgs> handler)
		{
			// The number of command ids sets the number of buttons. labels must have at least that
			// many entries, or indexing it throws IndexOutOfRangeException.
			RibbonButton[] btns = new RibbonButton[cmdIDs.Length];
			for (int i = 0; i < btns.Length; i++)
			{
				// Convert.ToUInt32 turns each boxed enum value into a uint, so each enum member's
				// numeric value becomes the button's command id.
				btns[i] = new RibbonButton(_ribbonMain, Convert.ToUInt32(cmdIDs.GetValue(i)));
				btns[i].Label = labels[i];
				// An image is optional per button. With a null list, or with 5 ids and only 3
				// images, the buttons at indexes 3 and 4 get no LargeImage and keep only their
				// label.
				if (images != null && i < images.Images.Count)
					btns[i].LargeImage = _ribbonMain.ConvertToUIImage((Bitmap)images.Images[i]);
				// All buttons of one gallery share a single handler, which has to tell them apart
				// by command id.
				btns[i].ExecuteEvent += handler;
			}
			return btns;
		}

		/// <summary>
		/// Refills the gallery with its command buttons; categoryOf gives each button's category.
		/// </summary>
		private void FillCommandGallery(IUICollection itemsSource, RibbonButton[] btns, Func<RibbonButton, uint> categoryOf)
		{
			// Clearing first keeps repeated ItemsSourceReady calls from adding each button a
			// second time.
			itemsSource.Clear();
			foreach (RibbonButton btn in btns)
			{
				// Each entry refers to its button only by command id. With categoryOf null every
				// entry gets category 0.
				itemsSource.Add(new GalleryCommandPropertySet
				{
					CommandID = btn.CommandID,
					CategoryID = categoryOf == null ? 0 : categoryOf(btn)
				});
			}
		}

		private void DrpDnGlrySymbol_ItemsSourceReady(object sender, EventArgs e)
		{
			// The buttons are built on the first ready event and reused afterwards. The symbol
			// gallery passes no image list, so its buttons show labels only.
			if (_btnsGallerySymbol == null)
				_btnsGallerySymbol = CreateGalleryButtons(Enum.GetValues(typeof(SymbolGalleryButtonCommand)), SymbolButtonText, null, BtnsGallerySymbol_ExecuteEvent);
			FillCommandGallery(_drpDnGlrySymbol.ItemsSource, _btnsGallerySymbol, null);
		}

		private void DrpDwnGlryBreaks_ItemsSourceReady(object sender, EventArgs e)
		{
			// Categories depend on the enum's order. Any member whose value is at or above
			// cmdBtnBreakNextPage falls into category 2 and every lower one into category 1, so a
			// new page break member must be declared before cmdBtnBreakNextPage.
			if (_btnsGalleryBreaks == null)
				_btnsGalleryBreaks = CreateGalleryButtons(Enum.GetValues(typeof(BreakTypeButtonCommand)), BreakTypeButtonLabelText, _imgLstBreaks, BtnsGalleryBreak_ExecuteEvent);

			// Page, Column and Text Wrapping are page breaks (category 1), Next Page and
			// Continuous section breaks (category 2), as DrpDwnGlryBreaks_CategoriesReady defines.
			FillCommandGallery(_drpDwnGlryBreaks.ItemsSource, _btnsGalleryBreaks, btn =>
				btn.CommandID >= (uint)BreakTypeButtonCommand.cmdBtnBreakNextPage ? 2u : 1u);
		}

		private void BtnGlrySaveAs_ItemsSourceReady(object sender, EventArgs e)
		{
			// Built once and cached like the other galleries. Save-as images are taken from
			// _imgLstSaveAs by index, in the enum's order.
			if (_btnsGallerySaveAs == null)
				_btnsGallerySaveAs = CreateGalleryButtons(Enum.GetValues(typeof(SaveAsButtonCommand)), SaveAsButtonLabelText, _imgLstSaveAs, BtnsGallerySaveAs_ExecuteEvent);
			FillCommandGallery(_spltBtnGlrySaveAs.ItemsSource, _btnsGallerySaveAs, null);
		}

		private void SplitBtnGalleryPrint_ItemsSourceReady(object sender, EventArgs e)
		{
			// Built once and cached like the other galleries. Print images come from _imgLstPrint,
			// matched by index to PrintButtonCommand's order.
			if (_btnsGalleryPrint == null)
				_btnsGalleryPrint = CreateGalleryButtons(Enum.GetValues(typeof(PrintButtonCommand)), PrintButtonLabelText, _imgLstPrint, BtnsGalleryPrint_ExecuteEvent);
			FillCommandGallery(_spltBtnGlryPrint.ItemsSource, _btnsGalleryPrint, null);
		}

		#endregion
	}
}
