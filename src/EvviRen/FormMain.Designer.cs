using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RibbonLib;
using TXTextControl;
using TXTextControl.DataVisualization;

namespace EvviRen
{
	public partial class FormMain : Form
	{
		#region fields

		#region windows controls

		/// <summary>
		/// The only menu wired to _textControl.ContextMenuStrip here. The chart, image and text
		/// frame menus are not attached to any control in this method.
		/// </summary>
		private ContextMenuStrip _contextMenu_Text;
		private ContextMenuStrip _contextMenu_Chart;
		private ContextMenuStrip _contextMenu_Images;
		private ContextMenuStrip _contextMenu_TextFrames;

		/// <summary>
		/// Owns the context menus and image lists created here, so disposing it disposes them too.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// Images in these lists are looked up by index, 0 to 4 or 5, in the order their key names
		/// are set. Keep that order and the index-based lookups aligned.
		/// </summary>
		private ImageList _imgLstBreaks;
		private ImageList _imgLstGalleryMultiLvl;
		private ImageList _imgLstGalleryOL;
		private ImageList _imgLstGalleryUL;
		/// <summary>
		/// Holds two images, keyed "tables" and "views".
		/// </summary>
		private ImageList _imgLstMailings;
		private ImageList _imgLstPrint;
		private ImageList _imgLstSaveAs;

		private TXTextControl.StatusBar _statusBar;
		private Panel _pnlMain;

		private ToolStripMenuItem _contextMenu_Chart_Format;
		private ToolStripMenuItem _contextMenu_Chart_EditData;

		private ToolStripSeparator _toolStripSep_contextMenu_charts_belowZOrder;
		private ToolStripSeparator _toolStripSep_contextMenu_images_belowZOrder;
		private ToolStripSeparator _toolStripSep_contextMenu_textFrames_belowZOrder;

		private ToolStripSeparator _toolStripSep_contextMenu_images_aboveZOrder;
		private ToolStripSeparator _toolStripSep_contextMenu_images_belowTextWrapping;

		/// <summary>
		/// The bring-to-front and send-to-back items only open submenus and have no click handler.
		/// The submenu items carry the actions.
		/// </summary>
		private ToolStripMenuItem _mnuItem_contextMenu_Charts_bringToFront;
		private ToolStripMenuItem _mnuItem_contextMenu_Charts_bringToFront_bringForward;
		private ToolStripMenuItem _mnuItem_contextMenu_Charts_bringToFront_bringInFrontOfText;
		private ToolStripMenuItem _mnuItem_contextMenu_Charts_bringToFront_bringToFront;
		private ToolStripMenuItem _mnuItem_contextMenu_Charts_sendToBack;
		private ToolStripMenuItem _mnuItem_contextMenu_Charts_sendToBack_sendBackward;
		private ToolStripMenuItem _mnuItem_contextMenu_Charts_sendToBack_sendBehindText;
		private ToolStripMenuItem _mnuItem_contextMenu_Charts_sendToBack_sendToBack;
		/// <summary>
		/// This item's DropDownOpening handler runs before its five wrapping options are shown. The
		/// image and text frame menus have the same hook.
		/// </summary>
		private ToolStripMenuItem _mnuItem_contextMenu_Charts_textWrapping;
		private ToolStripMenuItem _mnuItem_contextMenu_Charts_textWrapping_behindText;
		private ToolStripMenuItem _mnuItem_contextMenu_Charts_textWrapping_inFrontOfText;
		private ToolStripMenuItem _mnuItem_contextMenu_Charts_textWrapping_inLineWithText;
		private ToolStripMenuItem _mnuItem_contextMenu_Charts_textWrapping_square;
		private ToolStripMenuItem _mnuItem_contextMenu_Charts_textWrapping_topAndBottom;

		private ToolStripMenuItem _mnuItem_contextMenu_Chart_Cut;
		private ToolStripMenuItem _mnuItem_contextMenu_Chart_Copy;
		private ToolStripMenuItem _mnuItem_contextMenu_Chart_Paste;

		private ToolStripMenuItem _mnuItem_contextMenu_Images_Cut;
		private ToolStripMenuItem _mnuItem_contextMenu_Images_Copy;
		private ToolStripMenuItem _mnuItem_contextMenu_Images_Paste;

		private ToolStripMenuItem _mnuItem_contextMenu_Images_bringToFront;
		private ToolStripMenuItem _mnuItem_contextMenu_Images_bringToFront_bringForward;
		private ToolStripMenuItem _mnuItem_contextMenu_Images_bringToFront_bringInFrontOfText;
		private ToolStripMenuItem _mnuItem_contextMenu_Images_bringToFront_bringToFront;
		private ToolStripMenuItem _mnuItem_contextMenu_Images_FormatImage;
		private ToolStripMenuItem _mnuItem_contextMenu_Images_sendToBack;
		private ToolStripMenuItem _mnuItem_contextMenu_Images_sendToBack_sendBackward;
		private ToolStripMenuItem _mnuItem_contextMenu_Images_sendToBack_sendBehindText;
		private ToolStripMenuItem _mnuItem_contextMenu_Images_sendToBack_sendToBack;
		private ToolStripMenuItem _mnuItem_contextMenu_Images_textWrapping;
		private ToolStripMenuItem _mnuItem_contextMenu_Images_textWrapping_behindText;
		private ToolStripMenuItem _mnuItem_contextMenu_Images_textWrapping_inFrontOfText;
		private ToolStripMenuItem _mnuItem_contextMenu_Images_textWrapping_inLineWithText;
		private ToolStripMenuItem _mnuItem_contextMenu_Images_textWrapping_square;
		private ToolStripMenuItem _mnuItem_contextMenu_Images_textWrapping_topAndBottom;

		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_Cut;
		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_Copy;
		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_Paste;

		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_bringToFront;
		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_bringToFront_bringForward;
		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_bringToFront_bringInFrontOfText;
		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_bringToFront_bringToFront;
		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_FormatTextFrame;
		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_sendToBack;
		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_sendToBack_sendBackward;
		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_sendToBack_sendBehindText;
		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_sendToBack_sendToBack;
		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_textWrapping;
		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_textWrapping_behindText;
		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_textWrapping_inFrontOfText;
		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_textWrapping_inLineWithText;
		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_textWrapping_square;
		private ToolStripMenuItem _mnuItem_contextMenu_TextFrames_textWrapping_topAndBottom;

		private ToolStripMenuItem _mnuItem_contextMenu_Text_BulletsAndNumbering;
		private ToolStripMenuItem _mnuItem_contextMenu_Text_Character;
		private ToolStripMenuItem _mnuItem_contextMenu_Text_Copy;
		private ToolStripMenuItem _mnuItem_contextMenu_Text_Cut;

		private ToolStripMenuItem _mnuItem_contextMenu_Text_delete_field;
		private ToolStripMenuItem _mnuItem_contextMenu_Text_field_properties;
		private ToolStripMenuItem _mnuItem_contextMenu_Text_InsertTable;
		private ToolStripMenuItem _mnuItem_contextMenu_Text_MergeCells;
		private ToolStripMenuItem _mnuItem_contextMenu_Text_Paragraph;
		private ToolStripMenuItem _mnuItem_contextMenu_Text_Paste;
		private ToolStripMenuItem _mnuItem_contextMenu_Text_SplitCells;
		private ToolStripMenuItem _mnuItem_contextMenu_Text_TableProperties;
		/// <summary>
		/// Starts hidden along with the Delete Field and Field Properties items, so the text menu
		/// opens without a field section unless code elsewhere shows it.
		/// </summary>
		private ToolStripSeparator _tsSep_contextMenu_Text_fields;

		private ToolStripSeparator _tsSep_contextMenu_Text_table;
		private ToolStripSeparator _toolStripSep_contextMenu_charts_aboveZOrder;
		private ToolStripSeparator _toolStripSep_contextMenu_textFrames_belowTextWrapping;
		private ToolStripSeparator _toolStripSep_contextMenu_charts_belowTextWrapping;
		private ToolStripSeparator _toolStripSep_contextMenu_textFrames_aboveZOrder;

		#endregion

		#region TX Text Control Controls

		private TextControl _textControl;
		/// <summary>
		/// Docked at the top and bound to TextControl.RulerBar, while _rulerBarVert is docked at
		/// the left edge with left alignment and bound to VerticalRulerBar. Rebind both together
		/// if either changes.
		/// </summary>
		private RulerBar _rulerBarHor;
		private RulerBar _rulerBarVert;

		#endregion


		#region Ribbon

		private Ribbon _ribbonMain;

		#endregion

		#endregion

