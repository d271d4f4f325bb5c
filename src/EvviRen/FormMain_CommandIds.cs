using System.Windows.Forms;
using TXTextControl.DocumentServer;

namespace EvviRen {
	public partial class FormMain : Form
	{
		#region Struct: Ribbon
		/// <summary>
		/// These numeric IDs must equal the command IDs in the ribbon markup, since commands are
		/// matched by number. A renumbering here must be done there too. The paste and borders
		/// split buttons sit at 1055 and 1056, out of sequence with their groups.
		/// </summary>
		public enum RibbonMarkupCommand_TabHome : uint
		{
			cmdTabHome = (uint)1001,
			cmdGrpClipboard = (uint)1002,
			cmdSpltBtnPaste = (uint)1055,
			cmdBtnPaste = (uint)1003,
			cmdBtnCut = (uint)1004,
			cmdBtnCopy = (uint)1005,
			cmdBtnPasteSpecial = (uint)1006,
			cmdGrpFont = (uint)1007,
			cmdGrpParagraph = (uint)1008,
			cmdBtnLstUnordered = (uint)1009,
			cmdBtnLstOrdered = (uint)1010,
			cmdBtnLstMultiLvl = (uint)1011,
			cmdTglBtnULBullet = (uint)1012,
			cmdTglBtnULDash = (uint)1013,
			cmdTglBtnULAsterisk = (uint)1014,
			cmdTglBtnULDiamond = (uint)1015,
			cmdTglBtnULArrow = (uint)1016,
			cmdBtnFmtBullets = (uint)1017,
			cmdBtnFmtNumbering = (uint)1018,
			cmdBtnFmtMultiLvl = (uint)1019,
			cmdBtnIndDecr = (uint)1020,
			cmdBtnIndIncr = (uint)1021,
			cmdBtnTabPos = (uint)1022,
			cmdTglBtnCntrlChar = (uint)1023,
			cmdSpltBtnGlryStyles = (uint)1024,
			cmdGrpStyles = (uint)1025,
			cmdBtnManageStyles = (uint)1026,
			cmdGrpEditing = (uint)1027,
			cmdBtnFind = (uint)1028,
			cmdBtnReplace = (uint)1029,
            cmdBtnGoTo = (uint)1030,
            cmdTglBtnHorAlignLeft = (uint)1031,
            cmdTglBtnHorAlignCenter = (uint)1032,
            cmdTglBtnHorAlignRight = (uint)1033,
            cmdTglBtnHorAlignJust = (uint)1034,
            cmdDrpDnBtnLnSpace = (uint)1035,
            cmdChkBoxLnSpace_1_00 = (uint)1036,
            cmdChkBoxLnSpace_1_15 = (uint)1037,
            cmdChkBoxLnSpace_1_50 = (uint)1038,
            cmdChkBoxLnSpace_2_00 = (uint)1039,
            cmdChkBoxLnSpace_2_50 = (uint)1040,
            cmdChkBoxLnSpace_3_00 = (uint)1041,
            cmdSpltBtnBorders = (uint)1056,
            cmdTglBtnBorderLeft = (uint)1043,
            cmdTglBtnBorderTop = (uint)1044,
            cmdTglBtnBorderRight = (uint)1045,
            cmdTglBtnBorderBottom = (uint)1046,
            cmdTglBtnBorderOutside = (uint)1047,
            cmdTglBtnBorderAll = (uint)1048,
            cmdTglBtnBorderInsideHor = (uint)1049,
            cmdTglBtnBorderInsideVert = (uint)1050,
            cmdBtnParFormat = (uint)1051,
            cmdFntCntrol = (uint)1052
		}

