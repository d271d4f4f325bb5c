/*
 * Handles the ribbon commands of the View and Page Layout tabs, plus the text-frame, chart and
 * image context menus, and forwards each to the TX Text Control instance `_textControl`. Each tab
 * has a pair of methods: CreateRibbonItems_* builds the ribbon controls from command IDs, and
 * AttachRibbonEvents_* wires their handlers. The Create call must come first, because Attach
 * dereferences the fields that Create fills. Handlers that open a section-format dialog set
 * `_fileHandler.DocumentDirty` only when the dialog returns OK, and they show any exception in a
 * message box captioned with ProductName. FontControlState snapshots a ribbon font control and
 * later reports which of its properties changed, as a bit set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TXTextControl;
using RibbonLib;
using RibbonLib.Controls;
using RibbonLib.Controls.Events;
using RibbonLib.Interop;

namespace EvviRen
{
	public partial class FormMain : Form
	{

		#region legacy ribbon control stuff

		#region enums

		/// <summary>
		/// Eight members with implicit values 0 through 7, so a member cast to int can index an
		/// eight-slot array.
		/// </summary>
		private enum BorderButton
		{
			Left,
			Top,
			Right,
			Bottom,
			Outside,
			All,
			InsideHor,
			InsideVert
		}

		#endregion

		#region fields

		/// <summary>
		/// Twenty single-character strings, one per symbol button slot.
		/// </summary>
		private static string[] SymbolButtonText = { "™", "ß", "€", "£", "¥", "©", "®", "±", "≠", "≤", "≥", "÷", "×", "∞", "µ", "α", "π", "Ω", "∑", "☺" };
		/// <summary>
		/// Six labels in a fixed order, with "Other Formats" last.
		/// </summary>
		private static string[] SaveAsButtonLabelText = {
		"Word 97 – 2003 Document (*.doc)",
		"Word Document (*.docx)",
		"Rich Text Format (*.rtf)",
		"Adobe PDF Document (*.pdf)",
		"Hypertext Markup Language (*.html)",
		"Other Formats" };

		#endregion

		#endregion

		/// <summary>
		/// A value-type snapshot of a RibbonFontControl's nine properties. Call CopyValues to take
		/// the snapshot, then call CompareTo later to learn which properties have changed since
		/// then.
		/// </summary>
		internal struct FontControlState
		{

			#region fields

			public string Family;
			public decimal Size;
			public FontProperties Bold;
			public FontProperties Italic;
			public FontUnderline Underline;
			public FontProperties Strikethrough;
			public FontVerticalPosition VerticalPositioning;
			public Color BackgroundColor;
			public Color ForegroundColor;

			#endregion

			#region properties

			/// <summary>
			/// Each property has its own bit, so several differences can be ORed into one value.
			/// The highest flag, 0x0100, fits easily in the ushort base type.
			/// </summary>
			[Flags]
			public enum Difference : ushort
			{
				None = 0x0000,
				Family = 0x0001,
				Size = 0x0002,
				Bold = 0x0004,
				Italic = 0x0008,
				Underline = 0x0010,
				Strikethrough = 0x0020,
				VerticalPositioning = 0x0040,
				BackgroundColor = 0x0080,
				ForegroundColor = 0x0100
			}

			#endregion

			#region methods

			/// <summary>
			/// Overwrites all nine fields with the control's current values; the snapshot then
			/// reads as equal to the control until one of them changes.
			/// </summary>
			public void CopyValues(RibbonFontControl fntCntrl)
			{
				Family = fntCntrl.Family;
				Size = fntCntrl.Size;
				Bold = fntCntrl.Bold;
				Italic = fntCntrl.Italic;
				Underline = fntCntrl.Underline;
				Strikethrough = fntCntrl.Strikethrough;
				VerticalPositioning = fntCntrl.VerticalPositioning;
				BackgroundColor = fntCntrl.BackgroundColor;
				ForegroundColor = fntCntrl.ForegroundColor;
			}

			/// <summary>
			/// Compares each of the nine properties against the snapshot and sets one flag per
			/// mismatch. For example, if only the size and bold state changed, the result is
			/// Size|Bold = 0x0002|0x0004 = 0x0006. None (0) means nothing differs.
			/// </summary>
			public Difference CompareTo(RibbonFontControl fntCntrl)
			{
				// Starts from the empty set; the checks below only add bits and never clear them.
				Difference varDiff = 0;

				if (fntCntrl.Family != Family)
					varDiff |= Difference.Family;

				if (fntCntrl.Size != Size)
					varDiff |= Difference.Size;

				if (fntCntrl.Bold != Bold)
					varDiff |= Difference.Bold;

				if (fntCntrl.Italic != Italic)
					varDiff |= Difference.Italic;

				if (fntCntrl.Underline != Underline)
					varDiff |= Difference.Underline;

				if (fntCntrl.Strikethrough != Strikethrough)
					varDiff |= Difference.Strikethrough;

				if (fntCntrl.VerticalPositioning != VerticalPositioning)
					varDiff |= Difference.VerticalPositioning;

				if (fntCntrl.BackgroundColor != BackgroundColor)
					varDiff |= Difference.BackgroundColor;

				if (fntCntrl.ForegroundColor != ForegroundColor)
					varDiff |= Difference.ForegroundColor;

				return varDiff;
			}

			#endregion

		}

		#region Chart Text Wrapping

		/// <summary>
		/// Each wrapping menu item passes its own FrameInsertionMode to the shared
		/// SetSelectedObjectInsertionMode helper, so the three handlers differ only in the mode
		/// they pass.
		/// </summary>
		private void MnuItem_contextMenu_Charts_textWrapping_square_Click(object sender, EventArgs e)
		{
			SetSelectedObjectInsertionMode(sender, FrameInsertionMode.DisplaceText);
		}

		private void MnuItem_contextMenu_Charts_textWrapping_behindText_Click(object sender, EventArgs e)
		{
			SetSelectedObjectInsertionMode(sender, FrameInsertionMode.BelowTheText);
		}

		private void MnuItem_contextMenu_Charts_textWrapping_inFrontOfText_Click(object sender, EventArgs e)
		{
			SetSelectedObjectInsertionMode(sender, FrameInsertionMode.AboveTheText);
		}

		#endregion
		#region Context Menu's

		/// <summary>
		/// Opens the text-frame menu only when a text frame is current; with none, the plain text
		/// menu opens instead. If GetItem throws, the text-frame menu still opens. The cursor's
		/// screen position is converted to form client coordinates, because Show positions the menu
		/// relative to the form.
		/// </summary>
		private void ShowTextFrameContextMenu()
		{
			try
			{
				if (_textControl.TextFrames.GetItem() == null)
					_contextMenu_Text.Show(this, PointToClient(System.Windows.Forms.Cursor.Position));
				else
					_contextMenu_TextFrames.Show(this, PointToClient(System.Windows.Forms.Cursor.Position));
			}
			catch
			{
				_contextMenu_TextFrames.Show(this, PointToClient(System.Windows.Forms.Cursor.Position));
			}
		}

		/// <summary>
		/// Same decision as the text-frame version, applied to charts: no current chart gives the
		/// text menu, and an exception falls back to the chart menu.
		/// </summary>
		private void ShowChartContextMenu()
		{
			try
			{
				if (_textControl.Charts.GetItem() == null)
					_contextMenu_Text.Show(this, PointToClient(System.Windows.Forms.Cursor.Position));
				else
					_contextMenu_Chart.Show(this, PointToClient(System.Windows.Forms.Cursor.Position));
			}
			catch
			{
				_contextMenu_Chart.Show(this, PointToClient(System.Windows.Forms.Cursor.Position));
			}
		}

		/// <summary>
		/// Opens unconditionally, with no check for a current image.
		/// </summary>
		private void ShowImageContextMenu()
		{
			_contextMenu_Images.Show(this, PointToClient(System.Windows.Forms.Cursor.Position));
		}

		#endregion


		#region Spelling

		/// <summary>
		/// Turning the toggle on enables spell checking only when `_miSpellChk_OptionsDialog`
		/// exists. Otherwise it shows FrmTXSpellAd modally and then forces the toggle back off, so
		/// the button never shows "on" while checking is inactive. Turning it off disables checking
		/// and the proofing button, again only when that field is non-null.
		/// </summary>
		private void TglBtnSpellCheck_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			RibbonToggleButton btn = sender as RibbonToggleButton;
			// A sender other than a RibbonToggleButton is ignored.
			if (btn == null)
				return;

			if (btn.BooleanValue)
			{
				if (_miSpellChk_OptionsDialog != null)
				{
					_btnProofing.Enabled = true;
					_textControl.IsSpellCheckingEnabled = true;
				}
				else
				{
					FrmTXSpellAd adWindow = new FrmTXSpellAd();
					adWindow.ShowDialog();
					// Resetting after the modal dialog closes keeps the toggle consistent with
					// `_textControl.IsSpellCheckingEnabled`, which stays unchanged on this path.
					btn.BooleanValue = false;
				}
			}
			else
			{
				if (_miSpellChk_OptionsDialog != null)
				{
					_btnProofing.Enabled = false;
					_textControl.IsSpellCheckingEnabled = false;
				}
			}
		}

		/// <summary>
		/// Enables spell checking first if it is off, so the dialog always runs with checking
		/// active, even when the toggle was off.
		/// </summary>
		private void BtnProofing_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			if (!_textControl.IsSpellCheckingEnabled)
				_textControl.IsSpellCheckingEnabled = true;

			_textControl.SpellCheckDialog();
		}

		#endregion


		#region Visibility

		/// <summary>
		/// The three visibility handlers copy the check box state straight onto one UI element
		/// each; UpdateViewCheckBoxes does the reverse copy.
		/// </summary>
		private void ChkStatusBar_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			RibbonCheckBox chkBox = sender as RibbonCheckBox;
			if (chkBox == null)
				return;

			_statusBar.Visible = chkBox.BooleanValue;
		}

		private void ChkRulerVert_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			RibbonCheckBox chkBox = sender as RibbonCheckBox;
			if (chkBox == null)
				return;

			_rulerBarVert.Visible = chkBox.BooleanValue;
		}

		private void ChkRulerHor_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			RibbonCheckBox chkBox = sender as RibbonCheckBox;
			if (chkBox == null)
				return;

			_rulerBarHor.Visible = chkBox.BooleanValue;
		}


		/// <summary>
		/// Makes the zoom check boxes behave like a radio group. Checking one clears the others
		/// through UntoggleCheckboxes and sets the matching zoom percentage. For example,
		/// cmdChkZoom_150 sets ZoomFactor to 150.
		/// </summary>
		private void ChkZoom_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			RibbonCheckBox chkBox = sender as RibbonCheckBox;
			if (chkBox == null)
				return;

			// CommandID is the uint passed when the check box was created in
			// CreateRibbonItems_TabView, so the cast recovers which zoom box fired.
			RibbonMarkupCommand_TabView cmdID = (RibbonMarkupCommand_TabView)chkBox.CommandID;

			if (chkBox.BooleanValue)
			{
				UntoggleCheckboxes(_chkZoom, chkBox);

				// A command ID not listed here leaves the zoom factor unchanged, even though the
				// other boxes have already been cleared.
				switch (cmdID)
				{
					case RibbonMarkupCommand_TabView.cmdChkZoom_025:
						_textControl.ZoomFactor = 25;
						break;

					case RibbonMarkupCommand_TabView.cmdChkZoom_050:
						_textControl.ZoomFactor = 50;
						break;

					case RibbonMarkupCommand_TabView.cmdChkZoom_075:
						_textControl.ZoomFactor = 75;
						break;

					case RibbonMarkupCommand_TabView.cmdChkZoom_100:
						_textControl.ZoomFactor = 100;
						break;

					case RibbonMarkupCommand_TabView.cmdChkZoom_150:
						_textControl.ZoomFactor = 150;
						break;

					case RibbonMarkupCommand_TabView.cmdChkZoom_200:
						_textControl.ZoomFactor = 200;
						break;

					case RibbonMarkupCommand_TabView.cmdChkZoom_400:
						_textControl.ZoomFactor = 400;
						break;
				}
			}
			else
			{
				// Unchecking the active box just re-checks it, so one zoom level always stays
				// selected through user clicks.
				chkBox.BooleanValue = true;
			}
		}

		/// <summary>
		/// Syncs the zoom check boxes with the text control's current zoom factor.
		/// </summary>
		private void UpdateZoomCheckBoxes()
		{
			// Clears every box first, so a zoom factor with no matching box, such as 120, leaves
			// all of them unchecked.
			foreach (RibbonCheckBox chk in _chkZoom)
				chk.BooleanValue = false;

			// Only the exact percentages 25, 50, 75, 100, 150, 200 and 400 map to a box; the
			// mapping must stay in step with the switch in ChkZoom_ExecuteEvent.
			switch (_textControl.ZoomFactor)
			{
				case 25:
					_chkZoom[(int)ZoomButton._025].BooleanValue = true;
					break;

				case 50:
					_chkZoom[(int)ZoomButton._050].BooleanValue = true;
					break;

				case 75:
					_chkZoom[(int)ZoomButton._075].BooleanValue = true;
					break;

				case 100:
					_chkZoom[(int)ZoomButton._100].BooleanValue = true;
					break;

				case 150:
					_chkZoom[(int)ZoomButton._150].BooleanValue = true;
					break;

				case 200:
					_chkZoom[(int)ZoomButton._200].BooleanValue = true;
					break;

				case 400:
					_chkZoom[(int)ZoomButton._400].BooleanValue = true;
					break;
			}
		}

		private void BtnDraft_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			_textControl.ViewMode = ViewMode.Draft;
		}

		private void BtnPrintLayout_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			_textControl.ViewMode = ViewMode.PrintLayout;
		}

		/// <summary>
		/// Builds every View tab control from its command ID. The zoom boxes go into an array
		/// indexed by ZoomButton, so the handlers can address them by enum.
		/// </summary>
		private void CreateRibbonItems_TabView()
		{
			_btnPrintLayout		= new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabView.cmdBtnPrintLayout);
			_btnDraft		= new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabView.cmdBtnDraft);

			// The array length comes from the ZoomButton enum, which has a member for each slot
			// below.
			_chkZoom		= new RibbonCheckBox[Enum.GetValues(typeof(ZoomButton)).Length];
			_chkZoom[(int)ZoomButton._025]	= new RibbonCheckBox(_ribbonMain, (uint)RibbonMarkupCommand_TabView.cmdChkZoom_025);
			_chkZoom[(int)ZoomButton._050]	= new RibbonCheckBox(_ribbonMain, (uint)RibbonMarkupCommand_TabView.cmdChkZoom_050);
			_chkZoom[(int)ZoomButton._075]	= new RibbonCheckBox(_ribbonMain, (uint)RibbonMarkupCommand_TabView.cmdChkZoom_075);
			_chkZoom[(int)ZoomButton._100]	= new RibbonCheckBox(_ribbonMain, (uint)RibbonMarkupCommand_TabView.cmdChkZoom_100);
			_chkZoom[(int)ZoomButton._150]	= new RibbonCheckBox(_ribbonMain, (uint)RibbonMarkupCommand_TabView.cmdChkZoom_150);
			_chkZoom[(int)ZoomButton._200]	= new RibbonCheckBox(_ribbonMain, (uint)RibbonMarkupCommand_TabView.cmdChkZoom_200);
			_chkZoom[(int)ZoomButton._400]	= new RibbonCheckBox(_ribbonMain, (uint)RibbonMarkupCommand_TabView.cmdChkZoom_400);

			_chkRulerHor	= new RibbonCheckBox(_ribbonMain, (uint)RibbonMarkupCommand_TabView.cmdChkRulerHor);
			_chkRulerVert	= new RibbonCheckBox(_ribbonMain, (uint)RibbonMarkupCommand_TabView.cmdChkRulerVert);
			_chkStatusBar	= new RibbonCheckBox(_ribbonMain, (uint)RibbonMarkupCommand_TabView.cmdChkStatusBar);

			_btnProofing	= new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabView.cmdBtnProofing);
			_tglBtnSpellCheck = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabView.cmdTglBtnSpellCheck);
		}

		/// <summary>
		/// Subscribes the View tab handlers. All seven zoom boxes share ChkZoom_ExecuteEvent, which
		/// tells them apart by CommandID. Calling this twice would subscribe every handler twice.
		/// </summary>
		private void AttachRibbonEvents_TabView()
		{
			_btnPrintLayout.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnPrintLayout_ExecuteEvent);
			_btnDraft.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnDraft_ExecuteEvent);

			_chkZoom[(int)ZoomButton._025].ExecuteEvent += new EventHandler<ExecuteEventArgs>(ChkZoom_ExecuteEvent);
			_chkZoom[(int)ZoomButton._050].ExecuteEvent += new EventHandler<ExecuteEventArgs>(ChkZoom_ExecuteEvent);
			_chkZoom[(int)ZoomButton._075].ExecuteEvent += new EventHandler<ExecuteEventArgs>(ChkZoom_ExecuteEvent);
			_chkZoom[(int)ZoomButton._100].ExecuteEvent += new EventHandler<ExecuteEventArgs>(ChkZoom_ExecuteEvent);
			_chkZoom[(int)ZoomButton._150].ExecuteEvent += new EventHandler<ExecuteEventArgs>(ChkZoom_ExecuteEvent);
			_chkZoom[(int)ZoomButton._200].ExecuteEvent += new EventHandler<ExecuteEventArgs>(ChkZoom_ExecuteEvent);
			_chkZoom[(int)ZoomButton._400].ExecuteEvent += new EventHandler<ExecuteEventArgs>(ChkZoom_ExecuteEvent);


			_chkRulerHor.ExecuteEvent += new EventHandler<ExecuteEventArgs>(ChkRulerHor_ExecuteEvent);
			_chkRulerVert.ExecuteEvent += new EventHandler<ExecuteEventArgs>(ChkRulerVert_ExecuteEvent);
			_chkStatusBar.ExecuteEvent += new EventHandler<ExecuteEventArgs>(ChkStatusBar_ExecuteEvent);

			_btnProofing.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnProofing_ExecuteEvent);
			_tglBtnSpellCheck.ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnSpellCheck_ExecuteEvent);
		}

		/// <summary>
		/// Pulls the current visibility of the rulers and status bar into the ribbon check boxes,
		/// for when those elements change outside the check boxes.
		/// </summary>
		private void UpdateViewCheckBoxes()
		{
			_chkRulerHor.BooleanValue = _rulerBarHor.Visible;
			_chkRulerVert.BooleanValue = _rulerBarVert.Visible;
			_chkStatusBar.BooleanValue = _statusBar.Visible;
		}

		#endregion

		#region Breaks

		/// <summary>
		/// The internal break kinds that InsertBreak receives; the gallery buttons map onto them in
		/// BtnsGalleryBreak_ExecuteEvent.
		/// </summary>
		enum BreakType
		{
			NextLine,
			Column,
			Page,
			SectionNextPage,
			SectionContinuous
		}

		/// <summary>
		/// Button command IDs 10030 to 10034, declared in the same order as the entries of
		/// BreakTypeButtonLabelText.
		/// </summary>
		internal enum BreakTypeButtonCommand : uint
		{
			cmdBtnBreakPage = 10030,
			cmdBtnBreakColumn = 10031,
			cmdBtnBreakTextWrap = 10032,
			cmdBtnBreakNextPage = 10033,
			cmdBtnBreakContinuous = 10034
		}

		/// <summary>
		/// Five labels whose positions follow BreakTypeButtonCommand order; for example, index 2
		/// ("Text Wrapping") corresponds to 10032.
		/// </summary>
		static string[] BreakTypeButtonLabelText = { "Page", "Column", "Text Wrapping", "Next Page", "Continuous" };

		/// <summary>
		/// Clears the category list before adding entries, so the category event firing again does
		/// not duplicate "Page Breaks" and "Section Breaks". The category IDs 1 and 2 are what
		/// gallery items refer to when they are grouped.
		/// </summary>
		private void DrpDwnGlryBreaks_CategoriesReady(object sender, EventArgs e)
		{
			var categories = _drpDwnGlryBreaks.Categories;
			categories.Clear();

			categories.Add(new GalleryItemPropertySet()
							{
								Label		= "Page Breaks",
								CategoryID	= 1
							}
			);

			categories.Add(new GalleryItemPropertySet()
							{
								Label		= "Section Breaks",
								CategoryID	= 2
							}
			);
		}

		/// <summary>
		/// Maps a gallery button's command ID to a break kind. The text-wrapping button inserts
		/// BreakType.NextLine, so the names do not line up one-to-one. A sender that is not a
		/// RibbonButton, or an unknown ID, does nothing.
		/// </summary>
		private void BtnsGalleryBreak_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			RibbonButton btn = sender as RibbonButton;
			if (btn == null)
				return;

			BreakTypeButtonCommand cmdID = (BreakTypeButtonCommand)btn.CommandID;

			switch (cmdID)
			{
				case BreakTypeButtonCommand.cmdBtnBreakPage:
					InsertBreak(BreakType.Page);
					break;

				case BreakTypeButtonCommand.cmdBtnBreakColumn:
					InsertBreak(BreakType.Column);
					break;

				case BreakTypeButtonCommand.cmdBtnBreakTextWrap:
					InsertBreak(BreakType.NextLine);
					break;

				case BreakTypeButtonCommand.cmdBtnBreakNextPage:
					InsertBreak(BreakType.SectionNextPage);
					break;

				case BreakTypeButtonCommand.cmdBtnBreakContinuous:
					InsertBreak(BreakType.SectionContinuous);
					break;
			}
		}

		#endregion

		#region Background

		#region Page Frame

		/// <summary>
		/// Opens the section format dialog with argument 3. A canceled dialog leaves the dirty flag
		/// as it was.
		/// </summary>
		private void BtnPageFrame_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			try
			{
				if (_textControl.SectionFormatDialog(3) == DialogResult.OK)
					_fileHandler.DocumentDirty = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, ProductName);
			}
		}

		#endregion

		#endregion

		#region Page Setup

		#region Columns

		/// <summary>
		/// Same pattern as the page-frame button, but opens the section format dialog with argument
		/// 2.
		/// </summary>
		private void BtnMoreColumns_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			try
			{
				if (_textControl.SectionFormatDialog(2) == DialogResult.OK)
					_fileHandler.DocumentDirty = true;
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, ProductName);
			}
		}

		/// <summary>
		/// The one-, two- and three-column buttons all route through SetColumnCount with their
		/// fixed count.
		/// </summary>
		private void BtnThreeColumns_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			SetColumnCount(3);
		}

		private void BtnTwoColumns_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			SetColumnCount(2);
		}

		private void BtnOneColumn_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			SetColumnCount(1);
		}


		/// <summary>
		/// Sets orientation on the selection's section format directly, without a dialog, and does
		/// not touch `_fileHandler.DocumentDirty`.
		/// </summary>
		private void BtnLandscape_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			try
			{
				_textControl.Selection.SectionFormat.Landscape = true;
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, ProductName);
			}
		}

		private void BtnPortrait_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			try
			{
				_textControl.Selection.SectionFormat.Landscape = false;
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, ProductName);
			}
		}

		/// <summary>
		/// Opens the section format dialog with argument 0, using the same OK-sets-dirty rule.
		/// </summary>
		private void BtnPageSetup_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			try
			{
				if (_textControl.SectionFormatDialog(0) == DialogResult.OK)
					_fileHandler.DocumentDirty = true;
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, ProductName);
			}
		}

		/// <summary>
		/// Builds the Page Layout controls. The breaks gallery is a RibbonDropDownGallery, whose
		/// contents come from the ready events that AttachRibbonEvents_TabPageLayout subscribes.
		/// </summary>
		private void CreateRibbonItems_TabPageLayout()
		{
			_btnPageSetup = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabPageLayout.cmdBtnPageSetup);
			_btnPortrait = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabPageLayout.cmdBtnPortrait);
			_btnLandscape = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabPageLayout.cmdBtnLandscape);
			_btnOneColumn = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabPageLayout.cmdBtnOneColumn);
			_btnTwoColumns = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabPageLayout.cmdBtnTwoColumns);
			_btnThreeColumns = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabPageLayout.cmdBtnThreeColumns);
			_btnMoreColumns = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabPageLayout.cmdBtnMoreColumns);

			_drpDwnGlryBreaks = new RibbonDropDownGallery(_ribbonMain, (uint)RibbonMarkupCommand_TabPageLayout.cmdDrpDnGlryBreaks);

			_btnPageFrame = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabPageLayout.cmdBtnPageFrame);
		}

		/// <summary>
		/// Besides the button clicks, this wires the gallery's ItemsSourceReady and CategoriesReady
		/// events, which fill the breaks gallery.
		/// </summary>
		private void AttachRibbonEvents_TabPageLayout()
		{
			_btnPageSetup.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnPageSetup_ExecuteEvent);
			_btnPortrait.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnPortrait_ExecuteEvent);
			_btnLandscape.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnLandscape_ExecuteEvent);
			_btnOneColumn.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnOneColumn_ExecuteEvent);
			_btnTwoColumns.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTwoColumns_ExecuteEvent);
			_btnThreeColumns.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnThreeColumns_ExecuteEvent);
			_btnMoreColumns.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnMoreColumns_ExecuteEvent);

			_drpDwnGlryBreaks.ItemsSourceReady += new EventHandler<EventArgs>(DrpDwnGlryBreaks_ItemsSourceReady);
			_drpDwnGlryBreaks.CategoriesReady += new EventHandler<EventArgs>(DrpDwnGlryBreaks_CategoriesReady);

			_btnPageFrame.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnPageFrame_ExecuteEvent);
		}

		#endregion

		#endregion

		#region Alignment

		/// <summary>
		/// Four members, values 0 to 3.
		/// </summary>
		enum HorAlignButton
		{
			Left,
			Center,
			Right,
			Justify
		}

		/// <summary>
		/// Six members, values 0 to 5, in ascending order of the spacing the names suggest.
		/// </summary>
		enum LineSpaceChkBox
		{
			_1_00,
			_1_15,
			_1_50,
			_2_00,
			_2_50,
			_3_00
		}

		#endregion


		#region Autohide Groups: Table

		/// <summary>
		/// Changes only the section that GetItem returns, and does nothing when there is none.
		/// Turning on equal column width makes the count split the page evenly; for example, 3
		/// gives three columns of the same width. Any exception is shown in a message box.
		/// </summary>
		private void SetColumnCount(int columns)
		{
			try
			{
				TXTextControl.Section sect = _textControl.Sections.GetItem();

				if (sect != null)
				{
					sect.Format.EqualColumnWidth = true;
					sect.Format.Columns = columns;
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, ProductName);
			}
		}

		#endregion


		#region Print

		/// <summary>
		/// IDs 10050 to 10052, in the same order as PrintButtonLabelText, so index 1 ("Quick
		/// Print") corresponds to 10051.
		/// </summary>
		private enum PrintButtonCommand : uint
		{
			cmdBtnPrint = 10050,
			cmdBtnPrintQuick = 10051,
			cmdBtnPrintPreview = 10052
		}
		static string[] PrintButtonLabelText = { "Print", "Quick Print", "Print Preview" };
		/// <summary>
		/// Application menu command IDs 5000 to 5011. This enum's cmdBtnPrint is 5008, a different
		/// value from PrintButtonCommand.cmdBtnPrint (10050), so the two must not be mixed.
		/// </summary>
		private enum RibbonMarkupCommand_ApplicationMenu : uint
		{
			cmdApplicationMenu		= 5000,

			cmdBtnNew				= 5001,
			cmdBtnOpen				= 5002,
			cmdBtnSave				= 5003,
			cmdGlrySaveAs			= 5004,
			cmdGlryPrint			= 5005,
			cmdBtnOptions			= 5006,
			cmdBtnExit				= 5007,

			cmdBtnPrint				= 5008,
			cmdMRUItems				= 5009,

			cmdBtnUndo				= 5010,
			cmdBtnRedo				= 5011
		}

		/// <summary>
		/// Table tools IDs in the 6000 range. The sequence skips 6017, so an ID cannot be computed
		/// from a member's position.
		/// </summary>
		private enum RibbonMarkupCommand_TabGrpTableTools : uint
		{
			cmdTabGrpTableTools				= 6000,
			cmdTabTableLayout				= 6001,
			cmdGrpTblLayoutTable			= 6002,
			cmdGrpTblLayoutRowsCols			= 6003,
			cmdGrpTblLayoutMerge			= 6004,
			cmdGrpTblLayoutAlignment		= 6005,
			cmdDrpDnTblSelect				= 6006,
			cmdBtnTblSelectCell				= 6007,
			cmdBtnTblSelectColumn			= 6008,
			cmdBtnTblSelectRow				= 6009,
			cmdBtnTblSelectTable			= 6010,
			cmdTglBtnTblViewGridlines		= 6011,
			cmdBtnTblProperties				= 6012,
			cmdDrpDnDelete					= 6013,
			cmdBtnDeleteCells				= 6014,
			cmdBtnDeleteCellsMoveToLeft		= 6015,
			cmdBtnDeleteCellsWholeRow		= 6016,
			cmdBtnDeleteCellsWholeColumn	= 6018,
			cmdBtnTblDeleteColumns			= 6019,
			cmdBtnTblDeleteRows				= 6020,
			cmdBtnTblDeleteTable			= 6021,
			cmdBtnTblInsertAbove			= 6022,
			cmdBtnTblInsertBelow			= 6023,
			cmdBtnTblInsertLeft				= 6024,
			cmdBtnTblInsertRight			= 6025,
			cmdBtnTblMergeCells				= 6026,
			cmdBtnTblSplitCells				= 6027,
			cmdDrpDnSplitTable				= 6028,
			cmdBtnTblSplitAbove				= 6029,
			cmdBtnTblSplitBelow				= 6030,
			cmdTglBtnTblCellAlignTopLeft	= 6031,
			cmdTglBtnTblCellAlignTopCenter	= 6032,
			cmdTglBtnTblCellAlignTopRight	= 6033,
			cmdTglBtnTblCellAlignTopJust	= 6034,
			cmdTglBtnTblCellAlignMidLeft	= 6035,
			cmdTglBtnTblCellAlignMidCenter	= 6036,
			cmdTglBtnTblCellAlignMidRight	= 6037,
			cmdTglBtnTblCellAlignMidJust	= 6038,
			cmdTglBtnTblCellAlignBotLeft	= 6039,
			cmdTglBtnTblCellAlignBotCenter	= 6040,
			cmdTglBtnTblCellAlignBotRight	= 6041,
			cmdTglBtnTblCellAlignBotJust	= 6042
		}
		/// <summary>
		/// Object tools IDs run contiguously from 9000 to 9020 in declaration order.
		/// </summary>
		private enum RibbonMarkupCommand_TabGrpObjectTools : uint
		{
			cmdTabGrpObjectTools				= 9000,
			cmdTabObjTlsFormat					= 9001,
			cmdGrpObjArrange					= 9002,
			cmdBtnObjArrangeSendToBack			= 9003,
			cmdBtnObjArrangeSendBackward		= 9004,
			cmdBtnObjArrangeBringForward		= 9005,
			cmdBtnObjArrangeBringToFront		= 9006,
			cmdBtnObjArrangeBehindText			= 9007,
			cmdBtnObjArrangeInFrontOfText		= 9008,
			cmdDrpDnObjArrangeAlign				= 9009,
			cmdBtnObjArrangeAlignLeft			= 9010,
			cmdBtnObjArrangeAlignCenter			= 9011,
			cmdBtnObjArrangeAlignRight			= 9012,
			cmdDrpDnObjArrangeTextWrap			= 9013,
			cmdTglBtnObjArrangeWrapInLine		= 9014,
			cmdTglBtnObjArrangeWrapTopBot		= 9015,
			cmdTglBtnObjArrangeWrapSquare		= 9016,
			cmdTglBtnObjArrangeWrapBehind		= 9017,
			cmdTglBtnObjArrangeWrapInFront		= 9018,
			cmdGrpObjFormat						= 9019,
			cmdBtnObjectProperties				= 9020
		}

		/// <summary>
		/// Implicit values 0 to 4, so each member can serve as an index into a five-entry list.
		/// </summary>
		public enum OrderedListGalleryButton : uint
		{
			_123,
			ABC,
			abc,
			I_II_III,
			i_ii_iii
		}
		/// <summary>
		/// Same five members and values as OrderedListGalleryButton, but a distinct type, so one
		/// cannot be passed where the other is expected without a cast.
		/// </summary>
		public enum MultiLvlListGalleryButton : uint
		{
			_123,
			ABC,
			abc,
			I_II_III,
			i_ii_iii
		}
		/// <summary>
		/// Chart tools IDs are not in declaration order: the drop-downs take 7004 to 7010 plus
		/// 7034, and the buttons take the values from 7011 upward. Looking up a value requires the
		/// enum itself rather than its member order.
		/// </summary>
		private enum RibbonMarkupCommand_TabGrpChartTools : uint
		{
			cmdTabGrpChartTools				= 7000,
			cmdTabChartLayout				= 7001,
			cmdGrpLabels					= 7002,
			cmdGrpAxes						= 7003,
			cmdDrpDnChartTitle				= 7004,
			cmdBtnChartTitleNone			= 7011,
			cmdBtnChartTitleCenteredOverlay	= 7012,
			cmdBtnChartTitleAboveChart		= 7013,
			cmdDrpDnAxisTitles				= 7005,
			cmdBtnAxisTitleNone				= 7015,
			cmdBtnAxisTitleHor				= 7016,
			cmdBtnAxisTitleVert				= 7019,
			cmdDrpDnLegend					= 7006,
			cmdBtnLegendNone				= 7021,
			cmdBtnLegendTop					= 7022,
			cmdBtnLegendRight				= 7023,
			cmdBtnLegendBottom				= 7024,
			cmdBtnLegendLeft				= 7025,
			cmdDrpDnDataLabels				= 7007,
			cmdBtnDataLabelsNone			= 7026,
			cmdBtnDataLabelsOutsideEnd		= 7027,
			cmdDrpDnDataTable				= 7008,
			cmdBtnDataTableNone				= 7028,
			cmdBtnDataTableShow				= 7029,
			cmdBtnDataTableLegend			= 7030,
			cmdDrpDnAxes					= 7009,
			cmdBtnAxesLeftToRight			= 7031,
			cmdBtnAxesWithoutLabeling		= 7032,
			cmdBtnAxesRightToLeft			= 7033,
			cmdDrpDnGridlinesHor			= 7010,
			cmdBtnGridlinesHorNone			= 7035,
			cmdBtnGridlinesHorMajor			= 7036,
			cmdBtnGridlinesHorMinor			= 7037,
			cmdBtnGridlinesHorMajMin		= 7038,
			cmdDrpDnGridlinesVert			= 7034,
			cmdBtnGridlinesVertNone			= 7039,
			cmdBtnGridlinesVertMajor		= 7040,
			cmdBtnGridlinesVertMinor		= 7041,
			cmdBtnGridlinesVertMajMin		= 7042
		}

		#endregion





	}
}
