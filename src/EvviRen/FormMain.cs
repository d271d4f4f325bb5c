/*
 * Declares the main form's ribbon control references, field display state and constants, and
 * inserts fields and merge blocks into `_textControl`. Each field-creating method gives its
 * `ApplicationField` the same settings before adding it: not editable, doubled input position, and
 * `ShowActivated` taken from `_bHighlightFields`. `SetDefaultFieldProperties` applies those same
 * settings again to every field already in the document. The current `_fldDispModeCur` decides
 * what visible text a newly named merge field receives. A merge block is marked by two document
 * targets whose names share the block name after different prefixes.
 */
namespace EvviRen
{
    using RibbonLib;
    using RibbonLib.Controls;
    using RibbonLib.Controls.Events;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using TXTextControl;
    using TXTextControl.DocumentServer;
    using TXTextControl.DocumentServer.Fields;

    public partial class FormMain : Form
    {
        DataBaseConnection _dbCon;
        #region Display mode enum
        //Field display mode: field names/field codes/field text
        enum FieldDisplayMode
        {
            /// <summary>
            /// In `CreateMergeField` this mode and `ShowFieldText` give a new named field the same
            /// text, «Name». Only `ShowFieldCodes` produces a different text.
            /// </summary>
            PreviewFields,
            ShowFieldText,
            ShowFieldCodes,
        };
        /// <summary>
        /// The form starts in `PreviewFields`, so a merge field created by name before any mode
        /// change gets the text «Name».
        /// </summary>
        FieldDisplayMode _fldDispModeCur = FieldDisplayMode.PreviewFields;
        #endregion Display mode enum

        private const string MsgNoFields = "The document does not contain any fields.";
        /// <summary>
        /// These prefixes are joined to a block name to name the two targets of a merge block. For
        /// example, block "Orders" yields the targets "BlockStart_Orders" and "BlockEnd_Orders".
        /// </summary>
        const string MergeBlockStartPrefix = "BlockStart_";
        const string MergeBlockEndPrefix = "BlockEnd_";
        const string ExpressEditionInfoMessage = "Not available in Express Edition.";

        int _nMergedDocs = 0;

        #region Variables - ribbon controls
        //Button controls - Object properties
        RibbonDropDownButton _drpDnObjArrangeTextWrap;
        RibbonButton _btnObjectProperties;
        RibbonButton _btnObjArrangeSendToBack;
        RibbonButton _btnObjArrangeSendBackward;
        RibbonButton _btnObjArrangeBringForward;
        RibbonButton _btnObjArrangeBringToFront;
        RibbonButton _btnObjArrangeAlignLeft;
        RibbonButton _btnObjArrangeAlignCenter;
        RibbonButton _btnObjArrangeAlignRight;
        RibbonButton _btnObjArrangeBehindText;
        RibbonButton _btnObjArrangeInFrontOfText;
        RibbonToggleButton _tglBtnObjArrangeWrapInLine;
        RibbonToggleButton _tglBtnObjArrangeWrapTopBot;
        RibbonToggleButton _tglBtnObjArrangeWrapSquare;
        RibbonToggleButton _tglBtnObjArrangeWrapBehind;
        RibbonToggleButton _tglBtnObjArrangeWrapInFront;

        FileHandler _fileHandler;

        FileDragDropHandler _fileDragDrop;

        //When this Boolean is true, FileHandler.LoadFile (memStrm, strCurFileName) is called in the OnCreateControl override.
        //On form creation we can't call this function, because it won't work as intended; the contents of 
        //the text control, including the header and background images, will be lost on resizing events.
        bool _loadFileOnCreate = false;

        RibbonHelpButton _btnHelp;

        RibbonTabGroup _tabGroupTableTools;
        RibbonTabGroup _tabGroupChartTools;
        RibbonTabGroup _tabGroupObjectTools;
        #endregion Variables - ribbon controls

        #region Variables
        FrameBase _objSel;
        #endregion Variables

        #region Clipboard group
        RibbonButton _btnInsertTable;
        #endregion Tables group

        #region Pages group
        RibbonDropDownGallery _drpDnGlrySymbol;

        RibbonButton[] _btnsGallerySymbol;

        RibbonButton _btnBlankPage;

        RibbonButton _btnPageBreak;
        #endregion Pages group

        #region Links group
        RibbonButton _btnInsertImage;

        RibbonButton _btnInsertHyperlink;
        RibbonButton _btnEditHyperlink;

        RibbonButton _btnInsertBookmark;
        RibbonButton _btnEditBookmark;
        RibbonToggleButton _tglBtnShowBookmarkMarkers;

        RibbonButton _btnEditHeader;
        RibbonButton _btnRemoveHeader;

