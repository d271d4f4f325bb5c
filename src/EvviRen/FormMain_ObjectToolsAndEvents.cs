/*
 * Runs the object tools ribbon group for the selected image, text frame or chart: properties
 * dialog, horizontal alignment, z-order and text wrap. The same partial class also handles the
 * form's lifecycle and the text control's events. The current frame lives in _objSel, which the
 * click, right-click and delete handlers refresh through GetSelectedObject and which every object
 * command reads. A change of insertion mode flows through SetObjectInsertionMode into
 * UpdateContextualObjectTabGroup, which shows or hides the tab group and re-syncs the wrap
 * toggles. Load builds the ribbon items before attaching their events, then restores the window
 * and opens any command-line file; closing asks to save a dirty document and stores the window
 * bounds.
 */
using RibbonLib;
using RibbonLib.Controls;
using RibbonLib.Controls.Events;
using RibbonLib.Interop;
using System;
using System.Drawing;
using System.Windows.Forms;
using EvviRen.Properties;
using ValneRa;
using TXTextControl;
using TXTextControl.DataVisualization;

namespace EvviRen
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Starting state of the merge field highlight toggle; FormMain_Load copies it into
		/// _tglBtnHighlightMergeFields.
		/// </summary>
		private bool _bHighlightFields = true;

		private string _strMergeDocPrefix = string.Empty;

		private string _strMergeDocPath = string.Empty;

		private StreamType _mergeStreamType = StreamType.MSWord;

		private string _strMergeExceptionMessage = string.Empty;

		/// <summary>
		/// Picks the attributes dialog by the runtime type of _objSel. Before opening a dialog it
		/// asks the matching collection for the item at the current selection and stops if there is
		/// none, so an _objSel the control no longer reports as selected opens nothing. Only an OK
		/// result marks the document dirty, and any exception from a dialog is swallowed, leaving
		/// the dirty flag as it was.
		/// </summary>
		private void BtnObjectProperties_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			if (_objSel == null)
			{
				return;
			}
			try
			{
				if (_objSel is TXTextControl.Image)
				{
					if (_textControl.Images.GetItem() == null)
					{
						return;
					}
					if (_textControl.ImageAttributesDialog() == DialogResult.OK)
					{
						_fileHandler.DocumentDirty = true;
					}
				}
				else if (_objSel is TextFrame)
				{
					if (_textControl.TextFrames.GetItem() == null)
					{
						return;
					}
					if (_textControl.TextFrameAttributesDialog() == DialogResult.OK)
					{
						_fileHandler.DocumentDirty = true;
					}
				}
				else
				{
					// A frame that is neither an image, a text frame nor a chart ends the command
					// without a dialog.
					if (!(_objSel is ChartFrame))
					{
						return;
					}
					if (_textControl.Charts.GetItem() == null)
					{
						return;
					}
					if (_textControl.ChartLayoutDialog() == DialogResult.OK)
					{
						_fileHandler.DocumentDirty = true;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Alignment is set straight on the selected frame; with no selection the call does
		/// nothing.
		/// </summary>
		private void SetSelectedObjHorAlign(TXTextControl.HorizontalAlignment align)
		{
			if (_objSel == null)
			{
				return;
			}
			_objSel.Alignment = align;
		}

		private void BtnObjArrangeAlignRight_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			SetSelectedObjHorAlign(TXTextControl.HorizontalAlignment.Right);
		}

		private void BtnObjArrangeAlignCenter_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			SetSelectedObjHorAlign(TXTextControl.HorizontalAlignment.Center);
		}

		private void BtnObjArrangeAlignLeft_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			SetSelectedObjHorAlign(TXTextControl.HorizontalAlignment.Left);
		}

		/// <summary>
		/// No toggle is set here. When a frame is selected, SetObjectInsertionMode ends in
		/// UpdateTextWrapToggleBtns, which turns on the toggle that matches the new mode; with no
		/// selection all wrap toggles stay off.
		/// </summary>
		private void BtnObjArrangeInFrontOfText_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			UntoggleTextWrapTglBtns();
			SetObjectInsertionMode(_objSel, FrameInsertionMode.AboveTheText);
		}

		private void BtnObjArrangeBehindText_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			UntoggleTextWrapTglBtns();
			SetObjectInsertionMode(_objSel, FrameInsertionMode.BelowTheText);
		}

		/// <summary>
		/// Shared by the four z-order buttons, which differ only in the ZOrder value passed in;
		/// with no selection nothing moves.
		/// </summary>
		private void SetSelectedObjZOrder(ZOrder zOrder)
		{
			if (_objSel == null)
			{
				return;
			}
			_objSel.ChangeZOrder(zOrder);
		}

		private void BtnObjArrangeBringToFront_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			SetSelectedObjZOrder(ZOrder.BringToFront);
		}

		private void BtnObjArrangeBringForward_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			SetSelectedObjZOrder(ZOrder.BringForward);
		}

		private void BtnObjArrangeSendBackward_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			SetSelectedObjZOrder(ZOrder.SendBackward);
		}

		private void BtnObjArrangeSendToBack_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			SetSelectedObjZOrder(ZOrder.SendToBack);
		}

		/// <summary>
		/// The five wrap handlers clear all wrap toggles and then set the clicked one, so they act
		/// as a radio group. SetObjectInsertionMode then recomputes the toggles from the frame's
		/// actual mode. With no selection it returns early, and the clicked toggle stays on.
		/// </summary>
		private void TglBtnObjArrangeWrapInFront_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			UntoggleTextWrapTglBtns();
			_tglBtnObjArrangeWrapInFront.BooleanValue = true;
			SetObjectInsertionMode(_objSel, FrameInsertionMode.AboveTheText);
		}

		private void TglBtnObjArrangeWrapBehind_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			UntoggleTextWrapTglBtns();
			_tglBtnObjArrangeWrapBehind.BooleanValue = true;
			SetObjectInsertionMode(_objSel, FrameInsertionMode.BelowTheText);
		}

		private void TglBtnObjArrangeWrapSquare_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			UntoggleTextWrapTglBtns();
			_tglBtnObjArrangeWrapSquare.BooleanValue = true;
			SetObjectInsertionMode(_objSel, FrameInsertionMode.DisplaceText);
		}

		private void TglBtnObjArrangeWrapTopBot_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			UntoggleTextWrapTglBtns();
			_tglBtnObjArrangeWrapTopBot.BooleanValue = true;
			SetObjectInsertionMode(_objSel, FrameInsertionMode.DisplaceCompleteLines);
		}

		private void TglBtnObjArrangeWrapInLine_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			UntoggleTextWrapTglBtns();
			_tglBtnObjArrangeWrapInLine.BooleanValue = true;
			SetObjectInsertionMode(_objSel, FrameInsertionMode.Inline);
		}

		/// <summary>
		/// Binds each field to its command id in the ribbon markup enum. This must run before
		/// AttachRibbonEvents_TabGrpObjectTools, which subscribes to these same instances. The text
		/// wrap drop-down gets no handler below; its five toggles carry the commands.
		/// </summary>
		private void CreateRibbonItems_TabGrpObjectTools()
		{
			_btnObjectProperties = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpObjectTools.cmdBtnObjectProperties);
			_btnObjArrangeSendToBack = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpObjectTools.cmdBtnObjArrangeSendToBack);
			_btnObjArrangeSendBackward = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpObjectTools.cmdBtnObjArrangeSendBackward);
			_btnObjArrangeBringForward = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpObjectTools.cmdBtnObjArrangeBringForward);
			_btnObjArrangeBringToFront = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpObjectTools.cmdBtnObjArrangeBringToFront);
			_btnObjArrangeBehindText = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpObjectTools.cmdBtnObjArrangeBehindText);
			_btnObjArrangeInFrontOfText = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpObjectTools.cmdBtnObjArrangeInFrontOfText);
			_btnObjArrangeAlignLeft = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpObjectTools.cmdBtnObjArrangeAlignLeft);
			_btnObjArrangeAlignCenter = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpObjectTools.cmdBtnObjArrangeAlignCenter);
			_btnObjArrangeAlignRight = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpObjectTools.cmdBtnObjArrangeAlignRight);
			_drpDnObjArrangeTextWrap = new RibbonDropDownButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpObjectTools.cmdDrpDnObjArrangeTextWrap);
			_tglBtnObjArrangeWrapInLine = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpObjectTools.cmdTglBtnObjArrangeWrapInLine);
			_tglBtnObjArrangeWrapTopBot = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpObjectTools.cmdTglBtnObjArrangeWrapTopBot);
			_tglBtnObjArrangeWrapSquare = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpObjectTools.cmdTglBtnObjArrangeWrapSquare);
			_tglBtnObjArrangeWrapBehind = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpObjectTools.cmdTglBtnObjArrangeWrapBehind);
			_tglBtnObjArrangeWrapInFront = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpObjectTools.cmdTglBtnObjArrangeWrapInFront);
		}

		private void AttachRibbonEvents_TabGrpObjectTools()
		{
			_btnObjectProperties.ExecuteEvent += BtnObjectProperties_ExecuteEvent;
			_btnObjArrangeSendToBack.ExecuteEvent += BtnObjArrangeSendToBack_ExecuteEvent;
			_btnObjArrangeSendBackward.ExecuteEvent += BtnObjArrangeSendBackward_ExecuteEvent;
			_btnObjArrangeBringForward.ExecuteEvent += BtnObjArrangeBringForward_ExecuteEvent;
			_btnObjArrangeBringToFront.ExecuteEvent += BtnObjArrangeBringToFront_ExecuteEvent;
			_btnObjArrangeBehindText.ExecuteEvent += BtnObjArrangeBehindText_ExecuteEvent;
			_btnObjArrangeInFrontOfText.ExecuteEvent += BtnObjArrangeInFrontOfText_ExecuteEvent;
			_btnObjArrangeAlignLeft.ExecuteEvent += BtnObjArrangeAlignLeft_ExecuteEvent;
			_btnObjArrangeAlignCenter.ExecuteEvent += BtnObjArrangeAlignCenter_ExecuteEvent;
			_btnObjArrangeAlignRight.ExecuteEvent += BtnObjArrangeAlignRight_ExecuteEvent;
			_tglBtnObjArrangeWrapInLine.ExecuteEvent += TglBtnObjArrangeWrapInLine_ExecuteEvent;
			_tglBtnObjArrangeWrapTopBot.ExecuteEvent += TglBtnObjArrangeWrapTopBot_ExecuteEvent;
			_tglBtnObjArrangeWrapSquare.ExecuteEvent += TglBtnObjArrangeWrapSquare_ExecuteEvent;
			_tglBtnObjArrangeWrapBehind.ExecuteEvent += TglBtnObjArrangeWrapBehind_ExecuteEvent;
			_tglBtnObjArrangeWrapInFront.ExecuteEvent += TglBtnObjArrangeWrapInFront_ExecuteEvent;
		}

		/// <summary>
		/// Masks out the MoveWithText and FixedOnPage position bits and tests what is left against
		/// zero. A frame whose mode holds only position bits, or none, gives false and keeps the
		/// object tools tab group hidden.
		/// </summary>
		private bool IsAnchoredOrFixedObjectSelected()
		{
			if (_objSel == null)
			{
				return false;
			}
			return (_objSel.InsertionMode & ~(FrameInsertionMode.MoveWithText | FrameInsertionMode.FixedOnPage)) != 0;
		}

		/// <summary>
		/// The wrap toggles are re-synced even when the tab group is being hidden, so they are
		/// already correct the next time it appears.
		/// </summary>
		private void UpdateContextualObjectTabGroup()
		{
			_tabGroupObjectTools.ContextAvailable = (IsAnchoredOrFixedObjectSelected() ? ContextAvailability.Available : ContextAvailability.NotAvailable);
			UpdateTextWrapToggleBtns();
		}

		/// <summary>
		/// _objSel is cleared first, so if Frames.GetItem throws it stays null rather than keeping
		/// the previously selected frame.
		/// </summary>
		private void GetSelectedObject()
		{
			_objSel = null;
			try
			{
				_objSel = _textControl.Frames.GetItem();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns only the wrap part of the mode, the same masking as
		/// IsAnchoredOrFixedObjectSelected. With no selection it reports Inline, so the inline
		/// toggle lights up.
		/// </summary>
		private FrameInsertionMode GetSelectedObjInsMode()
		{
			if (_objSel == null)
			{
				return FrameInsertionMode.Inline;
			}
			return _objSel.InsertionMode & ~(FrameInsertionMode.MoveWithText | FrameInsertionMode.FixedOnPage);
		}

		/// <summary>
		/// All toggles are cleared first, then at most one is set. A masked value that matches none
		/// of the five cases, such as a mix of wrap bits, leaves every toggle off.
		/// </summary>
		private void UpdateTextWrapToggleBtns()
		{
			UntoggleTextWrapTglBtns();
			switch (GetSelectedObjInsMode())
			{
			case FrameInsertionMode.Inline:
				_tglBtnObjArrangeWrapInLine.BooleanValue = true;
				break;
			case FrameInsertionMode.AboveTheText:
				_tglBtnObjArrangeWrapInFront.BooleanValue = true;
				break;
			case FrameInsertionMode.DisplaceCompleteLines:
				_tglBtnObjArrangeWrapTopBot.BooleanValue = true;
				break;
			case FrameInsertionMode.DisplaceText:
				_tglBtnObjArrangeWrapSquare.BooleanValue = true;
				break;
			case FrameInsertionMode.BelowTheText:
				_tglBtnObjArrangeWrapBehind.BooleanValue = true;
				break;
			}
		}

		/// <summary>
		/// Menu-item counterpart of the wrap toggles. A sender that is not a ToolStripMenuItem, or
		/// an item that is already checked, is ignored, so choosing the current mode again does not
		/// reapply it.
		/// </summary>
		private void SetSelectedObjectInsertionMode(object mnuItem, FrameInsertionMode insMode)
		{
			ToolStripMenuItem toolStripMenuItem = mnuItem as ToolStripMenuItem;
			if (toolStripMenuItem == null || toolStripMenuItem.Checked)
			{
				return;
			}
			SetObjectInsertionMode(_objSel, insMode);
			toolStripMenuItem.Checked = true;
		}

		/// <summary>
		/// Inline replaces the whole mode, dropping any position bits. Any other mode keeps the
		/// frame's position bits and swaps only the wrap part.
		/// </summary>
		private void SetObjectInsertionMode(FrameBase obj, FrameInsertionMode insMode)
		{
			if (obj == null)
			{
				return;
			}
			if (insMode == FrameInsertionMode.Inline)
			{
				obj.InsertionMode = insMode;
				UpdateContextualObjectTabGroup();
				return;
			}
			// Example: a frame at FixedOnPage | DisplaceText switched to BelowTheText keeps
			// FixedOnPage and becomes FixedOnPage | BelowTheText.
			FrameInsertionMode frameInsertionMode = obj.InsertionMode & (FrameInsertionMode.MoveWithText | FrameInsertionMode.FixedOnPage);
			// No position bit set is treated as the inline case, so a frame leaving inline
			// placement is anchored with MoveWithText.
			if (frameInsertionMode == FrameInsertionMode.Inline)
			{
				frameInsertionMode = FrameInsertionMode.MoveWithText;
			}
			obj.InsertionMode = (frameInsertionMode | insMode);
			UpdateContextualObjectTabGroup();
		}

		private void UntoggleTextWrapTglBtns()
		{
			_tglBtnObjArrangeWrapInLine.BooleanValue = false;
			_tglBtnObjArrangeWrapTopBot.BooleanValue = false;
			_tglBtnObjArrangeWrapSquare.BooleanValue = false;
			_tglBtnObjArrangeWrapBehind.BooleanValue = false;
			_tglBtnObjArrangeWrapInFront.BooleanValue = false;
		}

		/// <summary>
		/// The ruler bars are bound in InitializeComponent. Only the first command line
		/// argument is used, and it is opened later in Load, once the ribbon and the settings are
		/// ready.
		/// </summary>
		public FormMain(string[] args)
		{
			InitializeComponent();
			_textControl.StatusBar = _statusBar;
			_fileHandler = new FileHandler(this, _textControl);
			_fileDragDrop = new FileDragDropHandler();
			if (args.Length > 0)
			{
				_fileHandler.DocumentFileName = args[0];
				_loadFileOnCreate = true;
			}
		}

		/// <summary>
		/// The order matters. Ribbon items must exist before their events are attached and before
		/// the zoom, view and field toggles below are read or set. RecentFiles must be assigned
		/// before InitRecentFiles.
		/// </summary>
		private void FormMain_Load(object sender, EventArgs e)
		{
			Text = ProductName;
			CreateRibbonItems();
			AttachRibbonEvents();
			InitRecentItems();
			InitInputFormatDependentControls();
			LoadAppSettings();
			AttachTextControlEvents();
			// Called directly to fill the style gallery once at startup; the handler never reads
			// its arguments, so nulls are passed.
			TextControl_FormattingStyleListChanged(null, null);
			_fileHandler.RecentFiles = _recentItemsList;
			_fileHandler.InitRecentFiles();
			UpdateZoomCheckBoxes();
			_btnProofing.Enabled = false;
			_tglBtnTblViewGridlines.BooleanValue = _textControl.Tables.GridLines;
			_tglBtnShowTextFrameMarkerLines.BooleanValue = _textControl.TextFrameMarkerLines;
			_tglBtnHighlightMergeFields.BooleanValue = _bHighlightFields;
			_tglBtnShowBookmarkMarkers.BooleanValue = _textControl.DocumentTargetMarkers;
			SelectCurrentStyleItem();
			LoadTXSpellAssembly();
			ToggleFieldDisplayButtons();
			if (_loadFileOnCreate)
			{
				// If the command-line file fails to open, Load returns here and skips the dirty
				// reset and UpdateGUIState below.
				if (!_fileHandler.FileOpen())
				{
					return;
				}
				// The window title switches to the document's print name only if a file name is
				// still set; otherwise it stays ProductName.
				if (_fileHandler.DocumentFileName != "")
				{
					Text = _fileHandler.PrintDocumentName;
				}
			}
			// A new or just opened document starts as unchanged.
			_fileHandler.DocumentDirty = false;
			UpdateGUIState();
		}

		/// <summary>
		/// A false answer from FileSaveQuestion cancels the close. The window settings are saved
		/// either way, even when the form stays open.
		/// </summary>
		private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (_fileHandler.DocumentDirty)
			{
				e.Cancel = !FileSaveQuestion();
			}
			SaveAppSettings();
		}

		private void TextControl_GotFocus(object sender, EventArgs e)
		{
			UpdateGUIState();
		}

		/// <summary>
		/// Any edit in the text control marks the document dirty before the ribbon state is
		/// refreshed.
		/// </summary>
		private void TextControl_Changed(object sender, EventArgs e)
		{
			_fileHandler.DocumentDirty = true;
			UpdateGUIState();
		}

		private void TextControl_HeaderFooterActivated(object sender, HeaderFooterEventArgs e)
		{
			UpdateGUIState();
		}

		private void TextControl_HeaderFooterDeactivated(object sender, HeaderFooterEventArgs e)
		{
			UpdateGUIState();
		}

		/// <summary>
		/// The table tab group is updated first, then the shared ribbon state.
		/// </summary>
		private void TextControl_InputPositionChanged(object sender, EventArgs e)
		{
			UpdateContextualTableTabGroup();
			UpdateGUIState();
		}

		/// <summary>
		/// A click may select or deselect a frame, so the selection is read again before the
		/// contextual tabs are updated.
		/// </summary>
		private void TextControl_Click(object sender, EventArgs e)
		{
			GetSelectedObject();
			UpdateContextualTabs();
		}

		/// <summary>
		/// Every shortcut needs an exact modifier set: Insert with no modifier, or Ctrl alone with
		/// A, S or O. Any extra Alt or Shift lets the key pass through unhandled.
		/// </summary>
		private void TextControl_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
			case Keys.Insert:
				if (e.Control || e.Alt || e.Shift)
				{
					break;
				}
				// Insert flips between Overwrite and InsertText; a mode other than Overwrite
				// becomes Overwrite.
				_textControl.InsertionMode = ((_textControl.InsertionMode != InsertionMode.Overwrite) ? InsertionMode.Overwrite : InsertionMode.InsertText);
				break;
			case Keys.A:
				if (e.Control && !e.Alt && !e.Shift)
				{
					_textControl.SelectAll();
				}
				break;
			case Keys.S:
				if (!e.Control || e.Alt || e.Shift)
				{
					break;
				}
				try
				{
					// A save failure is reported in a message box instead of propagating out of
					// the key handler.
					_fileHandler.FileSave();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Error saving document", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				break;
			case Keys.O:
				// The open dialog runs only when the document is clean or the user agrees to the
				// save question. The file name is cleared so that FileOpen does not reopen the
				// current file, and given back if opening is cancelled or fails.
				if (e.Control && !e.Alt && !e.Shift && (!_fileHandler.DocumentDirty || FileSaveQuestion()))
				{
					string strFileName = _fileHandler.DocumentFileName;
					_fileHandler.DocumentFileName = string.Empty;
					if (!_fileHandler.FileOpen())
						_fileHandler.DocumentFileName = strFileName;
				}
				break;
			}
		}

		/// <summary>
		/// Clears the gallery first so that rebuilding it after a style change does not duplicate
		/// entries. All styles go into category 1, in the order the input format lists them.
		/// </summary>
		private void TextControl_FormattingStyleListChanged(object sender, EventArgs e)
		{
			IUICollection itemsSource = _spltBtnGlryStyles.ItemsSource;
			itemsSource.Clear();
			foreach (string styleName in _textControl.InputFormat.StyleNames)
			{
				itemsSource.Add(new GalleryItemPropertySet
				{
					Label = styleName,
					CategoryID = 1u
				});
			}
		}

		/// <summary>
		/// Reads the chart from the Charts collection rather than from the event arguments. The
		/// MSChartProxy is replaced only when a chart is found, while _objSel takes the result even
		/// when it is null.
		/// </summary>
		private void TextControl_ChartClicked(object sender, ChartEventArgs e)
		{
			ChartFrame chartFrame = _textControl.Charts.GetItem();
			if (chartFrame != null)
			{
				_chartCur = new MSChartProxy(chartFrame);
			}
			_objSel = chartFrame;
			UpdateContextualTabs();
		}

		private void TextControl_ImageClicked(object sender, ImageEventArgs e)
		{
			GetSelectedObject();
			UpdateContextualTabs();
		}

		/// <summary>
		/// After a delete the selection is read again, so _objSel does not keep the removed image.
		/// </summary>
		private void TextControl_ImageDeleted(object sender, ImageEventArgs e)
		{
			GetSelectedObject();
			UpdateContextualTabs();
		}

		private void TextControl_TextFrameClicked(object sender, TextFrameEventArgs e)
		{
			GetSelectedObject();
			UpdateContextualTabs();
		}

		private void TextControl_TextFrameDeleted(object sender, TextFrameEventArgs e)
		{
			GetSelectedObject();
			UpdateContextualTabs();
		}

		/// <summary>
		/// Selection and tabs are refreshed before the context menu opens, so its commands act on
		/// the frame that was right-clicked.
		/// </summary>
		private void TextControl_ChartRightClicked(object sender, ChartEventArgs e)
		{
			GetSelectedObject();
			UpdateContextualTabs();
			ShowChartContextMenu();
		}

		private void TextControl_TextFrameRightClicked(object sender, TextFrameEventArgs e)
		{
			GetSelectedObject();
			UpdateContextualTabs();
			ShowTextFrameContextMenu();
		}

		/// <summary>
		/// Only the object tools tab group is refreshed here, not the whole set of contextual tabs.
		/// </summary>
		private void TextControl_TextFrameDeactivated(object sender, TextFrameEventArgs e)
		{
			GetSelectedObject();
			UpdateContextualObjectTabGroup();
		}

		private void TextControl_ImageRightClicked(object sender, ImageEventArgs e)
		{
			GetSelectedObject();
			UpdateContextualTabs();
			ShowImageContextMenu();
		}

		/// <summary>
		/// A document link jumps to its target inside the current document; hypertext links go to
		/// OpenHyperLink instead.
		/// </summary>
		private void TextControl_DocumentLinkClicked(object sender, DocumentLinkEventArgs e)
		{
			e.DocumentLink.DocumentTarget.ScrollTo();
		}

		private void TextControl_HypertextLinkClicked(object sender, HypertextLinkEventArgs e)
		{
			OpenHyperLink(e.HypertextLink.Target);
		}

		/// <summary>
		/// Clears the chart proxy and the selection outright rather than asking the control for
		/// them, and hides the chart tools group before the shared tab update runs.
		/// </summary>
		private void TextControl_ChartDeleted(object sender, ChartEventArgs e)
		{
			_chartCur = null;
			_objSel = null;
			_tabGroupChartTools.ContextAvailable = ContextAvailability.NotAvailable;
			UpdateContextualTabs();
		}

		/// <summary>
		/// Double-clicking the horizontal ruler opens the text control's tab dialog.
		/// </summary>
		private void RulerBarHor_DoubleClick(object sender, EventArgs e)
		{
			_textControl.TabDialog();
		}

		/// <summary>
		/// The drop is ignored unless DragEnter accepted the files. Yes saves and then opens, No
		/// throws away the changes, and Cancel keeps the current document. A save cancelled after
		/// Yes keeps the current document as well.
		/// </summary>
		private void TextControl_DragDrop(object sender, DragEventArgs e)
		{
			if (!_fileDragDrop.CanDrop)
			{
				return;
			}
			if (_fileHandler.DocumentDirty)
			{
				switch (MessageBox.Show("Save changes to " + _fileHandler.DocumentTitle + "?", "Question", MessageBoxButtons.YesNoCancel))
				{
				case DialogResult.Yes:
					_fileHandler.FileSave();
					// An empty file name means the save dialog was dismissed, so nothing is lost.
					if (_fileHandler.DocumentFileName == "")
						return;
					break;
				case DialogResult.Cancel:
					return;
				}
			}
			// A file that fails to open leaves the current document with its own name.
			string strFileName = _fileHandler.DocumentFileName;
			_fileHandler.DocumentFileName = _fileDragDrop.FileName;
			if (!_fileHandler.FileOpen())
				_fileHandler.DocumentFileName = strFileName;
		}

		/// <summary>
		/// Reset drops the result of any earlier drag before the new file list is checked. DragOver
		/// and DragDrop only read what this check leaves in _fileDragDrop.
		/// </summary>
		private void TextControl_DragEnter(object sender, DragEventArgs e)
		{
			_fileDragDrop.Reset();
			_fileDragDrop.CheckDraggedFiles((string[])e.Data.GetData(DataFormats.FileDrop));
		}

		/// <summary>
		/// Only an accepted drag gets an effect from the handler; otherwise e.Effect is left
		/// untouched.
		/// </summary>
		private void TextControl_DragOver(object sender, DragEventArgs e)
		{
			if (_fileDragDrop.CanDrop)
			{
				e.Effect = _fileDragDrop.GetDragDropEffect(e.AllowedEffect);
			}
		}

		private void BtnHelp_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			About();
		}

		/// <summary>
		/// The three contextual tab groups are created before the tab builders run, and the object
		/// tools builder comes last. AttachRibbonEvents follows the same order, so every item it
		/// subscribes to already exists.
		/// </summary>
		private void CreateRibbonItems()
		{
			_btnHelp = new RibbonHelpButton(_ribbonMain, HelpButtonCommandID);
			_tabGroupTableTools = new RibbonTabGroup(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdTabGrpTableTools);
			_tabGroupChartTools = new RibbonTabGroup(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpChartTools.cmdTabGrpChartTools);
			_tabGroupObjectTools = new RibbonTabGroup(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpObjectTools.cmdTabGrpObjectTools);
			CreateRibbonItems_TabHome();
			CreateRibbonItems_TabInsert();
			CreateRibbonItems_TabPageLayout();
			CreateRibbonItems_TabMailings();
			CreateRibbonItems_TabView();
			CreateRibbonItems_ApplicationMenu();
			CreateRibbonItems_TabGrpTableTools();
			CreateRibbonItems_TabGrpChartTools();
			CreateRibbonItems_TabGrpObjectTools();
		}

		private void AttachRibbonEvents()
		{
			_btnHelp.ExecuteEvent += BtnHelp_ExecuteEvent;
			AttachRibbonEvents_TabHome();
			AttachRibbonEvents_TabInsert();
			AttachRibbonEvents_TabPageLayout();
			AttachRibbonEvents_TabMailings();
			AttachRibbonEvents_TabView();
			AttachRibbonEvents_ApplicationMenu();
			AttachRibbonEvents_TabGrpTableTools();
			AttachRibbonEvents_TabGrpChartTools();
			AttachRibbonEvents_TabGrpObjectTools();
		}

		/// <summary>
		/// Shared refresh run on focus, edits, input position and header or footer changes. The
		/// header and footer remove buttons are enabled only while one exists.
		/// </summary>
		private void UpdateGUIState()
		{
			UpdateCopyPaste();
			UpdateUndoRedo();
			UpdateViewCheckBoxes();
			UpdateLinkButtons();
			_btnRemoveHeader.Enabled = HeaderExists();
			_btnRemoveFooter.Enabled = FooterExists();
		}

		/// <summary>
		/// Edit hyperlink is enabled at either a hypertext link or a document link; edit bookmark
		/// only at a document target. An exception leaves both buttons as they were.
		/// </summary>
		private void UpdateLinkButtons()
		{
			try
			{
				_btnEditHyperlink.Enabled = (_textControl.HypertextLinks.GetItem() != null || _textControl.DocumentLinks.GetItem() != null);
				_btnEditBookmark.Enabled = (_textControl.DocumentTargets.GetItem() != null);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Passing null as the exception builds a list holding only null, so every non-null button
		/// in the array is cleared.
		/// </summary>
		private void UntoggleToggleButtons(RibbonToggleButton[] btns)
		{
			UntoggleToggleButtons(btns, (RibbonToggleButton)null);
		}

		private void UntoggleToggleButtons(RibbonToggleButton[] buttons, RibbonToggleButton exceptThisOne)
		{
			UntoggleToggleButtons(buttons, new System.Collections.Generic.List<RibbonToggleButton>(new RibbonToggleButton[1]
			{
				exceptThisOne
			}));
		}

		/// <summary>
		/// All three overloads end here: each button not in exceptThese gets BooleanValue false,
		/// and the excepted ones keep their state.
		/// </summary>
		private void UntoggleToggleButtons(RibbonToggleButton[] buttons, System.Collections.Generic.List<RibbonToggleButton> exceptThese)
		{
			foreach (RibbonToggleButton ribbonToggleButton in buttons)
			{
				if (!exceptThese.Contains(ribbonToggleButton))
				{
					ribbonToggleButton.BooleanValue = false;
				}
			}
		}

		private void UntoggleCheckboxes(RibbonCheckBox[] chk)
		{
			UntoggleCheckboxes(chk, (RibbonCheckBox)null);
		}

		private void UntoggleCheckboxes(RibbonCheckBox[] checkBoxes, RibbonCheckBox exceptThisOne)
		{
			UntoggleCheckboxes(checkBoxes, new System.Collections.Generic.List<RibbonCheckBox>(new RibbonCheckBox[1]
			{
				exceptThisOne
			}));
		}

		/// <summary>
		/// Same scheme as the toggle button overloads, applied to ribbon check boxes.
		/// </summary>
		private void UntoggleCheckboxes(RibbonCheckBox[] checkBoxes, System.Collections.Generic.List<RibbonCheckBox> exceptThese)
		{
			foreach (RibbonCheckBox ribbonCheckBox in checkBoxes)
			{
				if (!exceptThese.Contains(ribbonCheckBox))
				{
					ribbonCheckBox.BooleanValue = false;
				}
			}
		}

		/// <summary>
		/// Opens the chart type form for the chart at the current selection. An OK result marks the
		/// document dirty, and any exception is shown with the product name as the caption.
		/// </summary>
		private void FormatChart()
		{
			try
			{
				FrmChartType frmChartType = new FrmChartType(_textControl.Charts.GetItem(), _textControl);
				if (frmChartType.ShowDialog() == DialogResult.OK)
				{
					_fileHandler.DocumentDirty = true;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, ProductName);
			}
		}

		/// <summary>
		/// Manual start position makes Windows honour the stored Location instead of placing the
		/// window itself. Size and location are set before WindowState, so a maximized window
		/// restores to the stored bounds.
		/// </summary>
		private void LoadAppSettings()
		{
			StartPosition = FormStartPosition.Manual;
			Size = Settings.Default.LastWindowSize;
			Location = Settings.Default.LastWindowPos;
			WindowState = Settings.Default.LastWindowState;
		}

		/// <summary>
		/// A maximized or minimized window stores its restore bounds instead, and its state, so a
		/// window reopened maximized gets back its normal size when it is restored.
		/// </summary>
		private void SaveAppSettings()
		{
			if (WindowState == FormWindowState.Normal)
			{
				Settings.Default.LastWindowPos = new Point(Left, Top);
				Settings.Default.LastWindowSize = new Size(Width, Height);
			}
			else
			{
				Settings.Default.LastWindowPos = new Point(RestoreBounds.Left, RestoreBounds.Top);
				Settings.Default.LastWindowSize = new Size(RestoreBounds.Width, RestoreBounds.Height);
			}
			// A minimized window is reopened in its normal state.
			Settings.Default.LastWindowState = WindowState == FormWindowState.Minimized ? FormWindowState.Normal : WindowState;
			// Writes the three values to the user settings store so LoadAppSettings finds them on
			// the next start.
			Settings.Default.Save();
		}
	}
}