		/// <summary>
		/// Insert tab commands use the 2000 range, apart from the tab itself at 2000 and the
		/// buttons starting at 2020. The ranges keep IDs unique across all tab enums.
		/// </summary>
		private enum RibbonMarkupCommand_TabInsert : uint
		{
			cmdTabInsert = (uint)2000,
			cmdBtnBlankPage = (uint)2020,
			cmdBtnPageBreak = (uint)2021,
			cmdBtnInsertTable = (uint)2022,
			cmdBtnInsertImage = (uint)2023,
			cmdDrpDnBtnHyperlinks = (uint)2024,
			cmdBtnInsertHyperlink = (uint)2025,
			cmdBtnEditHyperlink = (uint)2026,
			cmdDrpDnBtnBookmarks = (uint)2027,
			cmdBtnInsertBookmark = (uint)2028,
			cmdBtnEditBookmark = (uint)2029,
			cmdTglBtnShowBookmarkMarkers = (uint)2030,
			cmdDrpDnBtnHeader = (uint)2031,
			cmdBtnEditHeader = (uint)2032,
			cmdBtnRemoveHeader = (uint)2033,
			cmdDrpDnBtnFooter = (uint)2034,
			cmdBtnEditFooter = (uint)2035,
			cmdBtnRemoveFooter = (uint)2036,
			cmdDrpDnBtnTextFrames = (uint)2037,
			cmdBtnInsertTextFrame = (uint)2038,
			cmdTglBtnShowTextFrameMarkerLines = (uint)2039,
			cmdBtnInsertFile = (uint)2040,
			cmdDrpDnGlrySymbol = (uint)2041,
			cmdBtnInsertChart = (uint)2042
		}

		/// <summary>
		/// Mail merge commands occupy the 8000 range. Each value must match the ribbon markup entry
		/// of the same name.
		/// </summary>
		private enum RibbonMarkupCommand_TabMailings : uint
		{
			cmdTabMailings = (uint)8000,
			cmdGrpMailMerge = (uint)8001,
			cmdSpltBtnGlryInsMergeField = (uint)8003,
			cmdTglBtnHighlightMergeFields = (uint)8004,
			cmdDrpDnInsertSpecialField = (uint)8005,
			cmdBtnInsertIfField = (uint)8006,
			cmdBtnInsertIncludeTextField = (uint)8007,
			cmdBtnInsertDateField = (uint)8008,
			cmdTglBtnShowFieldCodes = (uint)8009,
			cmdTglBtnShowFieldText = (uint)8010,
			cmdGrpMailMergeView = (uint)8011,
			cmdGrpMailMergeDataSource = (uint)8012,
			cmdGrpMailMergePreview = (uint)8013,
			cmdBtnSelectDataSource = (uint)8014,
			cmdTglBtnPreviewMergeFields = (uint)8016,
			cmdBtnGoToFirstRecord = (uint)8017,
			cmdBtnGoToPrevRecord = (uint)8018,
			cmdBtnGoToNextRecord = (uint)8019,
			cmdBtnGoToLastRecord = (uint)8020,
			cmdDrpDnGlryMailMrgSelTable = (uint)8021,
			cmdSpltBtnFinishAndMerge = (uint)8022,
			cmdGrpMailMergeFinish = (uint)8023,
			cmdBtnMergeIntoCurrent = (uint)8024,
			cmdDrpDnMergeSaveSingle = (uint)8025,
			cmdDrpDnMergeIntoIndivDocs = (uint)8026,
			cmdBtnMergePrint = (uint)8027,
			cmdBtnMergeFinishAndMerge = (uint)8028,
			cmdBtnMergeToPDF = (uint)8029,
			cmdBtnMergeToRTFs = (uint)8030,
			cmdBtnMergeToDOCXs = (uint)8031,
			cmdBtnMergeToDOCs = (uint)8032,
			cmdBtnMergeToHTMLs = (uint)8033,
			cmdBtnMergeToTXTs = (uint)8034,
			cmdBtnMergeToPDFs = (uint)8035,
			cmdBtnMergeToRTF = (uint)8036,
			cmdBtnMergeToDOCX = (uint)8037,
			cmdBtnMergeToDOC = (uint)8038,
			cmdBtnMergeToHTML = (uint)8039,
			cmdBtnMergeToTXT = (uint)8040,
			cmdSpltBtnGlryInsertMergeBlock = (uint)8041
		}

		/// <summary>
		/// Page layout IDs sit in the 3000 range and must stay distinct from every other tab's IDs.
		/// </summary>
		internal enum RibbonMarkupCommand_TabPageLayout : uint
		{
			cmdTabPageLayout = (uint)3000,
			cmdBtnPageSetup = (uint)3020,
			cmdDrpDnGlryOrientation = (uint)3021,
			cmdBtnPortrait = (uint)3022,
			cmdBtnLandscape = (uint)3023,
			cmdDrpDnGlryColumns = (uint)3024,
			cmdBtnOneColumn = (uint)3025,
			cmdBtnTwoColumns = (uint)3026,
			cmdBtnThreeColumns = (uint)3027,
			cmdBtnMoreColumns = (uint)3028,
			cmdDrpDnGlryBreaks = (uint)3029,
			cmdBtnPageFrame = (uint)3035
		}

