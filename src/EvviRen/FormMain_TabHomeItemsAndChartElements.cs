/*
 * Builds and drives the Home tab of the ribbon and the chart layout commands for a Windows Forms
 * editor built on a text control. CreateRibbonItems_TabHome binds each ribbon control to its
 * markup command id, and AttachRibbonEvents_TabHome must run after it, because it subscribes
 * handlers on those same fields. The Init and Update helpers copy the text control's current input
 * format and clipboard or undo state into the ribbon controls, and UpdateFontFamilyAndSize pushes
 * font changes from the ribbon back into the input format. The chart handlers all edit the chart
 * held in _chartCur through its proxy objects, do nothing while it is null, and refresh the
 * chart's frame after each change.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using RibbonLib;
using RibbonLib.Controls;
using RibbonLib.Controls.Events;
using RibbonLib.Interop;

using TXTextControl;
using TXTextControl.DocumentServer;
#endregion

namespace EvviRen
{
    public partial class FormMain : Form
    {
        #region Private Member Functions and Delegates
        /// <summary>
        /// The chart that the chart element commands act on; every chart handler in this file
        /// returns at once while it is null.
        /// </summary>
        private MSChartProxy _chartCur;

        /// <summary>
        /// Snapshot of the font control's values, filled by InitFontControl through CopyValues
        /// right after the control has been loaded from the input format.
        /// </summary>
        private FontControlState _fntCntrlState;
        #region Home
        #region Clipboard
        private RibbonButton _btnPaste;
        private RibbonButton _btnCut;
        private RibbonButton _btnCopy;
        private RibbonButton _btnPasteSpecial;
        private RibbonGroup _grpClipboard;
        private RibbonTab _tabHome;
        #endregion

        #region Styles
        private RibbonSplitButtonGallery _spltBtnGlryStyles;
        private RibbonButton _btnManageStyles;
        #endregion

        #region List
        private RibbonButton _btnFmtBullets;
        private RibbonButton _btnFmtNumbering;
        private RibbonButton _btnFmtStructured;
        private RibbonButton _btnIndIncr;
        private RibbonButton _btnIndDecr;
        private RibbonButton _btnTabPos;
        private RibbonSplitButtonGallery _spltBtnGlryUL;
        private RibbonSplitButtonGallery _spltBtnGlryOL;
        private RibbonSplitButtonGallery _spltBtnGlryMultilvl;
        private RibbonToggleButton _tglBtnCntrlChar;
        /// <summary>
        /// Indexed by casting a HorAlignButton value to int, so the array length and slots follow
        /// that enum.
        /// </summary>
        private RibbonToggleButton[] _tglBtnsHorAlign;
        /// <summary>
        /// Indexed by casting a LineSpaceChkBox value to int; one check box per supported line
        /// spacing.
        /// </summary>
        private RibbonCheckBox[] _chkBoxesLineSpace;
        /// <summary>
        /// Indexed by casting a BorderButton value to int; one toggle button per border side or
        /// border group.
        /// </summary>
        private RibbonToggleButton[] _tglBtnsBorder;
        private RibbonButton _btnParFormat;
        #endregion

        #region Font
        private RibbonFontControl _fntCntrl;
        #endregion

        #region Editing
        private RibbonButton _btnFind;
        private RibbonButton _btnReplace;
        private RibbonButton _btnGoTo;
        #endregion
        #endregion
        #endregion

        #region Event Handlers

        /// <summary>
        /// True only while FntCntrl_PreviewEvent is pushing a previewed family or size into the
        /// input format, and false again once it returns.
        /// </summary>
        private bool _bInFontCntrlPreviewEvent;
        /// <summary>
        /// Live preview from the ribbon font control: the properties the user is hovering over are
        /// read out of the event and written straight into the text control's input format.
        /// </summary>
        private void FntCntrl_PreviewEvent(object sender, ExecuteEventArgs e)
        {
            _bInFontCntrlPreviewEvent = true;

            PropVariant eventProps;

            // ChangedProperties holds only the font properties that changed in this preview,
            // wrapped as a property store in the PropVariant.
            e.CommandExecutionProperties.GetValue(ref RibbonProperties.FontProperties_ChangedProperties, out eventProps);

            IPropertyStore store = (IPropertyStore)eventProps.Value;
            // Only the family and size are applied during a preview; other font properties in the
            // store are not read here.
            this.UpdateFontFamilyAndSize(store);

            _bInFontCntrlPreviewEvent = false;
        }

        /// <summary>
        /// Opens the go-to dialog and moves the caret and the scroll position to the chosen page or
        /// section.
        /// </summary>
        private void BtnGoTo_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            // First query count for exception avoidance.
            PageCollection pages = null;
            // Reading the pages first means a failure in GetPages is reported to the user before
            // any dialog is shown.
            try
            {
                pages = this._textControl.GetPages();
            }
            catch(Exception ex)
            {
                // The exception text is shown with the product name as the caption, and the
                // handler stops without opening the dialog.
                MessageBox.Show(ex.Message, this.ProductName);
                return;
            }

            using (FrmGoTo frmGoTo = new FrmGoTo())
            {
                // The dialog's upper limits come from the text control's current page count and
                // section count.
                frmGoTo.MaxPages = this._textControl.Pages;
                frmGoTo.MaxSections = this._textControl.Sections.Count;

                // Cancel or any result other than OK leaves the caret and scroll position
                // unchanged.
                if(frmGoTo.ShowDialog() != DialogResult.OK)
                    return;

                if(frmGoTo.IsSection)
                {
                    // The caret is placed one position before the Start value the chosen section
                    // reports.
                    this._textControl.Selection.Start = this._textControl.Sections[frmGoTo.Number].Start - 1;
                    // GetItem() is read after the selection has moved; if its start lies within
                    // the text characters, the view scrolls to that character's top edge,
                    // otherwise to the top of the line found at index Lines.Count.
                    if(this._textControl.Sections.GetItem().Start <= this._textControl.TextChars.Count)
                        this._textControl.ScrollLocation = new Point(this._textControl.ScrollLocation.X, this._textControl.TextChars[this._textControl.Sections.GetItem().Start].Bounds.Top);
                    else
                        this._textControl.ScrollLocation = new Point(this._textControl.ScrollLocation.X, this._textControl.Lines[this._textControl.Lines.Count].TextBounds.Top);

                    // Returning here keeps the page logic below from also running for a section
                    // jump.
                    return;
                }

                // Same one-position offset as the section jump, taken from the page collection
                // fetched before the dialog opened.
                this._textControl.Selection.Start = pages[frmGoTo.Number].Start - 1;
                // Only the vertical scroll changes; the horizontal scroll position is kept.
                this._textControl.ScrollLocation = new Point(this._textControl.ScrollLocation.X, pages.GetItem().Bounds.Top);
            }
        }

        private void BtnReplace_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            this._textControl.Replace();
        }

        private void BtnFind_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            this._textControl.Find();
        }
        #endregion

        /// <summary>
        /// Creates each Home tab ribbon control and binds it to its command id from the ribbon
        /// markup; AttachRibbonEvents_TabHome relies on every field set here being non-null.
        /// </summary>
        private void CreateRibbonItems_TabHome()
        {
            this._tabHome = new RibbonTab(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdTabHome);

            #region Clipboard
            // Groups...
            this._grpClipboard = new RibbonGroup(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdGrpClipboard);

            // ...and children.
            this._btnPaste = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnPaste);
            this._btnCut = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnCut);
            this._btnCopy = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnCopy);
            this._btnPasteSpecial = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnPasteSpecial);
            #endregion

            #region List
            // Buttons with formatting dialogs.
            this._btnFmtBullets = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnFmtBullets);
            this._btnFmtNumbering = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnFmtNumbering);
            this._btnFmtStructured = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnFmtMultiLvl);

            // Dynamically generated Styles.
            this._spltBtnGlryUL = new RibbonSplitButtonGallery(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnLstUnordered);
            this._spltBtnGlryOL = new RibbonSplitButtonGallery(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnLstOrdered);
            this._spltBtnGlryMultilvl = new RibbonSplitButtonGallery(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnLstMultiLvl);

            // Indentation.
            this._btnIndDecr = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnIndDecr);
            this._btnIndIncr = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnIndIncr);
            this._btnTabPos = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnTabPos);
            #endregion
            #region Paragraph

            this._tglBtnCntrlChar = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdTglBtnCntrlChar);

            // The array length is the number of HorAlignButton values, and each slot is filled by
            // casting a member to int, so the enum values must run from zero without gaps; a new
            // member with no line here leaves a null slot that the foreach in
            // AttachRibbonEvents_TabHome would dereference.
            this._tglBtnsHorAlign = new RibbonToggleButton[Enum.GetValues(typeof(HorAlignButton)).Length];
            this._tglBtnsHorAlign[(int)HorAlignButton.Left] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdTglBtnHorAlignLeft);
            this._tglBtnsHorAlign[(int)HorAlignButton.Center] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdTglBtnHorAlignCenter);
            this._tglBtnsHorAlign[(int)HorAlignButton.Right] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdTglBtnHorAlignRight);
            this._tglBtnsHorAlign[(int)HorAlignButton.Justify] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdTglBtnHorAlignJust);

            // Same sizing and filling rule as the alignment buttons, driven by LineSpaceChkBox;
            // each box maps to one line spacing command.
            this._chkBoxesLineSpace = new RibbonCheckBox[Enum.GetValues(typeof(LineSpaceChkBox)).Length];
            this._chkBoxesLineSpace[(int)LineSpaceChkBox._1_00] = new RibbonCheckBox(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_1_00);
            this._chkBoxesLineSpace[(int)LineSpaceChkBox._1_15] = new RibbonCheckBox(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_1_15);
            this._chkBoxesLineSpace[(int)LineSpaceChkBox._1_50] = new RibbonCheckBox(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_1_50);
            this._chkBoxesLineSpace[(int)LineSpaceChkBox._2_00] = new RibbonCheckBox(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_2_00);
            this._chkBoxesLineSpace[(int)LineSpaceChkBox._2_50] = new RibbonCheckBox(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_2_50);
            this._chkBoxesLineSpace[(int)LineSpaceChkBox._3_00] = new RibbonCheckBox(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_3_00);

            // Same sizing and filling rule, driven by BorderButton; all eight slots are filled
            // explicitly, in an order that does not matter since each uses its own enum index.
            this._tglBtnsBorder = new RibbonToggleButton[Enum.GetValues(typeof(BorderButton)).Length];
            this._tglBtnsBorder[(int)BorderButton.Bottom] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdTglBtnBorderBottom);
            this._tglBtnsBorder[(int)BorderButton.Top] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdTglBtnBorderTop);
            this._tglBtnsBorder[(int)BorderButton.Left] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdTglBtnBorderLeft);
            this._tglBtnsBorder[(int)BorderButton.Right] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdTglBtnBorderRight);
            this._tglBtnsBorder[(int)BorderButton.InsideVert] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdTglBtnBorderInsideVert);
            this._tglBtnsBorder[(int)BorderButton.All] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdTglBtnBorderAll);
            this._tglBtnsBorder[(int)BorderButton.Outside] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdTglBtnBorderOutside);
            this._tglBtnsBorder[(int)BorderButton.InsideHor] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdTglBtnBorderInsideHor);

            this._btnParFormat = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnParFormat);
            #endregion

            #region Styles
            // Gallery with dynamically generated Styles.
            this._spltBtnGlryStyles = new RibbonSplitButtonGallery(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdSpltBtnGlryStyles);
            this._btnManageStyles = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnManageStyles);
            #endregion

            #region Font
            // The single font control covers family, size, styles, colours and vertical position;
            // its events are wired in AttachRibbonEvents_TabHome.
            this._fntCntrl = new RibbonFontControl(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdFntCntrol);
            #endregion

            #region Editing
            _btnFind = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnFind);
            _btnReplace = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnReplace);
            _btnGoTo = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabHome.cmdBtnGoTo);
            #endregion
        }

        /// <summary>
        /// Subscribes the handlers for every control created in CreateRibbonItems_TabHome, so it
        /// must be called after that method and only once, as each call adds another subscription.
        /// </summary>
        private void AttachRibbonEvents_TabHome()
        {
            #region Clipboard
            this._btnPaste.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnPaste_ExecuteEvent);
            this._btnCut.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnCut_ExecuteEvent);
            this._btnCopy.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnCopy_ExecuteEvent);
            this._btnPasteSpecial.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnPasteSpecial_ExecuteEvent);
            #endregion

            #region List
            // The list galleries each get a categories handler, an items source handler and an
            // execute handler.
            this._spltBtnGlryUL.CategoriesReady += new EventHandler<EventArgs>(SplitBtnGalleryUL_CategoriesReady);
            this._spltBtnGlryUL.ItemsSourceReady += new EventHandler<EventArgs>(SplitBtnGalleryUL_ItemsSourceReady);
            this._spltBtnGlryUL.ExecuteEvent += new EventHandler<ExecuteEventArgs>(SplitBtnGalleryUL_ExecuteEvent);
            // The bullet, numbering and multilevel format buttons all share ListFmtDialogHandler,
            // which receives the clicked button as its sender.
            this._btnFmtBullets.ExecuteEvent += new EventHandler<ExecuteEventArgs>(ListFmtDialogHandler);
            this._spltBtnGlryOL.CategoriesReady += new EventHandler<EventArgs>(SplitBtnGalleryOL_CategoriesReady);
            this._spltBtnGlryOL.ItemsSourceReady += new EventHandler<EventArgs>(SplitBtnGalleryOL_ItemsSourceReady);
            this._spltBtnGlryOL.ExecuteEvent += new EventHandler<ExecuteEventArgs>(SplitBtnGalleryOL_ExecuteEvent);
            this._btnFmtNumbering.ExecuteEvent += new EventHandler<ExecuteEventArgs>(ListFmtDialogHandler);
            this._spltBtnGlryMultilvl.ExecuteEvent += new EventHandler<ExecuteEventArgs>(SplitBtnGalleryMultilvl_ExecuteEvent);
            this._spltBtnGlryMultilvl.ItemsSourceReady += new EventHandler<EventArgs>(SplitBtnGalleryMultilvl_ItemsSourceReady);
            this._spltBtnGlryMultilvl.CategoriesReady += new EventHandler<EventArgs>(SplitBtnGalleryMultilvl_CategoriesReady);
            this._btnFmtStructured.ExecuteEvent += new EventHandler<ExecuteEventArgs>(ListFmtDialogHandler);
            this._btnIndDecr.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnIndDecr_ExecuteEvent);
            this._btnIndIncr.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnIndIncr_ExecuteEvent);
            this._btnTabPos.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTabPos_ExecuteEvent);
            #endregion

            #region Paragraph
            this._tglBtnCntrlChar.ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnCntrlChar_ExecuteEvent);
            // All four alignment buttons share one handler, which receives the clicked button as
            // its sender.
            foreach (RibbonToggleButton btn in this._tglBtnsHorAlign)
            {
                btn.ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnsHorAlign_ExecuteEvent);
            }

            // All line spacing check boxes share one handler, in the same way as the alignment
            // buttons.
            foreach (RibbonCheckBox chkBox in this._chkBoxesLineSpace)
            {
                chkBox.ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnsLineSpace_ExecuteEvent);
            }
            // All border buttons share one handler, with the clicked button as its sender.
            foreach (RibbonToggleButton btnBorder in this._tglBtnsBorder)
            {
                btnBorder.ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnsBorder_ExecuteEvent);
            }

            this._btnParFormat.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnParFormat_ExecuteEvent);
            #endregion

            #region Styles
            // The styles gallery is wired for execute and categories only.
            this._spltBtnGlryStyles.ExecuteEvent += new EventHandler<ExecuteEventArgs>(SpltBtnGlryStyles_ExecuteEvent);
            this._spltBtnGlryStyles.CategoriesReady += new EventHandler<EventArgs>(SpltBtnGlryStyles_CategoriesReady);

            this._btnManageStyles.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnManageStyles_ExecuteEvent);
            #endregion

            #region Font
            // The font control has three events: a committed change, a hover preview and a
            // cancelled preview.
            this._fntCntrl.ExecuteEvent += new EventHandler<ExecuteEventArgs>(FntCntrl_ExecuteEvent);
            this._fntCntrl.PreviewEvent += new EventHandler<ExecuteEventArgs>(FntCntrl_PreviewEvent);
            this._fntCntrl.CancelPreviewEvent += new EventHandler<ExecuteEventArgs>(FntCntrl_CancelPreviewEvent);
            #endregion

            #region Editing
            _btnFind.ExecuteEvent += new System.EventHandler<RibbonLib.Controls.Events.ExecuteEventArgs>(BtnFind_ExecuteEvent);
            _btnReplace.ExecuteEvent += new System.EventHandler<RibbonLib.Controls.Events.ExecuteEventArgs>(BtnReplace_ExecuteEvent);
            _btnGoTo.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnGoTo_ExecuteEvent);
            #endregion
        }

        #region Helper Methods

        /// <summary>
        /// Maps a three-state input format flag to the font control's state: null gives
        /// NotAvailable, true gives Set, false gives NotSet.
        /// </summary>
        private FontProperties FontPropsFromNullableBool(bool? value)
        {
            if (value == null)
            {
                return FontProperties.NotAvailable;
            }

            if (value == true)
            {
                return FontProperties.Set;
            }
            else
            {
                return FontProperties.NotSet;
            }
        }

        /// <summary>
        /// Same three-way mapping as FontPropsFromNullableBool, but to the underline type the font
        /// control expects.
        /// </summary>
        private FontUnderline FontUnderlineFromNullableBool(bool? value)
        {
            if (value == null)
            {
                return FontUnderline.NotAvailable;
            }

            if (value == true)
            {
                return FontUnderline.Set;
            }
            else
            {
                return FontUnderline.NotSet;
            }
        }
        /// <summary>
        /// Cut and Copy both follow CanCopy, and Paste and Paste Special both follow CanPaste, so
        /// each pair is always enabled together.
        /// </summary>
        private void UpdateCopyPaste()
        {
            _btnCut.Enabled = _textControl.CanCopy;
            _btnCopy.Enabled = _textControl.CanCopy;
            _btnPaste.Enabled = _textControl.CanPaste;
            _btnPasteSpecial.Enabled = _textControl.CanPaste;
        }
        /// <summary>
        /// Enables the undo and redo buttons from the text control's CanUndo and CanRedo.
        /// </summary>
        private void UpdateUndoRedo()
        {
            _btnUndo.Enabled = _textControl.CanUndo;
            _btnRedo.Enabled = _textControl.CanRedo;
        }
        #endregion

        #region TimerFormatPaintbrush
        /// <summary>
        /// Loads the font control and the paragraph group from the text control's current input
        /// format.
        /// </summary>
        private void InitInputFormatDependentControls()
        {
            // Ribbon InputFormat Group...
            InitFontControl();
            InitParFormatGroup();
        }

        /// <summary>
        /// Checks the alignment button and line spacing box that match the current input format; no
        /// other button or box is changed here.
        /// </summary>
        private void InitParFormatGroup()
        {
            TXTextControl.InputFormat inputFormat = _textControl.InputFormat;
            #region Alignment
            // The checks run in the order left, centered, right, justified, and only the first one
            // that is true marks a button; a null flag counts as not true, so an all-null format
            // marks none.
            if (inputFormat.LeftAligned == true)
            {
                _tglBtnsHorAlign[(int)HorAlignButton.Left].BooleanValue = true;
            }
            else if (inputFormat.Centered == true)
            {
                _tglBtnsHorAlign[(int)HorAlignButton.Center].BooleanValue = true;
            }
            else if (inputFormat.RightAligned == true)
            {
                _tglBtnsHorAlign[(int)HorAlignButton.Right].BooleanValue = true;
            }
            else if (inputFormat.Justified == true)
            {
                _tglBtnsHorAlign[(int)HorAlignButton.Justify].BooleanValue = true;
            }
            #endregion

            #region Line Spacing
            // Line spacing is compared as a percentage, so 115 marks the 1.15 box and 250 the 2.5
            // box; any value not listed, such as 120, leaves every box as it was.
            switch (_textControl.InputFormat.LineSpacing)
            {
                case 100:
                    _chkBoxesLineSpace[(int)LineSpaceChkBox._1_00].BooleanValue = true;
                    break;
                case 115:
                    _chkBoxesLineSpace[(int)LineSpaceChkBox._1_15].BooleanValue = true;
                    break;
                case 150:
                    _chkBoxesLineSpace[(int)LineSpaceChkBox._1_50].BooleanValue = true;
                    break;
                case 200:
                    _chkBoxesLineSpace[(int)LineSpaceChkBox._2_00].BooleanValue = true;
                    break;
                case 250:
                    _chkBoxesLineSpace[(int)LineSpaceChkBox._2_50].BooleanValue = true;
                    break;
                case 300:
                    _chkBoxesLineSpace[(int)LineSpaceChkBox._3_00].BooleanValue = true;
                    break;
            }
            #endregion

        }

        /// <summary>
        /// Copies every font attribute of the current input format into the ribbon font control,
        /// then snapshots the result into _fntCntrlState.
        /// </summary>
        private void InitFontControl()
        {
            // Null colours fall back to the system window and window text colours, and a null
            // family falls back to an empty string.
            _fntCntrl.BackgroundColor = _textControl.InputFormat.TextBackColor ?? SystemColors.Window;
            _fntCntrl.Bold = FontPropsFromNullableBool(_textControl.InputFormat.Bold);
            _fntCntrl.Family = _textControl.InputFormat.FontFamily ?? string.Empty;
            _fntCntrl.ForegroundColor = _textControl.InputFormat.TextColor ?? SystemColors.WindowText;
            _fntCntrl.Italic = FontPropsFromNullableBool(_textControl.InputFormat.Italic);
            // The input format's font size is in twips, 20 per point, so 240 becomes 12; a null
            // size gives 0.
            _fntCntrl.Size = _textControl.InputFormat.FontSize != null ? (decimal)_textControl.InputFormat.FontSize.Value / 20 : 0;
            _fntCntrl.Strikethrough = FontPropsFromNullableBool(_textControl.InputFormat.Strikeout);
            _fntCntrl.Underline = FontUnderlineFromNullableBool(_textControl.InputFormat.Underline);
            // Superscript wins when both flags are true; with neither true, or both null, the
            // position is NotSet.
            if (_textControl.InputFormat.Superscript != null && _textControl.InputFormat.Superscript == true)
                _fntCntrl.VerticalPositioning = FontVerticalPosition.SuperScript;
            else if (_textControl.InputFormat.Subscript != null && _textControl.InputFormat.Subscript == true)
                _fntCntrl.VerticalPositioning = FontVerticalPosition.SubScript;
            else
                _fntCntrl.VerticalPositioning = FontVerticalPosition.NotSet;

            // The snapshot is taken only after all values above have been set, so it matches the
            // control as it now stands.
            _fntCntrlState.CopyValues(_fntCntrl);
        }
        /// <summary>
        /// Selects, in the styles gallery, the entry whose position in StyleNames matches the
        /// current style name.
        /// </summary>
        private void SelectCurrentStyleItem()
        {
            List<string> styles = new List<string>(_textControl.InputFormat.StyleNames);
            // When the name is not in the list, FindIndex returns -1, which the uint cast turns
            // into uint.MaxValue.
            _spltBtnGlryStyles.SelectedItem = (uint)styles.FindIndex(str => str == _textControl.InputFormat.StyleName);
        }
        /// <summary>
        /// Writes the font family and size from a ribbon property store into the text control's
        /// input format, each only when the store holds it.
        /// </summary>
        private void UpdateFontFamilyAndSize(IPropertyStore propStore)
        {
            PropVariant pv = new PropVariant();
            FontPropertyStore fontPropStore = new FontPropertyStore(propStore);
            // GetValue is used only to test whether the family is present; the value itself is
            // read through the FontPropertyStore wrapper.
            if (propStore.GetValue(ref RibbonProperties.FontProperties_Family, ref pv) == HRESULT.S_OK)
            {
                _textControl.InputFormat.FontFamily = fontPropStore.Family;
            }
            if (propStore.GetValue(ref RibbonProperties.FontProperties_Size, ref pv) == HRESULT.S_OK)
            {
                // Points go back to twips by multiplying by 20, so 10.5 becomes 210; the int cast
                // drops any fraction left after multiplying.
                _textControl.InputFormat.FontSize = (int)(fontPropStore.Size * 20);
            }
        }
        #endregion

        #region Chart Element Functions
        /// <summary>
        /// Turns on both the major and minor grid of the first axis of the first chart area, which
        /// draws the vertical gridlines.
        /// </summary>
        private void BtnGridlinesVertMajMin_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            // X and Y properties are reversed
            ChartAxisProxy axis = this._chartCur.ChartAreas[0].Axes[0];
            axis.MajorGrid.Enabled = axis.MinorGrid.Enabled = true;

            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Vertical gridlines with the minor grid only, on the first axis of the first chart area.
        /// </summary>
        private void BtnGridlinesVertMinor_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            // X and Y properties are reversed
            ChartAxisProxy axis = this._chartCur.ChartAreas[0].Axes[0];
            // This turns on only the minor grid and switches the major grid off.
            axis.MajorGrid.Enabled = false;
            axis.MinorGrid.Enabled = true;

            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Vertical gridlines with the major grid only.
        /// </summary>
        private void BtnGridlinesVertMajor_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            // X and Y properties are reversed
            ChartAxisProxy axis = this._chartCur.ChartAreas[0].Axes[0];
            axis.MajorGrid.Enabled = true;
            axis.MinorGrid.Enabled = false;

            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Removes both vertical grids from the first axis.
        /// </summary>
        private void BtnGridlinesVertNone_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            // X and Y properties are reversed
            ChartAxisProxy axis = this._chartCur.ChartAreas[0].Axes[0];
            axis.MajorGrid.Enabled = false;
            axis.MinorGrid.Enabled = false;

            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Turns on both grids of the second axis of the first chart area, which draws the
        /// horizontal gridlines.
        /// </summary>
        private void BtnGridlinesHorMajMin_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            // X and Y properties are reversed
            ChartAxisProxy axis = this._chartCur.ChartAreas[0].Axes[1];
            axis.MajorGrid.Enabled = axis.MinorGrid.Enabled = true;

            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Horizontal gridlines with the minor grid only, on the second axis.
        /// </summary>
        private void BtnGridlinesHorMinor_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            // X and Y properties are reversed
            ChartAxisProxy axis = this._chartCur.ChartAreas[0].Axes[1];
            axis.MajorGrid.Enabled = false;
            axis.MinorGrid.Enabled = true;

            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Horizontal gridlines with the major grid only.
        /// </summary>
        private void BtnGridlinesHorMajor_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            // X and Y properties are reversed
            ChartAxisProxy axis = this._chartCur.ChartAreas[0].Axes[1];
            axis.MajorGrid.Enabled = true;
            axis.MinorGrid.Enabled = false;

            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Removes both horizontal grids from the second axis.
        /// </summary>
        private void BtnGridlinesHorNone_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            // X and Y properties are reversed
            ChartAxisProxy axis = this._chartCur.ChartAreas[0].Axes[1];
            axis.MajorGrid.Enabled = false;
            axis.MinorGrid.Enabled = false;

            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Hides the first axis of the first chart area by setting its Enabled state to False.
        /// </summary>
        private void BtnAxesWithoutLabeling_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            // X and Y properties are reversed
            this._chartCur.ChartAreas[0].Axes[0].Enabled = ChartAxisProxy.AxisEnabled.False;
            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Shows the first axis again by setting its Enabled state to True.
        /// </summary>
        private void BtnAxesLeftToRight_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            // X and Y properties are reversed
            this._chartCur.ChartAreas[0].Axes[0].Enabled = ChartAxisProxy.AxisEnabled.True;
            this._chartCur.TXChartFrame.Refresh();
        }

        private void BtnAxesRightToLeft_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            // Not supported ATM.
        }

        private void BtnDataTableLegend_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            // Not supported ATM.
        }

        private void BtnDataTableShow_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            // Not supported ATM.
        }

        private void BtnDataTableNone_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            // Not supported ATM.
        }

        /// <summary>
        /// Turns value labels on for every series of the current chart.
        /// </summary>
        private void BtnDataLabelsOutsideEnd_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            foreach (SeriesProxy series in this._chartCur.Series)
            {
                series.IsValueShownAsLabel = true;
            }
            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Turns value labels off for every series of the current chart.
        /// </summary>
        private void BtnDataLabelsNone_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            foreach (SeriesProxy series in this._chartCur.Series)
            {
                series.IsValueShownAsLabel = false;
            }
            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Only the first legend is changed; it is enabled before docking so that choosing a side
        /// also brings back a hidden legend.
        /// </summary>
        private void BtnLegendLeft_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            LegendProxy legend = this._chartCur.Legends[0];
            legend.Enabled = true;
            legend.Docking = LegendProxy.LegendDocking.Left;
            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Same as the left legend command, docked at the bottom.
        /// </summary>
        private void BtnLegendBottom_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            LegendProxy legend = this._chartCur.Legends[0];
            legend.Enabled = true;
            legend.Docking = LegendProxy.LegendDocking.Bottom;
            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Same as the left legend command, docked on the right.
        /// </summary>
        private void BtnLegendRight_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            LegendProxy legend = this._chartCur.Legends[0];
            legend.Enabled = true;
            legend.Docking = LegendProxy.LegendDocking.Right;
            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Same as the left legend command, docked at the top.
        /// </summary>
        private void BtnLegendTop_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            LegendProxy legend = this._chartCur.Legends[0];
            legend.Enabled = true;
            legend.Docking = LegendProxy.LegendDocking.Top;
            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Hides the first legend but keeps its docking, so a later position command only has to
        /// enable it again.
        /// </summary>
        private void BtnLegendNone_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            this._chartCur.Legends[0].Enabled = false;
            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Asks for the title of the second axis of the first chart area.
        /// </summary>
        private void BtnAxisTitleVert_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            // X and Y properties are reversed
            SetAxisTitle(this._chartCur.ChartAreas[0].Axes[1]);
            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Asks for the title of the first axis of the first chart area.
        /// </summary>
        private void BtnAxisTitleHor_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            // X and Y properties are reversed
            SetAxisTitle(this._chartCur.ChartAreas[0].Axes[0]);
            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Shows the axis's current title in an input box; only when the user confirms does it
        /// store the new text and then offer a font dialog seeded with the axis's title font.
        /// </summary>
        private void SetAxisTitle(ChartAxisProxy axis)
        {
            var caption = axis.Title;
            if (FrmInputBox.ShowInputBox("Axis title", ref caption))
            {
                axis.Title = caption;
                using (FontDialog fd = new FontDialog { Font = axis.TitleFont })
                {
                    // Cancelling the font dialog keeps the new text but the old font.
                    if (fd.ShowDialog() == DialogResult.OK)
                    {
                        axis.TitleFont = fd.Font;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the titles of both axes of the first chart area at once.
        /// </summary>
        private void BtnAxisTitleNone_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            // X and Y properties are reversed
            this._chartCur.ChartAreas[0].Axes[0].Title = this._chartCur.ChartAreas[0].Axes[1].Title = string.Empty;
            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Asks for the chart title, then undocks it from the chart area so it sits above the
        /// chart.
        /// </summary>
        private void BtnChartTitleAboveChart_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            SetFirstChartTitle();
            // SetFirstChartTitle adds no title when the user cancels or enters nothing, so with no
            // titles there is nothing to place.
            if (this._chartCur.Titles.Count == 0)
                return;
            this._chartCur.Titles[0].DockedToChartArea = string.Empty;
            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Asks for the chart title, then docks it to the first chart area by that area's name.
        /// </summary>
        private void BtnChartTitleCenteredOverlay_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            SetFirstChartTitle();
            if (this._chartCur.Titles.Count == 0)
                return;
            this._chartCur.Titles[0].DockedToChartArea = this._chartCur.ChartAreas[0].Name;
            this._chartCur.TXChartFrame.Refresh();
        }

        /// <summary>
        /// Edits the first chart title through an input box seeded with its text, or with an empty
        /// string when there is none, and then through a font dialog; callers must check _chartCur
        /// for null first.
        /// </summary>
        private void SetFirstChartTitle()
        {
            var caption = this._chartCur.Titles.Count == 0 ? string.Empty : this._chartCur.Titles[0].Text;
            if (FrmInputBox.ShowInputBox("Chart Title", ref caption))
            {
                // An empty caption leaves the chart as it was; it neither adds nor clears a title.
                if (caption == string.Empty)
                    return;
                // A title is created only when the chart has none, so later edits always reuse the
                // first title.
                if (this._chartCur.Titles.Count == 0)
                    this._chartCur.Titles.Add(new ChartTitleProxy());
                var title = this._chartCur.Titles[0];
                title.Text = caption;
                // The font dialog starts from the title's current font; cancelling it keeps the
                // text just entered.
                using (FontDialog fd = new FontDialog { Font = title.Font })
                {
                    if (fd.ShowDialog() == DialogResult.OK)
                    {
                        title.Font = fd.Font;
                    }
                }
            }
        }

        /// <summary>
        /// Removes every title of the current chart, not only the first one.
        /// </summary>
        private void BtnChartTitleNone_ExecuteEvent(object sender, RibbonLib.Controls.Events.ExecuteEventArgs e)
        {
            if (this._chartCur == null)
                return;
            this._chartCur.Titles.Clear();
            this._chartCur.TXChartFrame.Refresh();
        }


        #endregion
    }
}