		/// <summary>
		/// Docking order matters: _textControl is added to _pnlMain first and _pnlMain to the form
		/// before the ribbon, so each Fill control is laid out last and takes only the space left
		/// by the rulers, status bar and ribbon. Adding them in another order lets the Fill control
		/// slide under its neighbours. Layout is suspended on the panel, the menus and the form
		/// until every property is set, then resumed without an immediate pass.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this._ribbonMain = new RibbonLib.Ribbon();
			this._pnlMain = new System.Windows.Forms.Panel();
			this._textControl = new TXTextControl.TextControl();
			this._contextMenu_Text = new System.Windows.Forms.ContextMenuStrip(this.components);
			this._mnuItem_contextMenu_Text_Cut = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Text_Copy = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Text_Paste = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Text_Character = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Text_Paragraph = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Text_BulletsAndNumbering = new System.Windows.Forms.ToolStripMenuItem();
			this._tsSep_contextMenu_Text_table = new System.Windows.Forms.ToolStripSeparator();
			this._mnuItem_contextMenu_Text_InsertTable = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Text_MergeCells = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Text_SplitCells = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Text_TableProperties = new System.Windows.Forms.ToolStripMenuItem();
			this._tsSep_contextMenu_Text_fields = new System.Windows.Forms.ToolStripSeparator();
			this._mnuItem_contextMenu_Text_delete_field = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Text_field_properties = new System.Windows.Forms.ToolStripMenuItem();
			this._rulerBarHor = new TXTextControl.RulerBar();
			this._statusBar = new TXTextControl.StatusBar();
			this._rulerBarVert = new TXTextControl.RulerBar();
			this._imgLstGalleryUL = new System.Windows.Forms.ImageList(this.components);
			this._imgLstGalleryOL = new System.Windows.Forms.ImageList(this.components);
			this._imgLstGalleryMultiLvl = new System.Windows.Forms.ImageList(this.components);
			this._imgLstBreaks = new System.Windows.Forms.ImageList(this.components);
			this._imgLstSaveAs = new System.Windows.Forms.ImageList(this.components);
			this._imgLstPrint = new System.Windows.Forms.ImageList(this.components);
			this._contextMenu_Chart = new System.Windows.Forms.ContextMenuStrip(this.components);
			this._mnuItem_contextMenu_Chart_Cut = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Chart_Copy = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Chart_Paste = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStripSep_contextMenu_charts_aboveZOrder = new System.Windows.Forms.ToolStripSeparator();
			this._mnuItem_contextMenu_Charts_bringToFront = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Charts_bringToFront_bringToFront = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Charts_bringToFront_bringForward = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Charts_bringToFront_bringInFrontOfText = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Charts_sendToBack = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Charts_sendToBack_sendToBack = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Charts_sendToBack_sendBackward = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Charts_sendToBack_sendBehindText = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStripSep_contextMenu_charts_belowZOrder = new System.Windows.Forms.ToolStripSeparator();
			this._mnuItem_contextMenu_Charts_textWrapping = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Charts_textWrapping_inLineWithText = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Charts_textWrapping_topAndBottom = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Charts_textWrapping_square = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Charts_textWrapping_behindText = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Charts_textWrapping_inFrontOfText = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStripSep_contextMenu_charts_belowTextWrapping = new System.Windows.Forms.ToolStripSeparator();
			this._contextMenu_Chart_Format = new System.Windows.Forms.ToolStripMenuItem();
			this._contextMenu_Chart_EditData = new System.Windows.Forms.ToolStripMenuItem();
			this._contextMenu_Images = new System.Windows.Forms.ContextMenuStrip(this.components);
			this._mnuItem_contextMenu_Images_Cut = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Images_Copy = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Images_Paste = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStripSep_contextMenu_images_aboveZOrder = new System.Windows.Forms.ToolStripSeparator();
			this._mnuItem_contextMenu_Images_bringToFront = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Images_bringToFront_bringToFront = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Images_bringToFront_bringForward = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Images_bringToFront_bringInFrontOfText = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Images_sendToBack = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Images_sendToBack_sendToBack = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Images_sendToBack_sendBackward = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Images_sendToBack_sendBehindText = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStripSep_contextMenu_images_belowZOrder = new System.Windows.Forms.ToolStripSeparator();
			this._mnuItem_contextMenu_Images_textWrapping = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Images_textWrapping_inLineWithText = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Images_textWrapping_topAndBottom = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Images_textWrapping_square = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Images_textWrapping_behindText = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_Images_textWrapping_inFrontOfText = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStripSep_contextMenu_images_belowTextWrapping = new System.Windows.Forms.ToolStripSeparator();
			this._mnuItem_contextMenu_Images_FormatImage = new System.Windows.Forms.ToolStripMenuItem();
			this._contextMenu_TextFrames = new System.Windows.Forms.ContextMenuStrip(this.components);
			this._mnuItem_contextMenu_TextFrames_Cut = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_TextFrames_Copy = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_TextFrames_Paste = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStripSep_contextMenu_textFrames_aboveZOrder = new System.Windows.Forms.ToolStripSeparator();
			this._mnuItem_contextMenu_TextFrames_bringToFront = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringToFront = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringForward = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringInFrontOfText = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_TextFrames_sendToBack = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendToBack = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendBackward = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendBehindText = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStripSep_contextMenu_textFrames_belowZOrder = new System.Windows.Forms.ToolStripSeparator();
			this._mnuItem_contextMenu_TextFrames_textWrapping = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_TextFrames_textWrapping_inLineWithText = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_TextFrames_textWrapping_topAndBottom = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_TextFrames_textWrapping_square = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_TextFrames_textWrapping_behindText = new System.Windows.Forms.ToolStripMenuItem();
			this._mnuItem_contextMenu_TextFrames_textWrapping_inFrontOfText = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStripSep_contextMenu_textFrames_belowTextWrapping = new System.Windows.Forms.ToolStripSeparator();
			this._mnuItem_contextMenu_TextFrames_FormatTextFrame = new System.Windows.Forms.ToolStripMenuItem();
			this._imgLstMailings = new System.Windows.Forms.ImageList(this.components);
			this._pnlMain.SuspendLayout();
			this._contextMenu_Text.SuspendLayout();
			this._contextMenu_Chart.SuspendLayout();
			this._contextMenu_Images.SuspendLayout();
			this._contextMenu_TextFrames.SuspendLayout();
			this.SuspendLayout();
			// 
			// _ribbonMain
			// 
			this._ribbonMain.Location = new System.Drawing.Point(0, 0);
			this._ribbonMain.Minimized = false;
			this._ribbonMain.Name = "_ribbonMain";
			this._ribbonMain.ResourceName = "EvviRen.Ribbon.ribbon";
			this._ribbonMain.ShortcutTableResourceName = null;
			this._ribbonMain.Size = new System.Drawing.Size(920, 100);
			this._ribbonMain.TabIndex = 1;
			// 
			// _pnlMain
			// 
			this._pnlMain.Controls.Add(this._textControl);
			this._pnlMain.Controls.Add(this._rulerBarVert);
			this._pnlMain.Controls.Add(this._rulerBarHor);
			this._pnlMain.Controls.Add(this._statusBar);
			this._pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pnlMain.Location = new System.Drawing.Point(0, 100);
			this._pnlMain.Name = "_pnlMain";
			this._pnlMain.Size = new System.Drawing.Size(920, 466);
			this._pnlMain.TabIndex = 0;
			// 
			// _textControl
			// 
			this._textControl.AllowDrag = true;
			this._textControl.AllowDrop = true;
			this._textControl.BorderStyle = TXTextControl.BorderStyle.FixedSingle;
			this._textControl.ContextMenuStrip = this._contextMenu_Text;
			this._textControl.DisplayColors.DarkShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(102)))), ((int)(((byte)(130)))));
			this._textControl.DisplayColors.DesktopColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(231)))), ((int)(((byte)(245)))));
			this._textControl.DisplayColors.LightShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(173)))), ((int)(((byte)(204)))));
			this._textControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._textControl.DocumentTargetMarkers = true;
			this._textControl.Font = new System.Drawing.Font("Arial", 10F);
			this._textControl.Location = new System.Drawing.Point(25, 25);
			this._textControl.Name = "_textControl";
			this._textControl.RulerBar = this._rulerBarHor;
			this._textControl.Size = new System.Drawing.Size(895, 419);
			this._textControl.StatusBar = this._statusBar;
			this._textControl.TabIndex = 0;
			this._textControl.VerticalRulerBar = this._rulerBarVert;
			this._textControl.ViewMode = TXTextControl.ViewMode.PrintLayout;
			this._textControl.HideSelection = false;
			this._textControl.Changed += new System.EventHandler(this.TextControl_Changed);
			this._textControl.FormattingStyleListChanged += new System.EventHandler(this.TextControl_FormattingStyleListChanged);
			this._textControl.InputPositionChanged += new System.EventHandler(this.TextControl_InputPositionChanged);
			this._textControl.HypertextLinkClicked += new TXTextControl.HypertextLinkEventHandler(this.TextControl_HypertextLinkClicked);
			this._textControl.DocumentLinkClicked += new TXTextControl.DocumentLinkEventHandler(this.TextControl_DocumentLinkClicked);
			this._textControl.ImageClicked += new TXTextControl.ImageEventHandler(this.TextControl_ImageClicked);
			this._textControl.ImageDeleted += new TXTextControl.ImageEventHandler(this.TextControl_ImageDeleted);
			this._textControl.ImageRightClicked += new TXTextControl.ImageEventHandler(this.TextControl_ImageRightClicked);
			this._textControl.TextFrameClicked += new TXTextControl.TextFrameEventHandler(this.TextControl_TextFrameClicked);
			this._textControl.TextFrameDeleted += new TXTextControl.TextFrameEventHandler(this.TextControl_TextFrameDeleted);
			this._textControl.TextFrameRightClicked += new TXTextControl.TextFrameEventHandler(this.TextControl_TextFrameRightClicked);
			this._textControl.TextFrameDeactivated += new TXTextControl.TextFrameEventHandler(this.TextControl_TextFrameDeactivated);
			this._textControl.ChartClicked += new TXTextControl.DataVisualization.ChartEventHandler(this.TextControl_ChartClicked);
			this._textControl.ChartDeleted += new TXTextControl.DataVisualization.ChartEventHandler(this.TextControl_ChartDeleted);
			this._textControl.ChartRightClicked += new TXTextControl.DataVisualization.ChartEventHandler(this.TextControl_ChartRightClicked);
			this._textControl.HeaderFooterActivated += new TXTextControl.HeaderFooterEventHandler(this.TextControl_HeaderFooterActivated);
			this._textControl.HeaderFooterDeactivated += new TXTextControl.HeaderFooterEventHandler(this.TextControl_HeaderFooterDeactivated);
			this._textControl.Click += new System.EventHandler(this.TextControl_Click);
			this._textControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.TextControl_DragDrop);
			this._textControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.TextControl_DragEnter);
			this._textControl.DragOver += new System.Windows.Forms.DragEventHandler(this.TextControl_DragOver);
			this._textControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextControl_KeyDown);
			// 
			// _contextMenu_Text
			// 
			this._contextMenu_Text.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuItem_contextMenu_Text_Cut,
            this._mnuItem_contextMenu_Text_Copy,
            this._mnuItem_contextMenu_Text_Paste,
            this._mnuItem_contextMenu_Text_Character,
            this._mnuItem_contextMenu_Text_Paragraph,
            this._mnuItem_contextMenu_Text_BulletsAndNumbering,
            this._tsSep_contextMenu_Text_table,
            this._mnuItem_contextMenu_Text_InsertTable,
            this._mnuItem_contextMenu_Text_MergeCells,
            this._mnuItem_contextMenu_Text_SplitCells,
            this._mnuItem_contextMenu_Text_TableProperties,
            this._tsSep_contextMenu_Text_fields,
            this._mnuItem_contextMenu_Text_delete_field,
            this._mnuItem_contextMenu_Text_field_properties});
			this._contextMenu_Text.Name = "ContextMenu_Text";
			this._contextMenu_Text.Size = new System.Drawing.Size(206, 280);
			this._contextMenu_Text.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_Text_Opening);
			// 
			// _mnuItem_contextMenu_Text_Cut
			// 
			this._mnuItem_contextMenu_Text_Cut.MergeIndex = 0;
			this._mnuItem_contextMenu_Text_Cut.Name = "_mnuItem_contextMenu_Text_Cut";
			this._mnuItem_contextMenu_Text_Cut.Size = new System.Drawing.Size(205, 22);
			this._mnuItem_contextMenu_Text_Cut.Text = "Cu&t";
			this._mnuItem_contextMenu_Text_Cut.Click += new System.EventHandler(this.MnuItem_contextMenu_Text_Cut_Click);
			// 
			// _mnuItem_contextMenu_Text_Copy
			// 
			this._mnuItem_contextMenu_Text_Copy.MergeIndex = 1;
			this._mnuItem_contextMenu_Text_Copy.Name = "_mnuItem_contextMenu_Text_Copy";
			this._mnuItem_contextMenu_Text_Copy.Size = new System.Drawing.Size(205, 22);
			this._mnuItem_contextMenu_Text_Copy.Text = "&Copy";
			this._mnuItem_contextMenu_Text_Copy.Click += new System.EventHandler(this.MnuItem_contextMenu_Text_Copy_Click);
			// 
			// _mnuItem_contextMenu_Text_Paste
			// 
			this._mnuItem_contextMenu_Text_Paste.MergeIndex = 2;
			this._mnuItem_contextMenu_Text_Paste.Name = "_mnuItem_contextMenu_Text_Paste";
			this._mnuItem_contextMenu_Text_Paste.Size = new System.Drawing.Size(205, 22);
			this._mnuItem_contextMenu_Text_Paste.Text = "&Paste";
			this._mnuItem_contextMenu_Text_Paste.Click += new System.EventHandler(this.MnuItem_contextMenu_Text_Paste_Click);
			// 
			// _mnuItem_contextMenu_Text_Character
			// 
			this._mnuItem_contextMenu_Text_Character.MergeIndex = 4;
			this._mnuItem_contextMenu_Text_Character.Name = "_mnuItem_contextMenu_Text_Character";
			this._mnuItem_contextMenu_Text_Character.Size = new System.Drawing.Size(205, 22);
			this._mnuItem_contextMenu_Text_Character.Text = "C&haracter...";
			this._mnuItem_contextMenu_Text_Character.Click += new System.EventHandler(this.MnuItem_contextMenu_Text_Character_Click);
			// 
			// _mnuItem_contextMenu_Text_Paragraph
			// 
			this._mnuItem_contextMenu_Text_Paragraph.MergeIndex = 5;
			this._mnuItem_contextMenu_Text_Paragraph.Name = "_mnuItem_contextMenu_Text_Paragraph";
			this._mnuItem_contextMenu_Text_Paragraph.Size = new System.Drawing.Size(205, 22);
			this._mnuItem_contextMenu_Text_Paragraph.Text = "Pa&ragraph...";
			this._mnuItem_contextMenu_Text_Paragraph.Click += new System.EventHandler(this.MnuItem_contextMenu_Text_Paragraph_Click);
			// 
			// _mnuItem_contextMenu_Text_BulletsAndNumbering
			// 
			this._mnuItem_contextMenu_Text_BulletsAndNumbering.MergeIndex = 6;
			this._mnuItem_contextMenu_Text_BulletsAndNumbering.Name = "_mnuItem_contextMenu_Text_BulletsAndNumbering";
			this._mnuItem_contextMenu_Text_BulletsAndNumbering.Size = new System.Drawing.Size(205, 22);
			this._mnuItem_contextMenu_Text_BulletsAndNumbering.Text = "Bullets and &Numbering...";
			this._mnuItem_contextMenu_Text_BulletsAndNumbering.Click += new System.EventHandler(this.MnuItem_contextMenu_Text_BulletsAndNumbering_Click);
			// 
			// _tsSep_contextMenu_Text_table
			// 
			this._tsSep_contextMenu_Text_table.MergeIndex = 7;
			this._tsSep_contextMenu_Text_table.Name = "_tsSep_contextMenu_Text_table";
			this._tsSep_contextMenu_Text_table.Size = new System.Drawing.Size(202, 6);
			// 
			// _mnuItem_contextMenu_Text_InsertTable
			// 
			this._mnuItem_contextMenu_Text_InsertTable.MergeIndex = 8;
			this._mnuItem_contextMenu_Text_InsertTable.Name = "_mnuItem_contextMenu_Text_InsertTable";
			this._mnuItem_contextMenu_Text_InsertTable.Size = new System.Drawing.Size(205, 22);
			this._mnuItem_contextMenu_Text_InsertTable.Text = "&Insert Table...";
			this._mnuItem_contextMenu_Text_InsertTable.Click += new System.EventHandler(this.MnuItem_contextMenu_Text_InsertTable_Click);
			// 
			// _mnuItem_contextMenu_Text_MergeCells
			// 
			this._mnuItem_contextMenu_Text_MergeCells.Name = "_mnuItem_contextMenu_Text_MergeCells";
			this._mnuItem_contextMenu_Text_MergeCells.Size = new System.Drawing.Size(205, 22);
			this._mnuItem_contextMenu_Text_MergeCells.Text = "Merge Cells";
			this._mnuItem_contextMenu_Text_MergeCells.Click += new System.EventHandler(this.MnuItem_contextMenu_Text_MergeCells_Click);
			// 
			// _mnuItem_contextMenu_Text_SplitCells
			// 
			this._mnuItem_contextMenu_Text_SplitCells.Name = "_mnuItem_contextMenu_Text_SplitCells";
			this._mnuItem_contextMenu_Text_SplitCells.Size = new System.Drawing.Size(205, 22);
			this._mnuItem_contextMenu_Text_SplitCells.Text = "Split Cells";
			this._mnuItem_contextMenu_Text_SplitCells.Click += new System.EventHandler(this.MnuItem_contextMenu_Text_SplitCells_Click);
			// 
			// _mnuItem_contextMenu_Text_TableProperties
			// 
			this._mnuItem_contextMenu_Text_TableProperties.MergeIndex = 9;
			this._mnuItem_contextMenu_Text_TableProperties.Name = "_mnuItem_contextMenu_Text_TableProperties";
			this._mnuItem_contextMenu_Text_TableProperties.Size = new System.Drawing.Size(205, 22);
			this._mnuItem_contextMenu_Text_TableProperties.Text = "T&able Properties...";
			this._mnuItem_contextMenu_Text_TableProperties.Click += new System.EventHandler(this.MnuItem_contextMenu_Text_TableProperties_Click);
			// 
			// _tsSep_contextMenu_Text_fields
			// 
			this._tsSep_contextMenu_Text_fields.Name = "_tsSep_contextMenu_Text_fields";
			this._tsSep_contextMenu_Text_fields.Size = new System.Drawing.Size(202, 6);
			this._tsSep_contextMenu_Text_fields.Visible = false;
			// 
			// _mnuItem_contextMenu_Text_delete_field
			// 
			this._mnuItem_contextMenu_Text_delete_field.Name = "_mnuItem_contextMenu_Text_delete_field";
			this._mnuItem_contextMenu_Text_delete_field.Size = new System.Drawing.Size(205, 22);
			this._mnuItem_contextMenu_Text_delete_field.Text = "Delete Field";
			this._mnuItem_contextMenu_Text_delete_field.Visible = false;
			this._mnuItem_contextMenu_Text_delete_field.Click += new System.EventHandler(this.MnuItem_contextMenu_Text_delete_field_Click);
			// 
			// _mnuItem_contextMenu_Text_field_properties
			// 
			this._mnuItem_contextMenu_Text_field_properties.Name = "_mnuItem_contextMenu_Text_field_properties";
			this._mnuItem_contextMenu_Text_field_properties.Size = new System.Drawing.Size(205, 22);
			this._mnuItem_contextMenu_Text_field_properties.Text = "Field Properties…";
			this._mnuItem_contextMenu_Text_field_properties.Visible = false;
			this._mnuItem_contextMenu_Text_field_properties.Click += new System.EventHandler(this.MnuItem_contextMenu_Text_field_properties_Click);
			// 
			// _rulerBarVert
			// 
			this._rulerBarVert.Alignment = TXTextControl.RulerBarAlignment.Left;
			this._rulerBarVert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(231)))), ((int)(((byte)(245)))));
			this._rulerBarVert.Dock = System.Windows.Forms.DockStyle.Left;
			this._rulerBarVert.Location = new System.Drawing.Point(0, 25);
			this._rulerBarVert.Name = "_rulerBarVert";
			this._rulerBarVert.Size = new System.Drawing.Size(25, 419);
			this._rulerBarVert.TabIndex = 3;
			this._rulerBarVert.Text = "rulerBar2";
			// 
			// _statusBar
			// 
			this._statusBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(231)))), ((int)(((byte)(245)))));
			this._statusBar.ColumnText = "Column: ";
			this._statusBar.DisplayColors.FrameColor = System.Drawing.Color.Silver;
			this._statusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._statusBar.LineText = "Line: ";
			this._statusBar.Location = new System.Drawing.Point(0, 444);
			this._statusBar.Name = "_statusBar";
			this._statusBar.PageText = "Page: ";
			this._statusBar.SectionText = "Section: ";
			this._statusBar.ShowZoom = false;
			this._statusBar.Size = new System.Drawing.Size(920, 22);
			this._statusBar.TabIndex = 0;
			// 
			// _rulerBarHor
			// 
			this._rulerBarHor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(231)))), ((int)(((byte)(245)))));
			this._rulerBarHor.Dock = System.Windows.Forms.DockStyle.Top;
			this._rulerBarHor.Location = new System.Drawing.Point(0, 0);
			this._rulerBarHor.Name = "_rulerBarHor";
			this._rulerBarHor.Size = new System.Drawing.Size(920, 25);
			this._rulerBarHor.TabIndex = 1;
			this._rulerBarHor.Text = "rulerBar1";
			this._rulerBarHor.DoubleClick += new System.EventHandler(this.RulerBarHor_DoubleClick);
			// 
			// _imgLstGalleryUL
			// 
			this._imgLstGalleryUL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imgLstGalleryUL.ImageStream")));
			this._imgLstGalleryUL.TransparentColor = System.Drawing.Color.Transparent;
			this._imgLstGalleryUL.Images.SetKeyName(0, "main_ul_bullet.bmp");
			this._imgLstGalleryUL.Images.SetKeyName(1, "main_ul_dash.bmp");
			this._imgLstGalleryUL.Images.SetKeyName(2, "main_ul_asterisk.bmp");
			this._imgLstGalleryUL.Images.SetKeyName(3, "main_ul_diamond.bmp");
			this._imgLstGalleryUL.Images.SetKeyName(4, "main_ul_arrow.bmp");
			// 
			// _imgLstGalleryOL
			// 
			this._imgLstGalleryOL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imgLstGalleryOL.ImageStream")));
			this._imgLstGalleryOL.TransparentColor = System.Drawing.Color.Transparent;
			this._imgLstGalleryOL.Images.SetKeyName(0, "main_num_123.bmp");
			this._imgLstGalleryOL.Images.SetKeyName(1, "main_num_abc_capital.bmp");
			this._imgLstGalleryOL.Images.SetKeyName(2, "main_num_abc.bmp");
			this._imgLstGalleryOL.Images.SetKeyName(3, "main_num_I_II_III_capital.bmp");
			this._imgLstGalleryOL.Images.SetKeyName(4, "main_num_I_II_III.bmp");
			// 
			// _imgLstGalleryMultiLvl
			// 
			this._imgLstGalleryMultiLvl.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imgLstGalleryMultiLvl.ImageStream")));
			this._imgLstGalleryMultiLvl.TransparentColor = System.Drawing.Color.Transparent;
			this._imgLstGalleryMultiLvl.Images.SetKeyName(0, "main_struct_123.bmp");
			this._imgLstGalleryMultiLvl.Images.SetKeyName(1, "main_struct_abc_capital.bmp");
			this._imgLstGalleryMultiLvl.Images.SetKeyName(2, "main_struct_abc.bmp");
			this._imgLstGalleryMultiLvl.Images.SetKeyName(3, "main_struct_I_II_III capital.bmp");
			this._imgLstGalleryMultiLvl.Images.SetKeyName(4, "main_struct_I_II_III.bmp");
			// 
			// _imgLstBreaks
			// 
			this._imgLstBreaks.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imgLstBreaks.ImageStream")));
			this._imgLstBreaks.TransparentColor = System.Drawing.Color.Transparent;
			this._imgLstBreaks.Images.SetKeyName(0, "main_page_break.png");
			this._imgLstBreaks.Images.SetKeyName(1, "main_sections_column_break.png");
			this._imgLstBreaks.Images.SetKeyName(2, "main_sections_text_wrapping.png");
			this._imgLstBreaks.Images.SetKeyName(3, "main_sections_add_page.png");
			this._imgLstBreaks.Images.SetKeyName(4, "main_sections_add_paragraph.png");
			// 
			// _imgLstSaveAs
			// 
			this._imgLstSaveAs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imgLstSaveAs.ImageStream")));
			this._imgLstSaveAs.TransparentColor = System.Drawing.Color.Transparent;
			this._imgLstSaveAs.Images.SetKeyName(0, "main_save_as_doc.png");
			this._imgLstSaveAs.Images.SetKeyName(1, "main_save_as_docx.png");
			this._imgLstSaveAs.Images.SetKeyName(2, "main_save_as_rtf.png");
			this._imgLstSaveAs.Images.SetKeyName(3, "main_save_as_pdf.png");
			this._imgLstSaveAs.Images.SetKeyName(4, "main_save_as_html.png");
			this._imgLstSaveAs.Images.SetKeyName(5, "main_save_as_other_formats.png");
			// 
			// _imgLstPrint
			// 
			this._imgLstPrint.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imgLstPrint.ImageStream")));
			this._imgLstPrint.TransparentColor = System.Drawing.Color.Transparent;
			this._imgLstPrint.Images.SetKeyName(0, "main_print.png");
			this._imgLstPrint.Images.SetKeyName(1, "main_print_quick.png");
			this._imgLstPrint.Images.SetKeyName(2, "main_print_preview.png");
			// 
			// _contextMenu_Chart
			// 
			this._contextMenu_Chart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuItem_contextMenu_Chart_Cut,
            this._mnuItem_contextMenu_Chart_Copy,
            this._mnuItem_contextMenu_Chart_Paste,
            this._toolStripSep_contextMenu_charts_aboveZOrder,
            this._mnuItem_contextMenu_Charts_bringToFront,
            this._mnuItem_contextMenu_Charts_sendToBack,
            this._toolStripSep_contextMenu_charts_belowZOrder,
            this._mnuItem_contextMenu_Charts_textWrapping,
            this._toolStripSep_contextMenu_charts_belowTextWrapping,
            this._contextMenu_Chart_Format,
            this._contextMenu_Chart_EditData});
			this._contextMenu_Chart.Name = "ContextMenu_Chart";
			this._contextMenu_Chart.Size = new System.Drawing.Size(163, 198);
			this._contextMenu_Chart.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_Chart_Opening);
			// 
			// _mnuItem_contextMenu_Chart_Cut
			// 
			this._mnuItem_contextMenu_Chart_Cut.Name = "_mnuItem_contextMenu_Chart_Cut";
			this._mnuItem_contextMenu_Chart_Cut.Size = new System.Drawing.Size(162, 22);
			this._mnuItem_contextMenu_Chart_Cut.Text = "Cu&t";
			this._mnuItem_contextMenu_Chart_Cut.Click += new System.EventHandler(this.ContextMenu_Chart_Cut_Click);
			// 
			// _mnuItem_contextMenu_Chart_Copy
			// 
			this._mnuItem_contextMenu_Chart_Copy.Name = "_mnuItem_contextMenu_Chart_Copy";
			this._mnuItem_contextMenu_Chart_Copy.Size = new System.Drawing.Size(162, 22);
			this._mnuItem_contextMenu_Chart_Copy.Text = "&Copy";
			this._mnuItem_contextMenu_Chart_Copy.Click += new System.EventHandler(this.ContextMenu_Chart_Copy_Click);
			// 
			// _mnuItem_contextMenu_Chart_Paste
			// 
			this._mnuItem_contextMenu_Chart_Paste.Name = "_mnuItem_contextMenu_Chart_Paste";
			this._mnuItem_contextMenu_Chart_Paste.Size = new System.Drawing.Size(162, 22);
			this._mnuItem_contextMenu_Chart_Paste.Text = "&Paste";
			this._mnuItem_contextMenu_Chart_Paste.Click += new System.EventHandler(this.ContextMenu_Chart_Paste_Click);
			// 
			// _toolStripSep_contextMenu_charts_aboveZOrder
			// 
			this._toolStripSep_contextMenu_charts_aboveZOrder.Name = "_toolStripSep_contextMenu_charts_aboveZOrder";
			this._toolStripSep_contextMenu_charts_aboveZOrder.Size = new System.Drawing.Size(159, 6);
			// 
			// _mnuItem_contextMenu_Charts_bringToFront
			// 
			this._mnuItem_contextMenu_Charts_bringToFront.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuItem_contextMenu_Charts_bringToFront_bringToFront,
            this._mnuItem_contextMenu_Charts_bringToFront_bringForward,
            this._mnuItem_contextMenu_Charts_bringToFront_bringInFrontOfText});
			this._mnuItem_contextMenu_Charts_bringToFront.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Charts_bringToFront.Image")));
			this._mnuItem_contextMenu_Charts_bringToFront.Name = "_mnuItem_contextMenu_Charts_bringToFront";
			this._mnuItem_contextMenu_Charts_bringToFront.Size = new System.Drawing.Size(162, 22);
			this._mnuItem_contextMenu_Charts_bringToFront.Text = "Bring to Front";
			// 
			// _mnuItem_contextMenu_Charts_bringToFront_bringToFront
			// 
			this._mnuItem_contextMenu_Charts_bringToFront_bringToFront.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Charts_bringToFront_bringToFront.Image")));
			this._mnuItem_contextMenu_Charts_bringToFront_bringToFront.Name = "_mnuItem_contextMenu_Charts_bringToFront_bringToFront";
			this._mnuItem_contextMenu_Charts_bringToFront_bringToFront.Size = new System.Drawing.Size(185, 22);
			this._mnuItem_contextMenu_Charts_bringToFront_bringToFront.Text = "Bring to Front";
			this._mnuItem_contextMenu_Charts_bringToFront_bringToFront.Click += new System.EventHandler(this.MnuItem_contextMenu_Charts_bringToFront_bringToFront_Click);
			// 
			// _mnuItem_contextMenu_Charts_bringToFront_bringForward
			// 
			this._mnuItem_contextMenu_Charts_bringToFront_bringForward.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Charts_bringToFront_bringForward.Image")));
			this._mnuItem_contextMenu_Charts_bringToFront_bringForward.Name = "_mnuItem_contextMenu_Charts_bringToFront_bringForward";
			this._mnuItem_contextMenu_Charts_bringToFront_bringForward.Size = new System.Drawing.Size(185, 22);
			this._mnuItem_contextMenu_Charts_bringToFront_bringForward.Text = "Bring Forward";
			this._mnuItem_contextMenu_Charts_bringToFront_bringForward.Click += new System.EventHandler(this.MnuItem_contextMenu_Charts_bringToFront_bringForward_Click);
			// 
			// _mnuItem_contextMenu_Charts_bringToFront_bringInFrontOfText
			// 
			this._mnuItem_contextMenu_Charts_bringToFront_bringInFrontOfText.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Charts_bringToFront_bringInFrontOfText.Image")));
			this._mnuItem_contextMenu_Charts_bringToFront_bringInFrontOfText.Name = "_mnuItem_contextMenu_Charts_bringToFront_bringInFrontOfText";
			this._mnuItem_contextMenu_Charts_bringToFront_bringInFrontOfText.Size = new System.Drawing.Size(185, 22);
			this._mnuItem_contextMenu_Charts_bringToFront_bringInFrontOfText.Text = "Bring in Front of Text";
			this._mnuItem_contextMenu_Charts_bringToFront_bringInFrontOfText.Click += new System.EventHandler(this.MnuItem_contextMenu_Charts_bringToFront_bringInFrontOfText_Click);
			// 
			// _mnuItem_contextMenu_Charts_sendToBack
			// 
			this._mnuItem_contextMenu_Charts_sendToBack.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuItem_contextMenu_Charts_sendToBack_sendToBack,
            this._mnuItem_contextMenu_Charts_sendToBack_sendBackward,
            this._mnuItem_contextMenu_Charts_sendToBack_sendBehindText});
			this._mnuItem_contextMenu_Charts_sendToBack.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Charts_sendToBack.Image")));
			this._mnuItem_contextMenu_Charts_sendToBack.Name = "_mnuItem_contextMenu_Charts_sendToBack";
			this._mnuItem_contextMenu_Charts_sendToBack.Size = new System.Drawing.Size(162, 22);
			this._mnuItem_contextMenu_Charts_sendToBack.Text = "Send to Back";
			// 
			// _mnuItem_contextMenu_Charts_sendToBack_sendToBack
			// 
			this._mnuItem_contextMenu_Charts_sendToBack_sendToBack.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Charts_sendToBack_sendToBack.Image")));
			this._mnuItem_contextMenu_Charts_sendToBack_sendToBack.Name = "_mnuItem_contextMenu_Charts_sendToBack_sendToBack";
			this._mnuItem_contextMenu_Charts_sendToBack_sendToBack.Size = new System.Drawing.Size(165, 22);
			this._mnuItem_contextMenu_Charts_sendToBack_sendToBack.Text = "Send to Back";
			this._mnuItem_contextMenu_Charts_sendToBack_sendToBack.Click += new System.EventHandler(this.MnuItem_contextMenu_Charts_sendToBack_sendToBack_Click);
			// 
			// _mnuItem_contextMenu_Charts_sendToBack_sendBackward
			// 
			this._mnuItem_contextMenu_Charts_sendToBack_sendBackward.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Charts_sendToBack_sendBackward.Image")));
			this._mnuItem_contextMenu_Charts_sendToBack_sendBackward.Name = "_mnuItem_contextMenu_Charts_sendToBack_sendBackward";
			this._mnuItem_contextMenu_Charts_sendToBack_sendBackward.Size = new System.Drawing.Size(165, 22);
			this._mnuItem_contextMenu_Charts_sendToBack_sendBackward.Text = "Send Backward";
			this._mnuItem_contextMenu_Charts_sendToBack_sendBackward.Click += new System.EventHandler(this.MnuItem_contextMenu_Charts_sendToBack_sendBackward_Click);
			// 
			// _mnuItem_contextMenu_Charts_sendToBack_sendBehindText
			// 
			this._mnuItem_contextMenu_Charts_sendToBack_sendBehindText.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Charts_sendToBack_sendBehindText.Image")));
			this._mnuItem_contextMenu_Charts_sendToBack_sendBehindText.Name = "_mnuItem_contextMenu_Charts_sendToBack_sendBehindText";
			this._mnuItem_contextMenu_Charts_sendToBack_sendBehindText.Size = new System.Drawing.Size(165, 22);
			this._mnuItem_contextMenu_Charts_sendToBack_sendBehindText.Text = "Send Behind Text";
			this._mnuItem_contextMenu_Charts_sendToBack_sendBehindText.Click += new System.EventHandler(this.MnuItem_contextMenu_Charts_sendToBack_sendBehindText_Click);
			// 
			// _toolStripSep_contextMenu_charts_belowZOrder
			// 
			this._toolStripSep_contextMenu_charts_belowZOrder.Name = "_toolStripSep_contextMenu_charts_belowZOrder";
			this._toolStripSep_contextMenu_charts_belowZOrder.Size = new System.Drawing.Size(159, 6);
			// 
			// _mnuItem_contextMenu_Charts_textWrapping
			// 
			this._mnuItem_contextMenu_Charts_textWrapping.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuItem_contextMenu_Charts_textWrapping_inLineWithText,
            this._mnuItem_contextMenu_Charts_textWrapping_topAndBottom,
            this._mnuItem_contextMenu_Charts_textWrapping_square,
            this._mnuItem_contextMenu_Charts_textWrapping_behindText,
            this._mnuItem_contextMenu_Charts_textWrapping_inFrontOfText});
			this._mnuItem_contextMenu_Charts_textWrapping.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Charts_textWrapping.Image")));
			this._mnuItem_contextMenu_Charts_textWrapping.Name = "_mnuItem_contextMenu_Charts_textWrapping";
			this._mnuItem_contextMenu_Charts_textWrapping.Size = new System.Drawing.Size(162, 22);
			this._mnuItem_contextMenu_Charts_textWrapping.Text = "Text Wrapping";
			this._mnuItem_contextMenu_Charts_textWrapping.DropDownOpening += new System.EventHandler(this.MnuItem_contextMenu_Charts_textWrapping_DropDownOpening);
			// 
			// _mnuItem_contextMenu_Charts_textWrapping_inLineWithText
			// 
			this._mnuItem_contextMenu_Charts_textWrapping_inLineWithText.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Charts_textWrapping_inLineWithText.Image")));
			this._mnuItem_contextMenu_Charts_textWrapping_inLineWithText.Name = "_mnuItem_contextMenu_Charts_textWrapping_inLineWithText";
			this._mnuItem_contextMenu_Charts_textWrapping_inLineWithText.Size = new System.Drawing.Size(161, 22);
			this._mnuItem_contextMenu_Charts_textWrapping_inLineWithText.Text = "In Line with Text";
			this._mnuItem_contextMenu_Charts_textWrapping_inLineWithText.Click += new System.EventHandler(this.MnuItem_contextMenu_Charts_textWrapping_inLineWithText_Click);
			// 
			// _mnuItem_contextMenu_Charts_textWrapping_topAndBottom
			// 
			this._mnuItem_contextMenu_Charts_textWrapping_topAndBottom.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Charts_textWrapping_topAndBottom.Image")));
			this._mnuItem_contextMenu_Charts_textWrapping_topAndBottom.Name = "_mnuItem_contextMenu_Charts_textWrapping_topAndBottom";
			this._mnuItem_contextMenu_Charts_textWrapping_topAndBottom.Size = new System.Drawing.Size(161, 22);
			this._mnuItem_contextMenu_Charts_textWrapping_topAndBottom.Text = "Top and Bottom";
			this._mnuItem_contextMenu_Charts_textWrapping_topAndBottom.Click += new System.EventHandler(this.MnuItem_contextMenu_Charts_textWrapping_topAndBottom_Click);
			// 
			// _mnuItem_contextMenu_Charts_textWrapping_square
			// 
			this._mnuItem_contextMenu_Charts_textWrapping_square.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Charts_textWrapping_square.Image")));
			this._mnuItem_contextMenu_Charts_textWrapping_square.Name = "_mnuItem_contextMenu_Charts_textWrapping_square";
			this._mnuItem_contextMenu_Charts_textWrapping_square.Size = new System.Drawing.Size(161, 22);
			this._mnuItem_contextMenu_Charts_textWrapping_square.Text = "Square";
			this._mnuItem_contextMenu_Charts_textWrapping_square.Click += new System.EventHandler(this.MnuItem_contextMenu_Charts_textWrapping_square_Click);
			// 
			// _mnuItem_contextMenu_Charts_textWrapping_behindText
			// 
			this._mnuItem_contextMenu_Charts_textWrapping_behindText.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Charts_textWrapping_behindText.Image")));
			this._mnuItem_contextMenu_Charts_textWrapping_behindText.Name = "_mnuItem_contextMenu_Charts_textWrapping_behindText";
			this._mnuItem_contextMenu_Charts_textWrapping_behindText.Size = new System.Drawing.Size(161, 22);
			this._mnuItem_contextMenu_Charts_textWrapping_behindText.Text = "Behind Text";
			this._mnuItem_contextMenu_Charts_textWrapping_behindText.Click += new System.EventHandler(this.MnuItem_contextMenu_Charts_textWrapping_behindText_Click);
			// 
			// _mnuItem_contextMenu_Charts_textWrapping_inFrontOfText
			// 
			this._mnuItem_contextMenu_Charts_textWrapping_inFrontOfText.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Charts_textWrapping_inFrontOfText.Image")));
			this._mnuItem_contextMenu_Charts_textWrapping_inFrontOfText.Name = "_mnuItem_contextMenu_Charts_textWrapping_inFrontOfText";
			this._mnuItem_contextMenu_Charts_textWrapping_inFrontOfText.Size = new System.Drawing.Size(161, 22);
			this._mnuItem_contextMenu_Charts_textWrapping_inFrontOfText.Text = "In Front of Text";
			this._mnuItem_contextMenu_Charts_textWrapping_inFrontOfText.Click += new System.EventHandler(this.MnuItem_contextMenu_Charts_textWrapping_inFrontOfText_Click);
			// 
			// _toolStripSep_contextMenu_charts_belowTextWrapping
			// 
			this._toolStripSep_contextMenu_charts_belowTextWrapping.Name = "_toolStripSep_contextMenu_charts_belowTextWrapping";
			this._toolStripSep_contextMenu_charts_belowTextWrapping.Size = new System.Drawing.Size(159, 6);
			// 
			// _contextMenu_Chart_Format
			// 
			this._contextMenu_Chart_Format.Name = "_contextMenu_Chart_Format";
			this._contextMenu_Chart_Format.Size = new System.Drawing.Size(162, 22);
			this._contextMenu_Chart_Format.Text = "Format C&hart…";
			this._contextMenu_Chart_Format.Click += new System.EventHandler(this.ContextMenu_Chart_Format_Click);
			// 
			// _contextMenu_Chart_EditData
			// 
			this._contextMenu_Chart_EditData.Name = "_contextMenu_Chart_EditData";
			this._contextMenu_Chart_EditData.Size = new System.Drawing.Size(162, 22);
			this._contextMenu_Chart_EditData.Text = "Edit Chart Data…";
			this._contextMenu_Chart_EditData.Click += new System.EventHandler(this.ContextMenu_Chart_EditData_Click);
			// 
			// _contextMenu_Images
			// 
			this._contextMenu_Images.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuItem_contextMenu_Images_Cut,
            this._mnuItem_contextMenu_Images_Copy,
            this._mnuItem_contextMenu_Images_Paste,
            this._toolStripSep_contextMenu_images_aboveZOrder,
            this._mnuItem_contextMenu_Images_bringToFront,
            this._mnuItem_contextMenu_Images_sendToBack,
            this._toolStripSep_contextMenu_images_belowZOrder,
            this._mnuItem_contextMenu_Images_textWrapping,
            this._toolStripSep_contextMenu_images_belowTextWrapping,
            this._mnuItem_contextMenu_Images_FormatImage});
			this._contextMenu_Images.Name = "ContextMenu_Images";
			this._contextMenu_Images.Size = new System.Drawing.Size(158, 176);
			this._contextMenu_Images.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_Images_Opening);
			// 
			// _mnuItem_contextMenu_Images_Cut
			// 
			this._mnuItem_contextMenu_Images_Cut.MergeIndex = 0;
			this._mnuItem_contextMenu_Images_Cut.Name = "_mnuItem_contextMenu_Images_Cut";
			this._mnuItem_contextMenu_Images_Cut.Size = new System.Drawing.Size(157, 22);
			this._mnuItem_contextMenu_Images_Cut.Text = "Cu&t";
			this._mnuItem_contextMenu_Images_Cut.Click += new System.EventHandler(this.MnuItem_contextMenu_Images_Cut_Click);
			// 
			// _mnuItem_contextMenu_Images_Copy
			// 
			this._mnuItem_contextMenu_Images_Copy.MergeIndex = 1;
			this._mnuItem_contextMenu_Images_Copy.Name = "_mnuItem_contextMenu_Images_Copy";
			this._mnuItem_contextMenu_Images_Copy.Size = new System.Drawing.Size(157, 22);
			this._mnuItem_contextMenu_Images_Copy.Text = "&Copy";
			this._mnuItem_contextMenu_Images_Copy.Click += new System.EventHandler(this.MnuItem_contextMenu_Images_Copy_Click);
			// 
			// _mnuItem_contextMenu_Images_Paste
			// 
			this._mnuItem_contextMenu_Images_Paste.MergeIndex = 2;
			this._mnuItem_contextMenu_Images_Paste.Name = "_mnuItem_contextMenu_Images_Paste";
			this._mnuItem_contextMenu_Images_Paste.Size = new System.Drawing.Size(157, 22);
			this._mnuItem_contextMenu_Images_Paste.Text = "&Paste";
			this._mnuItem_contextMenu_Images_Paste.Click += new System.EventHandler(this.MnuItem_contextMenu_Images_Paste_Click);
			// 
			// _toolStripSep_contextMenu_images_aboveZOrder
			// 
			this._toolStripSep_contextMenu_images_aboveZOrder.MergeIndex = 3;
			this._toolStripSep_contextMenu_images_aboveZOrder.Name = "_toolStripSep_contextMenu_images_aboveZOrder";
			this._toolStripSep_contextMenu_images_aboveZOrder.Size = new System.Drawing.Size(154, 6);
			// 
			// _mnuItem_contextMenu_Images_bringToFront
			// 
			this._mnuItem_contextMenu_Images_bringToFront.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuItem_contextMenu_Images_bringToFront_bringToFront,
            this._mnuItem_contextMenu_Images_bringToFront_bringForward,
            this._mnuItem_contextMenu_Images_bringToFront_bringInFrontOfText});
			this._mnuItem_contextMenu_Images_bringToFront.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Images_bringToFront.Image")));
			this._mnuItem_contextMenu_Images_bringToFront.Name = "_mnuItem_contextMenu_Images_bringToFront";
			this._mnuItem_contextMenu_Images_bringToFront.Size = new System.Drawing.Size(157, 22);
			this._mnuItem_contextMenu_Images_bringToFront.Text = "Bring to Front";
			// 
			// _mnuItem_contextMenu_Images_bringToFront_bringToFront
			// 
			this._mnuItem_contextMenu_Images_bringToFront_bringToFront.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Images_bringToFront_bringToFront.Image")));
			this._mnuItem_contextMenu_Images_bringToFront_bringToFront.Name = "_mnuItem_contextMenu_Images_bringToFront_bringToFront";
			this._mnuItem_contextMenu_Images_bringToFront_bringToFront.Size = new System.Drawing.Size(185, 22);
			this._mnuItem_contextMenu_Images_bringToFront_bringToFront.Text = "Bring to Front";
			this._mnuItem_contextMenu_Images_bringToFront_bringToFront.Click += new System.EventHandler(this.MnuItem_contextMenu_Images_bringToFront_bringToFront_Click);
			// 
			// _mnuItem_contextMenu_Images_bringToFront_bringForward
			// 
			this._mnuItem_contextMenu_Images_bringToFront_bringForward.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Images_bringToFront_bringForward.Image")));
			this._mnuItem_contextMenu_Images_bringToFront_bringForward.Name = "_mnuItem_contextMenu_Images_bringToFront_bringForward";
			this._mnuItem_contextMenu_Images_bringToFront_bringForward.Size = new System.Drawing.Size(185, 22);
			this._mnuItem_contextMenu_Images_bringToFront_bringForward.Text = "Bring Forward";
			this._mnuItem_contextMenu_Images_bringToFront_bringForward.Click += new System.EventHandler(this.MnuItem_contextMenu_Images_bringToFront_bringForward_Click);
			// 
			// _mnuItem_contextMenu_Images_bringToFront_bringInFrontOfText
			// 
			this._mnuItem_contextMenu_Images_bringToFront_bringInFrontOfText.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Images_bringToFront_bringInFrontOfText.Image")));
			this._mnuItem_contextMenu_Images_bringToFront_bringInFrontOfText.Name = "_mnuItem_contextMenu_Images_bringToFront_bringInFrontOfText";
			this._mnuItem_contextMenu_Images_bringToFront_bringInFrontOfText.Size = new System.Drawing.Size(185, 22);
			this._mnuItem_contextMenu_Images_bringToFront_bringInFrontOfText.Text = "Bring in Front of Text";
			this._mnuItem_contextMenu_Images_bringToFront_bringInFrontOfText.Click += new System.EventHandler(this.MnuItem_contextMenu_Images_bringToFront_bringInFrontOfText_Click);
			// 
			// _mnuItem_contextMenu_Images_sendToBack
			// 
			this._mnuItem_contextMenu_Images_sendToBack.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuItem_contextMenu_Images_sendToBack_sendToBack,
            this._mnuItem_contextMenu_Images_sendToBack_sendBackward,
            this._mnuItem_contextMenu_Images_sendToBack_sendBehindText});
			this._mnuItem_contextMenu_Images_sendToBack.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Images_sendToBack.Image")));
			this._mnuItem_contextMenu_Images_sendToBack.Name = "_mnuItem_contextMenu_Images_sendToBack";
			this._mnuItem_contextMenu_Images_sendToBack.Size = new System.Drawing.Size(157, 22);
			this._mnuItem_contextMenu_Images_sendToBack.Text = "Send to Back";
			// 
			// _mnuItem_contextMenu_Images_sendToBack_sendToBack
			// 
			this._mnuItem_contextMenu_Images_sendToBack_sendToBack.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Images_sendToBack_sendToBack.Image")));
			this._mnuItem_contextMenu_Images_sendToBack_sendToBack.Name = "_mnuItem_contextMenu_Images_sendToBack_sendToBack";
			this._mnuItem_contextMenu_Images_sendToBack_sendToBack.Size = new System.Drawing.Size(165, 22);
			this._mnuItem_contextMenu_Images_sendToBack_sendToBack.Text = "Send to Back";
			this._mnuItem_contextMenu_Images_sendToBack_sendToBack.Click += new System.EventHandler(this.MnuItem_contextMenu_Images_sendToBack_sendToBack_Click);
			// 
			// _mnuItem_contextMenu_Images_sendToBack_sendBackward
			// 
			this._mnuItem_contextMenu_Images_sendToBack_sendBackward.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Images_sendToBack_sendBackward.Image")));
			this._mnuItem_contextMenu_Images_sendToBack_sendBackward.Name = "_mnuItem_contextMenu_Images_sendToBack_sendBackward";
			this._mnuItem_contextMenu_Images_sendToBack_sendBackward.Size = new System.Drawing.Size(165, 22);
			this._mnuItem_contextMenu_Images_sendToBack_sendBackward.Text = "Send Backward";
			this._mnuItem_contextMenu_Images_sendToBack_sendBackward.Click += new System.EventHandler(this.MnuItem_contextMenu_Images_sendToBack_sendBackward_Click);
			// 
			// _mnuItem_contextMenu_Images_sendToBack_sendBehindText
			// 
			this._mnuItem_contextMenu_Images_sendToBack_sendBehindText.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Images_sendToBack_sendBehindText.Image")));
			this._mnuItem_contextMenu_Images_sendToBack_sendBehindText.Name = "_mnuItem_contextMenu_Images_sendToBack_sendBehindText";
			this._mnuItem_contextMenu_Images_sendToBack_sendBehindText.Size = new System.Drawing.Size(165, 22);
			this._mnuItem_contextMenu_Images_sendToBack_sendBehindText.Text = "Send Behind Text";
			this._mnuItem_contextMenu_Images_sendToBack_sendBehindText.Click += new System.EventHandler(this.MnuItem_contextMenu_Images_sendToBack_sendBehindText_Click);
			// 
			// _toolStripSep_contextMenu_images_belowZOrder
			// 
			this._toolStripSep_contextMenu_images_belowZOrder.Name = "_toolStripSep_contextMenu_images_belowZOrder";
			this._toolStripSep_contextMenu_images_belowZOrder.Size = new System.Drawing.Size(154, 6);
			// 
			// _mnuItem_contextMenu_Images_textWrapping
			// 
			this._mnuItem_contextMenu_Images_textWrapping.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuItem_contextMenu_Images_textWrapping_inLineWithText,
            this._mnuItem_contextMenu_Images_textWrapping_topAndBottom,
            this._mnuItem_contextMenu_Images_textWrapping_square,
            this._mnuItem_contextMenu_Images_textWrapping_behindText,
            this._mnuItem_contextMenu_Images_textWrapping_inFrontOfText});
			this._mnuItem_contextMenu_Images_textWrapping.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Images_textWrapping.Image")));
			this._mnuItem_contextMenu_Images_textWrapping.Name = "_mnuItem_contextMenu_Images_textWrapping";
			this._mnuItem_contextMenu_Images_textWrapping.Size = new System.Drawing.Size(157, 22);
			this._mnuItem_contextMenu_Images_textWrapping.Text = "Text Wrapping";
			this._mnuItem_contextMenu_Images_textWrapping.DropDownOpening += new System.EventHandler(this.MnuItem_contextMenu_Images_textWrapping_DropDownOpening);
			// 
			// _mnuItem_contextMenu_Images_textWrapping_inLineWithText
			// 
			this._mnuItem_contextMenu_Images_textWrapping_inLineWithText.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Images_textWrapping_inLineWithText.Image")));
			this._mnuItem_contextMenu_Images_textWrapping_inLineWithText.Name = "_mnuItem_contextMenu_Images_textWrapping_inLineWithText";
			this._mnuItem_contextMenu_Images_textWrapping_inLineWithText.Size = new System.Drawing.Size(161, 22);
			this._mnuItem_contextMenu_Images_textWrapping_inLineWithText.Text = "In Line with Text";
			this._mnuItem_contextMenu_Images_textWrapping_inLineWithText.Click += new System.EventHandler(this.MnuItem_contextMenu_Images_textWrapping_inLineWithText_Click);
			// 
			// _mnuItem_contextMenu_Images_textWrapping_topAndBottom
			// 
			this._mnuItem_contextMenu_Images_textWrapping_topAndBottom.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Images_textWrapping_topAndBottom.Image")));
			this._mnuItem_contextMenu_Images_textWrapping_topAndBottom.Name = "_mnuItem_contextMenu_Images_textWrapping_topAndBottom";
			this._mnuItem_contextMenu_Images_textWrapping_topAndBottom.Size = new System.Drawing.Size(161, 22);
			this._mnuItem_contextMenu_Images_textWrapping_topAndBottom.Text = "Top and Bottom";
			this._mnuItem_contextMenu_Images_textWrapping_topAndBottom.Click += new System.EventHandler(this.MnuItem_contextMenu_Images_textWrapping_topAndBottom_Click);
			// 
			// _mnuItem_contextMenu_Images_textWrapping_square
			// 
			this._mnuItem_contextMenu_Images_textWrapping_square.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Images_textWrapping_square.Image")));
			this._mnuItem_contextMenu_Images_textWrapping_square.Name = "_mnuItem_contextMenu_Images_textWrapping_square";
			this._mnuItem_contextMenu_Images_textWrapping_square.Size = new System.Drawing.Size(161, 22);
			this._mnuItem_contextMenu_Images_textWrapping_square.Text = "Square";
			this._mnuItem_contextMenu_Images_textWrapping_square.Click += new System.EventHandler(this.MnuItem_contextMenu_Images_textWrapping_square_Click);
			// 
			// _mnuItem_contextMenu_Images_textWrapping_behindText
			// 
			this._mnuItem_contextMenu_Images_textWrapping_behindText.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Images_textWrapping_behindText.Image")));
			this._mnuItem_contextMenu_Images_textWrapping_behindText.Name = "_mnuItem_contextMenu_Images_textWrapping_behindText";
			this._mnuItem_contextMenu_Images_textWrapping_behindText.Size = new System.Drawing.Size(161, 22);
			this._mnuItem_contextMenu_Images_textWrapping_behindText.Text = "Behind Text";
			this._mnuItem_contextMenu_Images_textWrapping_behindText.Click += new System.EventHandler(this.MnuItem_contextMenu_Images_textWrapping_behindText_Click);
			// 
			// _mnuItem_contextMenu_Images_textWrapping_inFrontOfText
			// 
			this._mnuItem_contextMenu_Images_textWrapping_inFrontOfText.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_Images_textWrapping_inFrontOfText.Image")));
			this._mnuItem_contextMenu_Images_textWrapping_inFrontOfText.Name = "_mnuItem_contextMenu_Images_textWrapping_inFrontOfText";
			this._mnuItem_contextMenu_Images_textWrapping_inFrontOfText.Size = new System.Drawing.Size(161, 22);
			this._mnuItem_contextMenu_Images_textWrapping_inFrontOfText.Text = "In Front of Text";
			this._mnuItem_contextMenu_Images_textWrapping_inFrontOfText.Click += new System.EventHandler(this.MnuItem_contextMenu_Images_textWrapping_inFrontOfText_Click);
			// 
			// _toolStripSep_contextMenu_images_belowTextWrapping
			// 
			this._toolStripSep_contextMenu_images_belowTextWrapping.Name = "_toolStripSep_contextMenu_images_belowTextWrapping";
			this._toolStripSep_contextMenu_images_belowTextWrapping.Size = new System.Drawing.Size(154, 6);
			// 
			// _mnuItem_contextMenu_Images_FormatImage
			// 
			this._mnuItem_contextMenu_Images_FormatImage.MergeIndex = 4;
			this._mnuItem_contextMenu_Images_FormatImage.Name = "_mnuItem_contextMenu_Images_FormatImage";
			this._mnuItem_contextMenu_Images_FormatImage.Size = new System.Drawing.Size(157, 22);
			this._mnuItem_contextMenu_Images_FormatImage.Text = "Format &Image...";
			this._mnuItem_contextMenu_Images_FormatImage.Click += new System.EventHandler(this.MnuItem_contextMenu_Images_FormatImage_Click);
			// 
			// _contextMenu_TextFrames
			// 
			this._contextMenu_TextFrames.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuItem_contextMenu_TextFrames_Cut,
            this._mnuItem_contextMenu_TextFrames_Copy,
            this._mnuItem_contextMenu_TextFrames_Paste,
            this._toolStripSep_contextMenu_textFrames_aboveZOrder,
            this._mnuItem_contextMenu_TextFrames_bringToFront,
            this._mnuItem_contextMenu_TextFrames_sendToBack,
            this._toolStripSep_contextMenu_textFrames_belowZOrder,
            this._mnuItem_contextMenu_TextFrames_textWrapping,
            this._toolStripSep_contextMenu_textFrames_belowTextWrapping,
            this._mnuItem_contextMenu_TextFrames_FormatTextFrame});
			this._contextMenu_TextFrames.Name = "ContextMenu_TextFrames";
			this._contextMenu_TextFrames.Size = new System.Drawing.Size(183, 176);
			this._contextMenu_TextFrames.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_TextFrames_Opening);
			// 
			// _mnuItem_contextMenu_TextFrames_Cut
			// 
			this._mnuItem_contextMenu_TextFrames_Cut.MergeIndex = 0;
			this._mnuItem_contextMenu_TextFrames_Cut.Name = "_mnuItem_contextMenu_TextFrames_Cut";
			this._mnuItem_contextMenu_TextFrames_Cut.Size = new System.Drawing.Size(182, 22);
			this._mnuItem_contextMenu_TextFrames_Cut.Text = "Cu&t";
			this._mnuItem_contextMenu_TextFrames_Cut.Click += new System.EventHandler(this.ContextMenu_TextFrames_Cut_Click);
			// 
			// _mnuItem_contextMenu_TextFrames_Copy
			// 
			this._mnuItem_contextMenu_TextFrames_Copy.MergeIndex = 1;
			this._mnuItem_contextMenu_TextFrames_Copy.Name = "_mnuItem_contextMenu_TextFrames_Copy";
			this._mnuItem_contextMenu_TextFrames_Copy.Size = new System.Drawing.Size(182, 22);
			this._mnuItem_contextMenu_TextFrames_Copy.Text = "&Copy";
			this._mnuItem_contextMenu_TextFrames_Copy.Click += new System.EventHandler(this.ContextMenu_TextFrames_Copy_Click);
			// 
			// _mnuItem_contextMenu_TextFrames_Paste
			// 
			this._mnuItem_contextMenu_TextFrames_Paste.MergeIndex = 2;
			this._mnuItem_contextMenu_TextFrames_Paste.Name = "_mnuItem_contextMenu_TextFrames_Paste";
			this._mnuItem_contextMenu_TextFrames_Paste.Size = new System.Drawing.Size(182, 22);
			this._mnuItem_contextMenu_TextFrames_Paste.Text = "&Paste";
			this._mnuItem_contextMenu_TextFrames_Paste.Click += new System.EventHandler(this.ContextMenu_TextFrames_Paste_Click);
			// 
			// _toolStripSep_contextMenu_textFrames_aboveZOrder
			// 
			this._toolStripSep_contextMenu_textFrames_aboveZOrder.Name = "_toolStripSep_contextMenu_textFrames_aboveZOrder";
			this._toolStripSep_contextMenu_textFrames_aboveZOrder.Size = new System.Drawing.Size(179, 6);
			// 
			// _mnuItem_contextMenu_TextFrames_bringToFront
			// 
			this._mnuItem_contextMenu_TextFrames_bringToFront.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuItem_contextMenu_TextFrames_bringToFront_bringToFront,
            this._mnuItem_contextMenu_TextFrames_bringToFront_bringForward,
            this._mnuItem_contextMenu_TextFrames_bringToFront_bringInFrontOfText});
			this._mnuItem_contextMenu_TextFrames_bringToFront.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_TextFrames_bringToFront.Image")));
			this._mnuItem_contextMenu_TextFrames_bringToFront.Name = "_mnuItem_contextMenu_TextFrames_bringToFront";
			this._mnuItem_contextMenu_TextFrames_bringToFront.Size = new System.Drawing.Size(182, 22);
			this._mnuItem_contextMenu_TextFrames_bringToFront.Text = "Bring to Front";
			// 
			// _mnuItem_contextMenu_TextFrames_bringToFront_bringToFront
			// 
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringToFront.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_TextFrames_bringToFront_bringToFront.Image")));
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringToFront.Name = "_mnuItem_contextMenu_TextFrames_bringToFront_bringToFront";
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringToFront.Size = new System.Drawing.Size(185, 22);
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringToFront.Text = "Bring to Front";
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringToFront.Click += new System.EventHandler(this.TextFrameBringToFront_Click);
			// 
			// _mnuItem_contextMenu_TextFrames_bringToFront_bringForward
			// 
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringForward.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_TextFrames_bringToFront_bringForward.Image")));
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringForward.Name = "_mnuItem_contextMenu_TextFrames_bringToFront_bringForward";
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringForward.Size = new System.Drawing.Size(185, 22);
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringForward.Text = "Bring Forward";
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringForward.Click += new System.EventHandler(this.TextFrameBringForward_Click);
			// 
			// _mnuItem_contextMenu_TextFrames_bringToFront_bringInFrontOfText
			// 
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringInFrontOfText.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_TextFrames_bringToFront_bringInFrontOfText.Image")));
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringInFrontOfText.Name = "_mnuItem_contextMenu_TextFrames_bringToFront_bringInFrontOfText";
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringInFrontOfText.Size = new System.Drawing.Size(185, 22);
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringInFrontOfText.Text = "Bring in Front of Text";
			this._mnuItem_contextMenu_TextFrames_bringToFront_bringInFrontOfText.Click += new System.EventHandler(this.TextFrameBringInFrontOfText_Click);
			// 
			// _mnuItem_contextMenu_TextFrames_sendToBack
			// 
			this._mnuItem_contextMenu_TextFrames_sendToBack.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuItem_contextMenu_TextFrames_sendToBack_sendToBack,
            this._mnuItem_contextMenu_TextFrames_sendToBack_sendBackward,
            this._mnuItem_contextMenu_TextFrames_sendToBack_sendBehindText});
			this._mnuItem_contextMenu_TextFrames_sendToBack.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_TextFrames_sendToBack.Image")));
			this._mnuItem_contextMenu_TextFrames_sendToBack.Name = "_mnuItem_contextMenu_TextFrames_sendToBack";
			this._mnuItem_contextMenu_TextFrames_sendToBack.Size = new System.Drawing.Size(182, 22);
			this._mnuItem_contextMenu_TextFrames_sendToBack.Text = "Send to Back";
			// 
			// _mnuItem_contextMenu_TextFrames_sendToBack_sendToBack
			// 
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendToBack.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_TextFrames_sendToBack_sendToBack.Image")));
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendToBack.Name = "_mnuItem_contextMenu_TextFrames_sendToBack_sendToBack";
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendToBack.Size = new System.Drawing.Size(165, 22);
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendToBack.Text = "Send to Back";
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendToBack.Click += new System.EventHandler(this.TextFrameSendToBack_Click);
			// 
			// _mnuItem_contextMenu_TextFrames_sendToBack_sendBackward
			// 
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendBackward.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_TextFrames_sendToBack_sendBackward.Image")));
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendBackward.Name = "_mnuItem_contextMenu_TextFrames_sendToBack_sendBackward";
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendBackward.Size = new System.Drawing.Size(165, 22);
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendBackward.Text = "Send Backward";
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendBackward.Click += new System.EventHandler(this.TextFrameSendBackward_Click);
			// 
			// _mnuItem_contextMenu_TextFrames_sendToBack_sendBehindText
			// 
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendBehindText.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_TextFrames_sendToBack_sendBehindText.Image")));
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendBehindText.Name = "_mnuItem_contextMenu_TextFrames_sendToBack_sendBehindText";
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendBehindText.Size = new System.Drawing.Size(165, 22);
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendBehindText.Text = "Send Behind Text";
			this._mnuItem_contextMenu_TextFrames_sendToBack_sendBehindText.Click += new System.EventHandler(this.TextFrameSendBehindText_Click);
			// 
			// _toolStripSep_contextMenu_textFrames_belowZOrder
			// 
			this._toolStripSep_contextMenu_textFrames_belowZOrder.Name = "_toolStripSep_contextMenu_textFrames_belowZOrder";
			this._toolStripSep_contextMenu_textFrames_belowZOrder.Size = new System.Drawing.Size(179, 6);
			// 
			// _mnuItem_contextMenu_TextFrames_textWrapping
			// 
			this._mnuItem_contextMenu_TextFrames_textWrapping.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mnuItem_contextMenu_TextFrames_textWrapping_inLineWithText,
            this._mnuItem_contextMenu_TextFrames_textWrapping_topAndBottom,
            this._mnuItem_contextMenu_TextFrames_textWrapping_square,
            this._mnuItem_contextMenu_TextFrames_textWrapping_behindText,
            this._mnuItem_contextMenu_TextFrames_textWrapping_inFrontOfText});
			this._mnuItem_contextMenu_TextFrames_textWrapping.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_TextFrames_textWrapping.Image")));
			this._mnuItem_contextMenu_TextFrames_textWrapping.Name = "_mnuItem_contextMenu_TextFrames_textWrapping";
			this._mnuItem_contextMenu_TextFrames_textWrapping.Size = new System.Drawing.Size(182, 22);
			this._mnuItem_contextMenu_TextFrames_textWrapping.Text = "Text Wrapping";
			this._mnuItem_contextMenu_TextFrames_textWrapping.DropDownOpening += new System.EventHandler(this.MnuItem_contextMenu_TextFrames_textWrapping_DropDownOpening);
			// 
			// _mnuItem_contextMenu_TextFrames_textWrapping_inLineWithText
			// 
			this._mnuItem_contextMenu_TextFrames_textWrapping_inLineWithText.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_TextFrames_textWrapping_inLineWithText.Image")));
			this._mnuItem_contextMenu_TextFrames_textWrapping_inLineWithText.Name = "_mnuItem_contextMenu_TextFrames_textWrapping_inLineWithText";
			this._mnuItem_contextMenu_TextFrames_textWrapping_inLineWithText.Size = new System.Drawing.Size(161, 22);
			this._mnuItem_contextMenu_TextFrames_textWrapping_inLineWithText.Text = "In Line with Text";
			this._mnuItem_contextMenu_TextFrames_textWrapping_inLineWithText.Click += new System.EventHandler(this.TextFrameInLineWithText_Click);
			// 
			// _mnuItem_contextMenu_TextFrames_textWrapping_topAndBottom
			// 
			this._mnuItem_contextMenu_TextFrames_textWrapping_topAndBottom.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_TextFrames_textWrapping_topAndBottom.Image")));
			this._mnuItem_contextMenu_TextFrames_textWrapping_topAndBottom.Name = "_mnuItem_contextMenu_TextFrames_textWrapping_topAndBottom";
			this._mnuItem_contextMenu_TextFrames_textWrapping_topAndBottom.Size = new System.Drawing.Size(161, 22);
			this._mnuItem_contextMenu_TextFrames_textWrapping_topAndBottom.Text = "Top and Bottom";
			this._mnuItem_contextMenu_TextFrames_textWrapping_topAndBottom.Click += new System.EventHandler(this.TextFrameTopAndBottom_Click);
			// 
			// _mnuItem_contextMenu_TextFrames_textWrapping_square
			// 
			this._mnuItem_contextMenu_TextFrames_textWrapping_square.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_TextFrames_textWrapping_square.Image")));
			this._mnuItem_contextMenu_TextFrames_textWrapping_square.Name = "_mnuItem_contextMenu_TextFrames_textWrapping_square";
			this._mnuItem_contextMenu_TextFrames_textWrapping_square.Size = new System.Drawing.Size(161, 22);
			this._mnuItem_contextMenu_TextFrames_textWrapping_square.Text = "Square";
			this._mnuItem_contextMenu_TextFrames_textWrapping_square.Click += new System.EventHandler(this.TextFrameSquare_Click);
			// 
			// _mnuItem_contextMenu_TextFrames_textWrapping_behindText
			// 
			this._mnuItem_contextMenu_TextFrames_textWrapping_behindText.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_TextFrames_textWrapping_behindText.Image")));
			this._mnuItem_contextMenu_TextFrames_textWrapping_behindText.Name = "_mnuItem_contextMenu_TextFrames_textWrapping_behindText";
			this._mnuItem_contextMenu_TextFrames_textWrapping_behindText.Size = new System.Drawing.Size(161, 22);
			this._mnuItem_contextMenu_TextFrames_textWrapping_behindText.Text = "Behind Text";
			this._mnuItem_contextMenu_TextFrames_textWrapping_behindText.Click += new System.EventHandler(this.TextFrameBehindText_Click);
			// 
			// _mnuItem_contextMenu_TextFrames_textWrapping_inFrontOfText
			// 
			this._mnuItem_contextMenu_TextFrames_textWrapping_inFrontOfText.Image = ((System.Drawing.Image)(resources.GetObject("_mnuItem_contextMenu_TextFrames_textWrapping_inFrontOfText.Image")));
			this._mnuItem_contextMenu_TextFrames_textWrapping_inFrontOfText.Name = "_mnuItem_contextMenu_TextFrames_textWrapping_inFrontOfText";
			this._mnuItem_contextMenu_TextFrames_textWrapping_inFrontOfText.Size = new System.Drawing.Size(161, 22);
			this._mnuItem_contextMenu_TextFrames_textWrapping_inFrontOfText.Text = "In Front of Text";
			this._mnuItem_contextMenu_TextFrames_textWrapping_inFrontOfText.Click += new System.EventHandler(this.TextFrameInFrontOfText_Click);
			// 
			// _toolStripSep_contextMenu_textFrames_belowTextWrapping
			// 
			this._toolStripSep_contextMenu_textFrames_belowTextWrapping.Name = "_toolStripSep_contextMenu_textFrames_belowTextWrapping";
			this._toolStripSep_contextMenu_textFrames_belowTextWrapping.Size = new System.Drawing.Size(179, 6);
			// 
			// _mnuItem_contextMenu_TextFrames_FormatTextFrame
			// 
			this._mnuItem_contextMenu_TextFrames_FormatTextFrame.MergeIndex = 4;
			this._mnuItem_contextMenu_TextFrames_FormatTextFrame.Name = "_mnuItem_contextMenu_TextFrames_FormatTextFrame";
			this._mnuItem_contextMenu_TextFrames_FormatTextFrame.Size = new System.Drawing.Size(182, 22);
			this._mnuItem_contextMenu_TextFrames_FormatTextFrame.Text = "Format Te&xt Frame...";
			this._mnuItem_contextMenu_TextFrames_FormatTextFrame.Click += new System.EventHandler(this.ContextMenu_TextFrames_FormatTextFrame_Click);
			// 
			// _imgLstMailings
			// 
			this._imgLstMailings.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imgLstMailings.ImageStream")));
			this._imgLstMailings.TransparentColor = System.Drawing.Color.Transparent;
			this._imgLstMailings.Images.SetKeyName(0, "tables");
			this._imgLstMailings.Images.SetKeyName(1, "views");
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(920, 566);
			this.Controls.Add(this._pnlMain);
			this.Controls.Add(this._ribbonMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormMain";
			this.Text = "Form1";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this._pnlMain.ResumeLayout(false);
			this._contextMenu_Text.ResumeLayout(false);
			this._contextMenu_Chart.ResumeLayout(false);
			this._contextMenu_Images.ResumeLayout(false);
			this._contextMenu_TextFrames.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