		/// <summary>
		/// The zoom check boxes 4023 to 4029 run in the same order as the ZoomButton members.
		/// </summary>
		private enum RibbonMarkupCommand_TabView : uint
		{
			cmdTabView = (uint)4000,
			cmdBtnPrintLayout = (uint)4020,
			cmdBtnDraft = (uint)4021,
			cmdDrpDnBtnZoom = (uint)4022,
			cmdChkZoom_025 = (uint)4023,
			cmdChkZoom_050 = (uint)4024,
			cmdChkZoom_075 = (uint)4025,
			cmdChkZoom_100 = (uint)4026,
			cmdChkZoom_150 = (uint)4027,
			cmdChkZoom_200 = (uint)4028,
			cmdChkZoom_400 = (uint)4029,
			cmdChkRulerHor = (uint)4030,
			cmdChkRulerVert = (uint)4031,
			cmdChkStatusBar = (uint)4032,
			cmdBtnProofing = (uint)4033,
			cmdTglBtnSpellCheck = (uint)4034
		}

		/// <summary>
		/// Save As commands use the 10040 range, clear of the symbol gallery range at 10060.
		/// </summary>
		private enum SaveAsButtonCommand : uint
		{
			cmdBtnSaveAsDoc = (uint)10040,
			cmdBtnSaveAsDocx = (uint)10041,
			cmdBtnSaveAsRTF = (uint)10042,
			cmdBtnSaveAsPDF = (uint)10043,
			cmdBtnSaveAsHTML = (uint)10044,
			cmdBtnSaveAsOtherFormats = (uint)10045
		}

		/// <summary>
		/// The members count from 0 in the same order as cmdTglBtnULBullet through cmdTglBtnULArrow
		/// (1012 to 1016). For example, Dash is 1 and pairs with 1013.
		/// </summary>
		public enum UnorderedListGalleryButton : uint
		{
			Bullet,
			Dash,
			Asterisk,
			Diamond,
			Arrow
		}

		/// <summary>
		/// Ordered like cmdChkZoom_025 through cmdChkZoom_400, so _025 is 0 and pairs with 4023.
		/// </summary>
		private enum ZoomButton
		{
			_025,
			_050,
			_075,
			_100,
			_150,
			_200,
			_400
		}
		#endregion

		#region GalleryButton MarkupCommand IDs

		/// <summary>
		/// The symbol IDs run contiguously from 10060 in the same order as SymbolButtonTextIndex.
		/// An ID minus 10060 gives the index; for example, 10062 minus 10060 is 2, which is Euro.
		/// </summary>
		private enum SymbolGalleryButtonCommand : uint
		{
			cmdBtnSymbol_TM = (uint)10060,
			cmdBtnSymbol_szLig = (uint)10061,
			cmdBtnSymbol_euro = (uint)10062,
			cmdBtnSymbol_pound = (uint)10063,
			cmdBtnSymbol_yen = (uint)10064,
			cmdBtnSymbol_copyright = (uint)10065,
			cmdBtnSymbol_registered = (uint)10066,
			cmdBtnSymbol_plusMinus = (uint)10067,
			cmdBtnSymbol_inequal = (uint)10068,
			cmdBtnSymbol_lte = (uint)10069,
			cmdBtnSymbol_gte = (uint)10070,
			cmdBtnSymbol_division = (uint)10071,
			cmdBtnSymbol_multiplication = (uint)10072,
			cmdBtnSymbol_infinity = (uint)10073,
			cmdBtnSymbol_micro = (uint)10074,
			cmdBtnSymbol_alpha = (uint)10075,
			cmdBtnSymbol_pi = (uint)10076,
			cmdBtnSymbol_omega = (uint)10077,
			cmdBtnSymbol_sigma = (uint)10078,
			cmdBtnSymbol_smiling = (uint)10079
		}

		/// <summary>
		/// The order must stay parallel to SymbolGalleryButtonCommand. Inserting or moving a member
		/// shifts every index after it.
		/// </summary>
		private enum SymbolButtonTextIndex
		{
			TM,
			SzLig,
			Euro,
			Pound,
			Yen,
			Copyright,
			Registered,
			PlusMinus,
			Inequal,
			Lte,
			Gte,
			Division,
			Multiplication,
			Infinity,
			Micro,
			Alpha,
			Pi,
			Omega,
			Sigma,
			Smiling
		}

