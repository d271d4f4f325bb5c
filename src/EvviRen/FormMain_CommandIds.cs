/*
 * Groups the main form's ribbon command IDs into uint-backed enums, one per tab plus the Save As
 * and symbol gallery buttons. Each group keeps its own numeric block: 1000s for Home, 2000s for
 * Insert, 3000s for Page Layout, 4000s for View, 8000s for Mailings, 10040s for Save As and 10060s
 * for symbols. Two small zero-based enums, for list styles and zoom, line up member for member
 * with runs of those IDs, and one index enum lines up with the symbol commands. Because they sit
 * in a partial class, the private enums can be named from the form's other partial files.
 */
using System.Windows.Forms;
using TXTextControl.DocumentServer;

namespace EvviRen {
	public partial class FormMain : Form
	{
		#region Struct: Ribbon
		/// <summary>
		/// Values are set explicitly, so members can sit out of numeric order without changing any
		/// ID, as the split buttons at 1055 and 1056 do. Each number must stay distinct within the
		/// enum so the commands can be told apart.
		/// </summary>
		public enum RibbonMarkupCommand_TabHome : uint
		{
			cmdTabHome = 1001,
			cmdGrpClipboard = 1002,
			cmdSpltBtnPaste = 1055,
			cmdBtnPaste = 1003,
			cmdBtnCut = 1004,
			cmdBtnCopy = 1005,
			cmdBtnPasteSpecial = 1006,
			cmdGrpFont = 1007,
			cmdGrpParagraph = 1008,
			cmdBtnLstUnordered = 1009,
			cmdBtnLstOrdered = 1010,
			cmdBtnLstMultiLvl = 1011,
			/// <summary>
			/// These five toggles run from 1012 to 1016 in UnorderedListGalleryButton's order, so
			/// 1012 plus that enum's value gives the matching ID; Diamond (3) gives 1015.
			/// </summary>
			cmdTglBtnULBullet = 1012,
			cmdTglBtnULDash = 1013,
			cmdTglBtnULAsterisk = 1014,
			cmdTglBtnULDiamond = 1015,
			cmdTglBtnULArrow = 1016,
			cmdBtnFmtBullets = 1017,
			cmdBtnFmtNumbering = 1018,
			cmdBtnFmtMultiLvl = 1019,
			cmdBtnIndDecr = 1020,
			cmdBtnIndIncr = 1021,
			cmdBtnTabPos = 1022,
			cmdTglBtnCntrlChar = 1023,
			cmdSpltBtnGlryStyles = 1024,
			cmdGrpStyles = 1025,
			cmdBtnManageStyles = 1026,
			cmdGrpEditing = 1027,
			cmdBtnFind = 1028,
			cmdBtnReplace = 1029,
            cmdBtnGoTo = 1030,
            cmdTglBtnHorAlignLeft = 1031,
            cmdTglBtnHorAlignCenter = 1032,
            cmdTglBtnHorAlignRight = 1033,
            cmdTglBtnHorAlignJust = 1034,
            cmdDrpDnBtnLnSpace = 1035,
            /// <summary>
            /// The six line-spacing checks are consecutive, from 1036 to 1041.
            /// </summary>
            cmdChkBoxLnSpace_1_00 = 1036,
            cmdChkBoxLnSpace_1_15 = 1037,
            cmdChkBoxLnSpace_1_50 = 1038,
            cmdChkBoxLnSpace_2_00 = 1039,
            cmdChkBoxLnSpace_2_50 = 1040,
            cmdChkBoxLnSpace_3_00 = 1041,
            cmdSpltBtnBorders = 1056,
            cmdTglBtnBorderLeft = 1043,
            cmdTglBtnBorderTop = 1044,
            cmdTglBtnBorderRight = 1045,
            cmdTglBtnBorderBottom = 1046,
            cmdTglBtnBorderOutside = 1047,
            cmdTglBtnBorderAll = 1048,
            cmdTglBtnBorderInsideHor = 1049,
            cmdTglBtnBorderInsideVert = 1050,
            cmdBtnParFormat = 1051,
            cmdFntCntrol = 1052
		}