        RibbonButton _btnEditFooter;
        RibbonButton _btnRemoveFooter;
        #endregion Links group

        #region Text group
        RibbonButton _btnInsertTextFrame;

        RibbonToggleButton _tglBtnShowTextFrameMarkerLines;

        RibbonButton _btnInsertFile;

        RibbonButton _btnInsertChart;
        #endregion Text group

        #region Recent items group
        List<RecentItemsPropertySet> _recentItemsList;
        #endregion Recent items group

        #region File menu controls
        RibbonButton[] _btnsGallerySaveAs;

        RibbonButton[] _btnsGalleryPrint;
        #endregion File menu controls

        #region Variables - TXSpell
        /// <summary>
        /// Holds the TXTextControl.Windows.Forms.SpellChecker
        /// if loaded successfully. 
        /// </summary>
        object _objTXSpellChk;
        /// <summary>
        /// Holds the TXSpellChecker.OptionsDialog method
        /// if loaded successfully. 
        /// </summary>
        MethodInfo _miSpellChk_OptionsDialog;
        #endregion Variables - TXSpell

        #region Mailings group
        RibbonSplitButtonGallery _spltBtnGlryInsMergeField;

        RibbonDropDownGallery _drpDnGlryMailMrgSelTable;

        RibbonButton _btnSelectDataSource;

        RibbonButton _btnInsertIFField;

        RibbonButton _btnInsertIncludeTextField;

        RibbonButton _btnInsertDateField;

        RibbonButton _btnGoToFirstRecord;
        RibbonButton _btnGoToPrevRecord;
        RibbonButton _btnGoToNextRecord;
        RibbonButton _btnGoToLastRecord;

        RibbonToggleButton _tglBtnHighlightMergeFields;

        RibbonToggleButton[] _tglBtnFieldDisplayMode;

        RibbonButton _btnMergeIntoCurrent;
        RibbonDropDownButton _drpDnMergeSaveSingle;
        RibbonDropDownButton _drpDnMergeIntoIndivDocs;
        RibbonButton _btnMergePrint;
        RibbonButton _btnMergeFinishAndMerge;

        RibbonButton _btnMergeToPDF;
        RibbonButton _btnMergeToRTF;
        RibbonButton _btnMergeToHTML;
        RibbonButton _btnMergeToDOC;
        RibbonButton _btnMergeToDOCX;
        RibbonButton _btnMergeToTXT;

        RibbonButton _btnMergeToHTMLs;
        RibbonButton _btnMergeToRTFs;
        RibbonButton _btnMergeToDOCs;
        RibbonButton _btnMergeToDOCXs;
        RibbonButton _btnMergeToTXTs;
        RibbonButton _btnMergeToPDFs;

        RibbonSplitButtonGallery _spltBtnGlryInsMergeBlock;
        #endregion Mailings group

        #region Chart Styles group
        RibbonButton _btnChartTitleNone;
        RibbonButton _btnChartTitleCenteredOverlay;
        RibbonButton _btnChartTitleAboveChart;

        RibbonButton _btnAxisTitleNone;
        RibbonButton _btnAxisTitleHor;
        RibbonButton _btnAxisTitleVert;

        RibbonButton _btnLegendNone;
        RibbonButton _btnLegendTop;
        RibbonButton _btnLegendRight;
        RibbonButton _btnLegendBottom;
        RibbonButton _btnLegendLeft;

        RibbonButton _btnDataLabelsNone;
        RibbonButton _btnDataLabelsOutsideEnd;

        RibbonDropDownButton _drpDnDataTable;
        RibbonButton _btnDataTableNone;
        RibbonButton _btnDataTableShow;
        RibbonButton _btnDataTableLegend;

        RibbonButton _btnAxesLeftToRight;
        RibbonButton _btnAxesWithoutLabeling;
        RibbonButton _btnAxesRightToLeft;

        RibbonButton _btnGridlinesHorNone;
        RibbonButton _btnGridlinesHorMajor;
        RibbonButton _btnGridlinesHorMinor;
        RibbonButton _btnGridlinesHorMajMin;

        RibbonButton _btnGridlinesVertNone;
        RibbonButton _btnGridlinesVertMajor;
        RibbonButton _btnGridlinesVertMinor;
        RibbonButton _btnGridlinesVertMajMin;
        #endregion Chart Styles group

        #region View tab

        #region Document Views group
        RibbonButton _btnPrintLayout;
        RibbonButton _btnDraft;
        #endregion Document Views group

        #region Zoom group
        RibbonCheckBox[] _chkZoom;
        #endregion Zoom group

        #region Show group
        RibbonCheckBox _chkRulerHor;
        RibbonCheckBox _chkRulerVert;
        #endregion Show group