		/// <summary>
		/// Home tab IDs under the names CreateRibbonItems_TabHome uses. Each slot gets the markup
		/// command that the shared handlers decode for it (line spacing 115 and 150, the two inside
		/// border lines).
		/// </summary>
		private enum CmdID : uint
		{
			Home = RibbonMarkupCommand_TabHome.cmdTabHome,
			GrpClipboard = RibbonMarkupCommand_TabHome.cmdGrpClipboard,
			ClipboardBtnPaste = RibbonMarkupCommand_TabHome.cmdBtnPaste,
			ClipboardBtnCut = RibbonMarkupCommand_TabHome.cmdBtnCut,
			ClipboardBtnCopy = RibbonMarkupCommand_TabHome.cmdBtnCopy,
			ClipboardBtnPasteSpecial = RibbonMarkupCommand_TabHome.cmdBtnPasteSpecial,
			ListBtnFmtBullets = RibbonMarkupCommand_TabHome.cmdBtnFmtBullets,
			ListBtnFmtNumbering = RibbonMarkupCommand_TabHome.cmdBtnFmtNumbering,
			ListBtnFmtStructured = RibbonMarkupCommand_TabHome.cmdBtnFmtMultiLvl,
			ListSpltBtnGlryUL = RibbonMarkupCommand_TabHome.cmdBtnLstUnordered,
			ListSpltBtnGlryOL = RibbonMarkupCommand_TabHome.cmdBtnLstOrdered,
			ListSpltBtnGlryMultilvl = RibbonMarkupCommand_TabHome.cmdBtnLstMultiLvl,
			ListBtnDecrIndent = RibbonMarkupCommand_TabHome.cmdBtnIndDecr,
			ListBtnIncrIndent = RibbonMarkupCommand_TabHome.cmdBtnIndIncr,
			ListBtnTabPos = RibbonMarkupCommand_TabHome.cmdBtnTabPos,
			ParagraphBtnCntrlChar = RibbonMarkupCommand_TabHome.cmdTglBtnCntrlChar,
			ParagraphTglBtnLeftAlign = RibbonMarkupCommand_TabHome.cmdTglBtnHorAlignLeft,
			ParagraphTglBtnCenter = RibbonMarkupCommand_TabHome.cmdTglBtnHorAlignCenter,
			ParagraphTglBtnRightAlign = RibbonMarkupCommand_TabHome.cmdTglBtnHorAlignRight,
			ParagraphTglBtnJustify = RibbonMarkupCommand_TabHome.cmdTglBtnHorAlignJust,
			ParagraphChkBoxLineSpaceSingle = RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_1_00,
			ParagraphChkBoxLineSpace1pt5 = RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_1_15,
			ParagraphChkBoxLineSpaceDouble = RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_1_50,
			ParagraphChkBoxLineSpace2 = RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_2_00,
			ParagraphChkBoxLineSpace2pt5 = RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_2_50,
			ParagraphChkBoxLineSpace3 = RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_3_00,
			ParagraphTglBtnBorderBottom = RibbonMarkupCommand_TabHome.cmdTglBtnBorderBottom,
			ParagraphTglBtnBorderTop = RibbonMarkupCommand_TabHome.cmdTglBtnBorderTop,
			ParagraphTglBtnBorderLeft = RibbonMarkupCommand_TabHome.cmdTglBtnBorderLeft,
			ParagraphTglBtnBorderRight = RibbonMarkupCommand_TabHome.cmdTglBtnBorderRight,
			ParagraphTglBtnBorderNone = RibbonMarkupCommand_TabHome.cmdTglBtnBorderInsideVert,
			ParagraphTglBtnBorderAll = RibbonMarkupCommand_TabHome.cmdTglBtnBorderAll,
			ParagraphTglBtnBorderOutside = RibbonMarkupCommand_TabHome.cmdTglBtnBorderOutside,
			ParagraphTglBtnBorderInside = RibbonMarkupCommand_TabHome.cmdTglBtnBorderInsideHor,
			ParagraphBtnParFormat = RibbonMarkupCommand_TabHome.cmdBtnParFormat,
			StylesSpltBtnGlry = RibbonMarkupCommand_TabHome.cmdSpltBtnGlryStyles,
			StylesBtnManageStyles = RibbonMarkupCommand_TabHome.cmdBtnManageStyles,
			Font = RibbonMarkupCommand_TabHome.cmdFntCntrol,
			EditingBtnFind = RibbonMarkupCommand_TabHome.cmdBtnFind,
			EditingBtnReplace = RibbonMarkupCommand_TabHome.cmdBtnReplace,
			EditingBtnGoTo = RibbonMarkupCommand_TabHome.cmdBtnGoTo
		}