		/// <summary>
		/// Insert tab commands use the 2000 block: the tab itself is 2000 and its buttons start at
		/// 2020.
		/// </summary>
		private enum RibbonMarkupCommand_TabInsert : uint
		{
			cmdTabInsert = 2000,
			cmdBtnBlankPage = 2020,
			cmdBtnPageBreak = 2021,
			cmdBtnInsertTable = 2022,
			cmdBtnInsertImage = 2023,
			cmdDrpDnBtnHyperlinks = 2024,
			cmdBtnInsertHyperlink = 2025,
			cmdBtnEditHyperlink = 2026,
			cmdDrpDnBtnBookmarks = 2027,
			cmdBtnInsertBookmark = 2028,
			cmdBtnEditBookmark = 2029,
			cmdTglBtnShowBookmarkMarkers = 2030,
			cmdDrpDnBtnHeader = 2031,
			cmdBtnEditHeader = 2032,
			cmdBtnRemoveHeader = 2033,
			cmdDrpDnBtnFooter = 2034,
			cmdBtnEditFooter = 2035,
			cmdBtnRemoveFooter = 2036,
			cmdDrpDnBtnTextFrames = 2037,
			cmdBtnInsertTextFrame = 2038,
			cmdTglBtnShowTextFrameMarkerLines = 2039,
			cmdBtnInsertFile = 2040,
			cmdDrpDnGlrySymbol = 2041,
			cmdBtnInsertChart = 2042
		}

		/// <summary>
		/// Mailings commands use the 8000 block; the plural export targets (8030 to 8035) are kept
		/// apart from the singular ones (8036 to 8040).
		/// </summary>
		private enum RibbonMarkupCommand_TabMailings : uint
		{
			cmdTabMailings = 8000,
			cmdGrpMailMerge = 8001,
			cmdSpltBtnGlryInsMergeField = 8003,
			cmdTglBtnHighlightMergeFields = 8004,
			cmdDrpDnInsertSpecialField = 8005,
			cmdBtnInsertIfField = 8006,
			cmdBtnInsertIncludeTextField = 8007,
			cmdBtnInsertDateField = 8008,
			cmdTglBtnShowFieldCodes = 8009,
			cmdTglBtnShowFieldText = 8010,
			cmdGrpMailMergeView = 8011,
			cmdGrpMailMergeDataSource = 8012,
			cmdGrpMailMergePreview = 8013,
			cmdBtnSelectDataSource = 8014,
			cmdTglBtnPreviewMergeFields = 8016,
			cmdBtnGoToFirstRecord = 8017,
			cmdBtnGoToPrevRecord = 8018,
			cmdBtnGoToNextRecord = 8019,
			cmdBtnGoToLastRecord = 8020,
			cmdDrpDnGlryMailMrgSelTable = 8021,
			cmdSpltBtnFinishAndMerge = 8022,
			cmdGrpMailMergeFinish = 8023,
			cmdBtnMergeIntoCurrent = 8024,
			cmdDrpDnMergeSaveSingle = 8025,
			cmdDrpDnMergeIntoIndivDocs = 8026,
			cmdBtnMergePrint = 8027,
			cmdBtnMergeFinishAndMerge = 8028,
			cmdBtnMergeToPDF = 8029,
			cmdBtnMergeToRTFs = 8030,
			cmdBtnMergeToDOCXs = 8031,
			cmdBtnMergeToDOCs = 8032,
			cmdBtnMergeToHTMLs = 8033,
			cmdBtnMergeToTXTs = 8034,
			cmdBtnMergeToPDFs = 8035,
			cmdBtnMergeToRTF = 8036,
			cmdBtnMergeToDOCX = 8037,
			cmdBtnMergeToDOC = 8038,
			cmdBtnMergeToHTML = 8039,
			cmdBtnMergeToTXT = 8040,
			cmdSpltBtnGlryInsertMergeBlock = 8041
		}