        #region Additional controls group
        RibbonCheckBox _chkStatusBar;
        #endregion Additional controls group
        #endregion View tab

        #region Review tab
        RibbonButton _btnProofing;
        RibbonToggleButton _tglBtnSpellCheck;
        #endregion Review tab

        #region Page Layout tab

        #region Page setup group
        RibbonButton _btnPageSetup;
        RibbonButton _btnPortrait;
        RibbonButton _btnLandscape;
        RibbonButton _btnOneColumn;
        RibbonButton _btnTwoColumns;
        RibbonButton _btnThreeColumns;
        RibbonButton _btnMoreColumns;

        RibbonDropDownGallery _drpDwnGlryBreaks;

        RibbonButton[] _btnsGalleryBreaks;

        RibbonButton _btnPageFrame;
        #endregion Page setup group
        #endregion Page Layout tab

        #region Dynamic commands
        /* The first available command id in the dynamic commands list.
         * The 'Dynamic command events' region implements event handlers for dynamic commands; the 
         * command id (uiCommandId) in each method therein is always greater than or equal to DynamicCommandIdStart. */
        const uint DynamicCommandIdStart = 10000;

        /* This dynamic command has a special purpose: its command id is the topmost element of the dynamic commands 
         * list. Setting its visibility states to true or false enables or disables all the other dynamic command. */
        const uint HelpButtonCommandID = 1999;
        #endregion Dynamic commands

        /// <summary>
        /// The assembly is identified by its full strong name, with version, culture and public key
        /// token. A strong name like this matches only that exact assembly identity. It is paired
        /// with the spell checker's full type name.
        /// </summary>
        const string TXSpellAsmName = "TXSpell.Windows.Forms, Version=2.0.100.500, Culture=neutral, PublicKeyToken=6b83fe9a75cfb638";
        const string TXSpellCheckerTypeName = "TXTextControl.Proofing.TXSpellChecker";

        #region Insert Merge Field from options dialog
        //This is necessary in order to insert { MERGEFIELD [arg] } instead of { MERGEFIELD [arg] «MERGEFIELD» } 
        //when inserting a merge field after changing the display mode
        internal void SetDefaultFieldProperties()
        {
            // Any exception raised while walking the fields is swallowed, so this method never
            // throws. Fields handled before the exception keep their new settings.
            try
            {
                // Existing fields get the same three settings that `CreateMergeField` and the
                // other insert methods give new fields, so old and new fields behave alike.
                foreach (ApplicationField fld in _textControl.ApplicationFields)
                {
                    fld.Editable = false;
                    fld.DoubledInputPosition = true;
                    // Because highlighting follows `_bHighlightFields`, calling this after that
                    // flag changes updates the highlight on every field in the document.
                    fld.ShowActivated = _bHighlightFields;
                }
            }
            catch { }
        }

        /// <summary>
        /// Builds the field through `CreateMergeField`, so its text matches the current display
        /// mode, then adds it to the document. The `MergeField` wrapper is returned so the caller
        /// can keep working with it.
        /// </summary>
        TXTextControl.DocumentServer.Fields.MergeField InsertMergeField(string strName)
        {
            TXTextControl.DocumentServer.Fields.MergeField mField = CreateMergeField(strName);

            // Only the underlying `ApplicationField` goes into the text control's field
            // collection. The wrapper object itself is never added.
            _textControl.ApplicationFields.Add(mField.ApplicationField);

            return mField;
        }

        /// <summary>
        /// Builds a merge field without inserting it anywhere. The caller decides whether and how
        /// to add its `ApplicationField`.
        /// </summary>
        TXTextControl.DocumentServer.Fields.MergeField CreateMergeField(string strName)
        {
            TXTextControl.DocumentServer.Fields.MergeField mField = new TXTextControl.DocumentServer.Fields.MergeField();

            mField.ApplicationField.DoubledInputPosition = true;
            mField.ApplicationField.Editable = false;
            mField.ApplicationField.ShowActivated = _bHighlightFields;

            // An empty name skips both naming and text. `InsertMergeField()` relies on this, so
            // the dialog starts with an unnamed field and fills in the name itself.
            if (strName != string.Empty)
            {
                mField.Name = strName;

                // The switch sets the visible text from `_fldDispModeCur`. Codes mode yields
                // braces around the type name and parameters; the other two modes yield the name
                // in guillemets.
                switch (_fldDispModeCur)
                {
                    case FieldDisplayMode.ShowFieldCodes:
                        {
                            // Each parameter is prefixed with one space, so parameters "City" and
                            // "X" build " City X". The text then becomes "{" + `TypeName` + " City
                            // X }". With no parameters the result is "{" + `TypeName` + " }".
                            string parameters = "";
                            foreach (string param in mField.ApplicationField.Parameters)
                                parameters += " " + param;

                            mField.Text = "{" + mField.TypeName + parameters + " }";
                        }
                        break;

                    case FieldDisplayMode.ShowFieldText:
                    case FieldDisplayMode.PreviewFields:
                        // The bare name is wrapped in guillemets, so "City" shows as «City» until
                        // a merge replaces it.
                        mField.Text = "«" + strName + "»";
                        break;

                    default: break;
                }
            }

            return mField;
        }