		/// <summary>
		/// Insert tab IDs under the names CreateRibbonItems_TabInsert uses, as plain uint values.
		/// </summary>
		private static class RibbonCommands
		{
			public const uint cmdBtnTableInsert = (uint)RibbonMarkupCommand_TabInsert.cmdBtnInsertTable;
			public const uint cmdDrpDnGlrySymbol = (uint)RibbonMarkupCommand_TabInsert.cmdDrpDnGlrySymbol;
			public const uint cmdBtnBlankPage = (uint)RibbonMarkupCommand_TabInsert.cmdBtnBlankPage;
			public const uint cmdBtnPageBreak = (uint)RibbonMarkupCommand_TabInsert.cmdBtnPageBreak;
			public const uint cmdBtnInsertImage = (uint)RibbonMarkupCommand_TabInsert.cmdBtnInsertImage;
			public const uint cmdBtnInsertHyperlink = (uint)RibbonMarkupCommand_TabInsert.cmdBtnInsertHyperlink;
			public const uint cmdBtnEditHyperlink = (uint)RibbonMarkupCommand_TabInsert.cmdBtnEditHyperlink;
			public const uint cmdBtnInsertBookmark = (uint)RibbonMarkupCommand_TabInsert.cmdBtnInsertBookmark;
			public const uint cmdBtnEditBookmark = (uint)RibbonMarkupCommand_TabInsert.cmdBtnEditBookmark;
			public const uint cmdTglBtnShowBookmarkMarkers = (uint)RibbonMarkupCommand_TabInsert.cmdTglBtnShowBookmarkMarkers;
			public const uint cmdBtnEditHeader = (uint)RibbonMarkupCommand_TabInsert.cmdBtnEditHeader;
			public const uint cmdBtnRemoveHeader = (uint)RibbonMarkupCommand_TabInsert.cmdBtnRemoveHeader;
			public const uint cmdBtnEditFooter = (uint)RibbonMarkupCommand_TabInsert.cmdBtnEditFooter;
			public const uint cmdBtnRemoveFooter = (uint)RibbonMarkupCommand_TabInsert.cmdBtnRemoveFooter;
			public const uint cmdBtnInsertTextFrame = (uint)RibbonMarkupCommand_TabInsert.cmdBtnInsertTextFrame;
			public const uint cmdTglBtnShowTextFrameMarkerLines = (uint)RibbonMarkupCommand_TabInsert.cmdTglBtnShowTextFrameMarkerLines;
			public const uint cmdBtnInsertFile = (uint)RibbonMarkupCommand_TabInsert.cmdBtnInsertFile;
			public const uint cmdBtnInsertChart = (uint)RibbonMarkupCommand_TabInsert.cmdBtnInsertChart;
		}