		/// <summary>
		/// Declared internal rather than private, so code elsewhere in the assembly can name these
		/// IDs too.
		/// </summary>
		internal enum RibbonMarkupCommand_TabPageLayout : uint
		{
			cmdTabPageLayout = 3000,
			cmdBtnPageSetup = 3020,
			cmdDrpDnGlryOrientation = 3021,
			cmdBtnPortrait = 3022,
			cmdBtnLandscape = 3023,
			cmdDrpDnGlryColumns = 3024,
			cmdBtnOneColumn = 3025,
			cmdBtnTwoColumns = 3026,
			cmdBtnThreeColumns = 3027,
			cmdBtnMoreColumns = 3028,
			cmdDrpDnGlryBreaks = 3029,
			cmdBtnPageFrame = 3035
		}

		private enum RibbonMarkupCommand_TabView : uint
		{
			cmdTabView = 4000,
			cmdBtnPrintLayout = 4020,
			cmdBtnDraft = 4021,
			cmdDrpDnBtnZoom = 4022,
			/// <summary>
			/// The zoom checks run from 4023 to 4029 in ZoomButton's order, so 4023 plus a
			/// ZoomButton value gives its ID; _150 (4) gives 4027.
			/// </summary>
			cmdChkZoom_025 = 4023,
			cmdChkZoom_050 = 4024,
			cmdChkZoom_075 = 4025,
			cmdChkZoom_100 = 4026,
			cmdChkZoom_150 = 4027,
			cmdChkZoom_200 = 4028,
			cmdChkZoom_400 = 4029,
			cmdChkRulerHor = 4030,
			cmdChkRulerVert = 4031,
			cmdChkStatusBar = 4032,
			cmdBtnProofing = 4033,
			cmdTglBtnSpellCheck = 4034
		}

		/// <summary>
		/// Save As buttons use the 10040 block, clear of every tab range.
		/// </summary>
		private enum SaveAsButtonCommand : uint
		{
			cmdBtnSaveAsDoc = 10040,
			cmdBtnSaveAsDocx = 10041,
			cmdBtnSaveAsRTF = 10042,
			cmdBtnSaveAsPDF = 10043,
			cmdBtnSaveAsHTML = 10044,
			cmdBtnSaveAsOtherFormats = 10045
		}

		/// <summary>
		/// Members take implicit values 0 to 4, so inserting or reordering one shifts the values
		/// after it and breaks the match with the toggle IDs 1012 to 1016.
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
		/// Implicit values 0 to 6 follow the cmdChkZoom_ members' order and suffixes, so the order
		/// here must stay in step with those IDs.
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
		/// Twenty symbol commands, consecutive from 10060 to 10079.
		/// </summary>
		private enum SymbolGalleryButtonCommand : uint
		{
			cmdBtnSymbol_TM = 10060,
			cmdBtnSymbol_szLig = 10061,
			cmdBtnSymbol_euro = 10062,
			cmdBtnSymbol_pound = 10063,
			cmdBtnSymbol_yen = 10064,
			cmdBtnSymbol_copyright = 10065,
			cmdBtnSymbol_registered = 10066,
			cmdBtnSymbol_plusMinus = 10067,
			cmdBtnSymbol_inequal = 10068,
			cmdBtnSymbol_lte = 10069,
			cmdBtnSymbol_gte = 10070,
			cmdBtnSymbol_division = 10071,
			cmdBtnSymbol_multiplication = 10072,
			cmdBtnSymbol_infinity = 10073,
			cmdBtnSymbol_micro = 10074,
			cmdBtnSymbol_alpha = 10075,
			cmdBtnSymbol_pi = 10076,
			cmdBtnSymbol_omega = 10077,
			cmdBtnSymbol_sigma = 10078,
			cmdBtnSymbol_smiling = 10079
		}

		/// <summary>
		/// Lists the same twenty symbols in the same order starting at 0, so a command's ID minus
		/// 10060 equals its index here; cmdBtnSymbol_pi (10076) gives Pi at 16. Adding to one enum
		/// without the other breaks this pairing.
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

		#endregion
	}
}