        /// <summary>
        /// Opens the field dialog on an unnamed merge field. The field is added only when the
        /// dialog returns `Ok`, so cancelling leaves the document unchanged.
        /// </summary>
        private void InsertMergeField()
        {
            TXTextControl.DocumentServer.Fields.MergeField mField = CreateMergeField("");

            if (mField.ShowDialog() == TXTextControl.DocumentServer.Fields.DialogResult.Ok)
                _textControl.ApplicationFields.Add(mField.ApplicationField);
        }

        private void InsertIfField()
        {
            // Follows the same pattern as the merge field: set the shared field settings, show the
            // dialog, and add the field only on `Ok`.
            TXTextControl.DocumentServer.Fields.IfField ifField = new TXTextControl.DocumentServer.Fields.IfField();

            ifField.ApplicationField.DoubledInputPosition = true;
            ifField.ApplicationField.Editable = false;
            ifField.ApplicationField.ShowActivated = _bHighlightFields;

            if (ifField.ShowDialog() == TXTextControl.DocumentServer.Fields.DialogResult.Ok)
                _textControl.ApplicationFields.Add(ifField.ApplicationField);
        }

        private void InsertDateField()
        {
            // The date field gets the same shared settings and is inserted only if its dialog
            // returns `Ok`.
            TXTextControl.DocumentServer.Fields.DateField dField = new TXTextControl.DocumentServer.Fields.DateField();

            dField.ApplicationField.DoubledInputPosition = true;
            dField.ApplicationField.Editable = false;
            dField.ApplicationField.ShowActivated = _bHighlightFields;

            if (dField.ShowDialog() == TXTextControl.DocumentServer.Fields.DialogResult.Ok)
                _textControl.ApplicationFields.Add(dField.ApplicationField);
        }

        private void InsertIncludeTextField()
        {
            // The include-text field is handled the same way: shared settings first, then
            // insertion only on an `Ok` dialog result.
            TXTextControl.DocumentServer.Fields.IncludeText incTxtField = new TXTextControl.DocumentServer.Fields.IncludeText();

            incTxtField.ApplicationField.DoubledInputPosition = true;
            incTxtField.ApplicationField.Editable = false;
            incTxtField.ApplicationField.ShowActivated = _bHighlightFields;

            if (incTxtField.ShowDialog() == TXTextControl.DocumentServer.Fields.DialogResult.Ok)
                _textControl.ApplicationFields.Add(incTxtField.ApplicationField);
        }

        /// <summary>
        /// Wraps the current selection in a named pair of document targets. An empty selection
        /// returns at once, even before any name is asked for.
        /// </summary>
        private void InsertMergeBlock(string strName)
        {
            if (_textControl.Selection.Length == 0)
                return;

            if (strName == string.Empty)
            {
                // The input box writes the entered name back through `ref`. A name that is still
                // empty afterwards, for example after cancelling, ends the method without adding
                // any targets.
                FrmInputBox.ShowInputBox("Block name:", ref strName);

                if(strName == string.Empty)
                    return;
            }

            // Both positions are read before the input position is moved, because the following
            // lines move the caret away from the selection. For example, a selection with start 10
            // and length 25 gives 10 and 35.
            int nCurPos = _textControl.Selection.Start;
            int nSelEndPos = nCurPos + _textControl.Selection.Length;

            TXTextControl.DocumentTarget tg = new TXTextControl.DocumentTarget(MergeBlockStartPrefix + strName);
            TXTextControl.DocumentTarget tg2 = new TXTextControl.DocumentTarget(MergeBlockEndPrefix + strName);

            // The start target is placed at the first selected character, before the end target is
            // added.
            _textControl.InputPosition = new TXTextControl.InputPosition(nCurPos);
            _textControl.DocumentTargets.Add(tg);

            // The end target is placed at the position just after the last selected character. In
            // the example above this is 35.
            _textControl.InputPosition = new TXTextControl.InputPosition(nSelEndPos);
            _textControl.DocumentTargets.Add(tg2);
        }
        #endregion Insert Merge Field from options dialog
    }
}