		/// <summary>
		/// Mailings tab IDs under the names CreateRibbonItems_TabMailings uses.
		/// </summary>
		private enum RibbonCtrlID : uint
		{
			BtnGlryInsMergeField = RibbonMarkupCommand_TabMailings.cmdSpltBtnGlryInsMergeField,
			DrpDnGlryMailMrgSelTable = RibbonMarkupCommand_TabMailings.cmdDrpDnGlryMailMrgSelTable,
			BtnSelectDataSource = RibbonMarkupCommand_TabMailings.cmdBtnSelectDataSource,
			BtnInsertIFField = RibbonMarkupCommand_TabMailings.cmdBtnInsertIfField,
			BtnInsertIncludeTextField = RibbonMarkupCommand_TabMailings.cmdBtnInsertIncludeTextField,
			BtnInsertDateField = RibbonMarkupCommand_TabMailings.cmdBtnInsertDateField,
			BtnGoToFirstRecord = RibbonMarkupCommand_TabMailings.cmdBtnGoToFirstRecord,
			BtnGoToPrevRecord = RibbonMarkupCommand_TabMailings.cmdBtnGoToPrevRecord,
			BtnGoToNextRecord = RibbonMarkupCommand_TabMailings.cmdBtnGoToNextRecord,
			BtnGoToLastRecord = RibbonMarkupCommand_TabMailings.cmdBtnGoToLastRecord,
			TglBtnHighlightMergeFields = RibbonMarkupCommand_TabMailings.cmdTglBtnHighlightMergeFields,
			TglBtnShowFieldText = RibbonMarkupCommand_TabMailings.cmdTglBtnShowFieldText,
			TglBtnShowFieldCodes = RibbonMarkupCommand_TabMailings.cmdTglBtnShowFieldCodes,
			TglBtnPreviewMergeFields = RibbonMarkupCommand_TabMailings.cmdTglBtnPreviewMergeFields,
			BtnMergeIntoCurrent = RibbonMarkupCommand_TabMailings.cmdBtnMergeIntoCurrent,
			DrpDnMergeSaveSingle = RibbonMarkupCommand_TabMailings.cmdDrpDnMergeSaveSingle,
			DrpDnMergeIntoIndivDocs = RibbonMarkupCommand_TabMailings.cmdDrpDnMergeIntoIndivDocs,
			BtnMergePrint = RibbonMarkupCommand_TabMailings.cmdBtnMergePrint,
			BtnMergeFinishAndMerge = RibbonMarkupCommand_TabMailings.cmdBtnMergeFinishAndMerge,
			BtnMergeToRTFs = RibbonMarkupCommand_TabMailings.cmdBtnMergeToRTFs,
			BtnMergeToDOCXs = RibbonMarkupCommand_TabMailings.cmdBtnMergeToDOCXs,
			BtnMergeToDOCs = RibbonMarkupCommand_TabMailings.cmdBtnMergeToDOCs,
			BtnMergeToHTMLs = RibbonMarkupCommand_TabMailings.cmdBtnMergeToHTMLs,
			BtnMergeToTXTs = RibbonMarkupCommand_TabMailings.cmdBtnMergeToTXTs,
			BtnMergeToPDFs = RibbonMarkupCommand_TabMailings.cmdBtnMergeToPDFs,
			BtnMergeToPDF = RibbonMarkupCommand_TabMailings.cmdBtnMergeToPDF,
			BtnMergeToRTF = RibbonMarkupCommand_TabMailings.cmdBtnMergeToRTF,
			BtnMergeToHTML = RibbonMarkupCommand_TabMailings.cmdBtnMergeToHTML,
			BtnMergeToDOCX = RibbonMarkupCommand_TabMailings.cmdBtnMergeToDOCX,
			BtnMergeToDOC = RibbonMarkupCommand_TabMailings.cmdBtnMergeToDOC,
			BtnMergeToTXT = RibbonMarkupCommand_TabMailings.cmdBtnMergeToTXT,
			BtnGlryInsMergeBlock = RibbonMarkupCommand_TabMailings.cmdSpltBtnGlryInsertMergeBlock
		}

		/// <summary>
		/// Slots of the border, alignment and line spacing arrays, as the input format handlers
		/// name them.
		/// </summary>
		private enum RibbonCtrlInd
		{
			BtnOutBordLeft = BorderButton.Left,
			BtnOutBordTop = BorderButton.Top,
			BtnOutBordRight = BorderButton.Right,
			BtnAlignLeft = HorAlignButton.Left,
			BtnAlignRight = HorAlignButton.Right,
			BtnAlignBoth = HorAlignButton.Justify,
			ChkBoxLineSpace_100 = LineSpaceChkBox._1_00,
			ChkBoxLineSpace_115 = LineSpaceChkBox._1_15,
			ChkBoxLineSpace_150 = LineSpaceChkBox._1_50,
			ChkBoxLineSpace_200 = LineSpaceChkBox._2_00,
			ChkBoxLineSpace_250 = LineSpaceChkBox._2_50,
			ChkBoxLineSpace_300 = LineSpaceChkBox._3_00
		}

		/// <summary>
		/// Number format gallery items, in the order of the ordered and multilevel list galleries.
		/// </summary>
		private enum NumFmtInd : uint
		{
			Arabic = OrderedListGalleryButton._123,
			UpperLetter = OrderedListGalleryButton.ABC,
			LowerLetter = OrderedListGalleryButton.abc,
			UpperRoman = OrderedListGalleryButton.I_II_III,
			LowerRoman = OrderedListGalleryButton.i_ii_iii
		}

		#endregion
	}
}
