/*
 * Drives the contextual table tools ribbon group. It creates the group's buttons, attaches their
 * handlers, and applies each command to the table that _textControl.Tables.GetItem() returns for
 * the current position. UpdateContextualTableTabGroup makes the group available only when that
 * table exists. It then has UpdateTableLayoutTab set the enabled and checked states of the split,
 * merge, insert and cell alignment buttons from the table and its current cell. The twelve
 * alignment toggles are kept in an array indexed by TblCellAlignButton and share one handler,
 * which maps the pressed command back to an enum value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RibbonLib.Controls;
using RibbonLib.Controls.Events;
using RibbonLib.Interop;
using TXTextControl;

namespace EvviRen
{
	public partial class FormMain
	{
		/// <summary>
		/// Each value is the slot of its toggle in _tglBtnTblCellAlign and equals 4 × row + column,
		/// with rows Top, Mid and Bot as 0 to 2 and columns Left, Center, Right and Just as 0 to 3;
		/// for example, MidRight is 4 × 1 + 2 = 6 and BotJust is 4 × 2 + 3 = 11.
		/// </summary>
		public enum TblCellAlignButton
		{
			TopLeft = 0x0,
			TopCenter = 0x1,
			TopRight = 0x2,
			TopJust = 0x3,
			MidLeft = 0x4,
			MidCenter = 0x5,
			MidRight = 0x6,
			MidJust = 0x7,
			BotLeft = 0x8,
			BotCenter = 0x9,
			BotRight = 0xA,
			BotJust = 0xB
		};

		#region Ribbon Items
		/// <summary>
		/// Wrappers for the table tools commands, created in CreateRibbonItems_TabGrpTableTools and
		/// subscribed in AttachRibbonEvents_TabGrpTableTools.
		/// </summary>
		private RibbonButton _btnTblSelectCell;
		private RibbonButton _btnTblSelectColumn;
		private RibbonButton _btnTblSelectRow;
		private RibbonButton _btnTblSelectTable;
		private RibbonToggleButton _tglBtnTblViewGridlines;
		private RibbonButton _btnTblProperties;
		private RibbonButton _btnDeleteCells;
		private RibbonButton _btnDeleteCellsMoveLeft;
		private RibbonButton _btnDeleteCellsWholeRow;
		private RibbonButton _btnDeleteCellsWholeColumn;
		private RibbonButton _btnTblDeleteColumns;
		private RibbonButton _btnTblDeleteRows;
		private RibbonButton _btnTblDeleteTable;
		private RibbonButton _btnTblInsertAbove;
		private RibbonButton _btnTblInsertBelow;
		private RibbonButton _btnTblInsertLeft;
		private RibbonButton _btnTblInsertRight;
		private RibbonButton _btnTblMergeCells;
		private RibbonButton _btnTblSplitCells;
		private RibbonButton _btnTblSplitAbove;
		private RibbonButton _btnTblSplitBelow;
		/// <summary>
		/// Indexed by (int)TblCellAlignButton, with one toggle per enum member.
		/// </summary>
		private RibbonToggleButton[] _tglBtnTblCellAlign;
		#endregion

		#region Markup commands

		#endregion

		#region Event Handlers
		// Table|Alignment buttons
		private void TglBtnTblCellAlign_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			// All twelve alignment toggles share this handler, so the sender shows which one was
			// pressed; a sender of any other type is ignored.
			RibbonToggleButton btn = sender as RibbonToggleButton;
			if (btn == null)
				return;

			RibbonMarkupCommand_TabGrpTableTools cmd = (RibbonMarkupCommand_TabGrpTableTools)btn.CommandID;

			// Only a press that turns a toggle on applies an alignment. Pressing the toggle that
			// is already checked turns it off, and the else branch switches it back on, so
			// clicking the active alignment leaves it checked.
			if (btn.BooleanValue == true)
			{
				switch (cmd)
				{
					// Each markup command maps to the enum value of the same position, which is
					// passed to TblCellAlignBtnPressed; a command outside these cases does
					// nothing.
					case RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignTopLeft:
						TblCellAlignBtnPressed(TblCellAlignButton.TopLeft);
						break;
					case RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignTopCenter:
						TblCellAlignBtnPressed(TblCellAlignButton.TopCenter);
						break;
					case RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignTopRight:
						TblCellAlignBtnPressed(TblCellAlignButton.TopRight);
						break;
					case RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignTopJust:
						TblCellAlignBtnPressed(TblCellAlignButton.TopJust);
						break;
					case RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignMidLeft:
						TblCellAlignBtnPressed(TblCellAlignButton.MidLeft);
						break;
					case RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignMidCenter:
						TblCellAlignBtnPressed(TblCellAlignButton.MidCenter);
						break;
					case RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignMidRight:
						TblCellAlignBtnPressed(TblCellAlignButton.MidRight);
						break;
					case RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignMidJust:
						TblCellAlignBtnPressed(TblCellAlignButton.MidJust);
						break;
					case RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignBotLeft:
						TblCellAlignBtnPressed(TblCellAlignButton.BotLeft);
						break;
					case RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignBotCenter:
						TblCellAlignBtnPressed(TblCellAlignButton.BotCenter);
						break;
					case RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignBotRight:
						TblCellAlignBtnPressed(TblCellAlignButton.BotRight);
						break;
					case RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignBotJust:
						TblCellAlignBtnPressed(TblCellAlignButton.BotJust);
						break;
				}
			}
			else
				btn.BooleanValue = true;
		}

		/// <summary>
		/// The table handlers below call through _textControl.Tables.GetItem() without a null
		/// check; UpdateContextualTableTabGroup makes the group available only while that call
		/// returns a table. Split with TableAddPosition.After splits below the current position.
		/// </summary>
		private void BtnTblSplitBelow_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			_textControl.Tables.GetItem().Split(TableAddPosition.After);
		}

		/// <summary>
		/// The same split as above, but with TableAddPosition.Before.
		/// </summary>
		private void BtnTblSplitAbove_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			_textControl.Tables.GetItem().Split(TableAddPosition.Before);
		}

		/// <summary>
		/// The Split Cells button is enabled from the table's CanSplitCells in
		/// EnableSplitAndMergeBtns.
		/// </summary>
		private void BtnTblSplitCells_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			_textControl.Tables.GetItem().SplitCells();
		}

		/// <summary>
		/// The Merge Cells button is enabled from the table's CanMergeCells in
		/// EnableSplitAndMergeBtns.
		/// </summary>
		private void BtnTblMergeCells_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			_textControl.Tables.GetItem().MergeCells();
		}

		/// <summary>
		/// The left and right insert buttons are enabled only while Columns.CanAdd is true; see
		/// EnableInsertBtns.
		/// </summary>
		private void BtnTblInsertRight_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			_textControl.Tables.GetItem().Columns.Add(TableAddPosition.After);
		}

		private void BtnTblInsertLeft_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			_textControl.Tables.GetItem().Columns.Add(TableAddPosition.Before);
		}

		/// <summary>
		/// Adds exactly one row. The above and below buttons are enabled only while Rows.CanAdd is
		/// true.
		/// </summary>
		private void BtnTblInsertBelow_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			_textControl.Tables.GetItem().Rows.Add(TableAddPosition.After, 1);
		}

		private void BtnTblInsertAbove_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			_textControl.Tables.GetItem().Rows.Add(TableAddPosition.Before, 1);
		}

		/// <summary>
		/// Removes through the Tables collection itself rather than through the table object
		/// returned by GetItem.
		/// </summary>
		private void BtnTblDeleteTable_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			_textControl.Tables.Remove();
		}

		private void BtnTblDeleteRows_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			// Both the Delete Rows and Whole Row handlers call Rows.Remove on the current table,
			// so those two buttons act the same.
			_textControl.Tables.GetItem().Rows.Remove();
		}

		private void BtnTblDeleteColumns_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			// Both the Delete Columns and Whole Column handlers call Columns.Remove on the current
			// table, so those two buttons act the same.
			_textControl.Tables.GetItem().Columns.Remove();
		}

		private void BtnDeleteCellsWholeColumn_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			_textControl.Tables.GetItem().Columns.Remove();
		}

		private void BtnDeleteCellsWholeRow_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			_textControl.Tables.GetItem().Rows.Remove();
		}

		private void BtnDeleteCellsMoveLeft_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			// Both _btnDeleteCells and _btnDeleteCellsMoveLeft are subscribed to this handler in
			// AttachRibbonEvents_TabGrpTableTools.
			_textControl.Tables.GetItem().Cells.Remove();
		}


		private void BtnTblProperties_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			_textControl.TableFormatDialog();
		}

		private void TglBtnTblViewGridlines_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			// Reads the toggle field rather than the sender, so the grid line setting follows the
			// toggle's state after the click.
			_textControl.Tables.GridLines = _tglBtnTblViewGridlines.BooleanValue;
		}

		private void BtnTblSelectTable_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			_textControl.Tables.GetItem().Select();
		}

		private void BtnTblSelectRow_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			try
			{
				// Any exception while finding or selecting the current row is caught and ignored,
				// so on failure the command ends without a message; the column and cell handlers
				// below do the same.
				_textControl.Tables.GetItem().Rows.GetItem().Select();
			}
			catch
			{
			}
		}

		private void BtnTblSelectColumn_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			try
			{
				_textControl.Tables.GetItem().Columns.GetItem().Select();
			}
			catch
			{
			}
		}

		private void BtnTblSelectCell_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			try
			{
				_textControl.Tables.GetItem().Cells.GetItem().Select();
			}
			catch
			{
			}
		}
		#endregion

		#region Ribbon Setup
		/// <summary>
		/// Must run before AttachRibbonEvents_TabGrpTableTools and before any Update call, because
		/// both dereference the fields set here.
		/// </summary>
		private void CreateRibbonItems_TabGrpTableTools()
		{
			_btnTblSelectCell = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnTblSelectCell); 
			_btnTblSelectColumn = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnTblSelectColumn); 
			_btnTblSelectRow = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnTblSelectRow); 
			_btnTblSelectTable = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnTblSelectTable); 
			_tglBtnTblViewGridlines = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblViewGridlines); 
			_btnTblProperties = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnTblProperties); 
			_btnDeleteCells = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnDeleteCells); 
			_btnDeleteCellsMoveLeft = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnDeleteCellsMoveToLeft); 
			_btnDeleteCellsWholeRow = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnDeleteCellsWholeRow); 
			_btnDeleteCellsWholeColumn = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnDeleteCellsWholeColumn); 
			_btnTblDeleteColumns = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnTblDeleteColumns); 
			_btnTblDeleteRows = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnTblDeleteRows); 
			_btnTblDeleteTable = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnTblDeleteTable); 
			_btnTblInsertAbove = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnTblInsertAbove); 
			_btnTblInsertBelow = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnTblInsertBelow); 
			_btnTblInsertLeft = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnTblInsertLeft); 
			_btnTblInsertRight = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnTblInsertRight); 
			_btnTblMergeCells = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnTblMergeCells); 
			_btnTblSplitCells = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnTblSplitCells); 
			_btnTblSplitAbove = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnTblSplitAbove); 
			_btnTblSplitBelow = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdBtnTblSplitBelow);

			// The array is sized from the number of TblCellAlignButton members, and each member
			// gets its slot below. A new enum member grows the array but leaves its slot null until
			// a button is created for it, and the loop in EnableTblCellAlignBtns would then throw
			// on that null slot.
			this._tglBtnTblCellAlign = new RibbonToggleButton[Enum.GetValues(typeof(TblCellAlignButton)).Length];
			// Each toggle is stored at the index given by its enum value, so TopLeft goes to slot
			// 0 and BotJust to slot 11.
			_tglBtnTblCellAlign[(int)TblCellAlignButton.TopLeft] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignTopLeft);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.TopCenter] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignTopCenter);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.TopRight] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignTopRight);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.TopJust] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignTopJust);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.MidLeft] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignMidLeft);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.MidCenter] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignMidCenter);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.MidRight] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignMidRight);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.MidJust] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignMidJust);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.BotLeft] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignBotLeft );
			_tglBtnTblCellAlign[(int)TblCellAlignButton.BotCenter] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignBotCenter );
			_tglBtnTblCellAlign[(int)TblCellAlignButton.BotRight] = new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignBotRight );
			_tglBtnTblCellAlign[(int)TblCellAlignButton.BotJust]= new RibbonToggleButton(_ribbonMain, (uint)RibbonMarkupCommand_TabGrpTableTools.cmdTglBtnTblCellAlignBotJust ); 
		}

		/// <summary>
		/// Every field used here must already be set by CreateRibbonItems_TabGrpTableTools, or
		/// subscribing throws a NullReferenceException.
		/// </summary>
		private void AttachRibbonEvents_TabGrpTableTools()
		{
			_btnTblSelectCell.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTblSelectCell_ExecuteEvent);
			_btnTblSelectColumn.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTblSelectColumn_ExecuteEvent);
			_btnTblSelectRow.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTblSelectRow_ExecuteEvent);
			_btnTblSelectTable.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTblSelectTable_ExecuteEvent);
			_tglBtnTblViewGridlines.ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnTblViewGridlines_ExecuteEvent);
			_btnTblProperties.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTblProperties_ExecuteEvent);
			_btnDeleteCells.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnDeleteCellsMoveLeft_ExecuteEvent);
			_btnDeleteCellsMoveLeft.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnDeleteCellsMoveLeft_ExecuteEvent);
			_btnDeleteCellsWholeRow.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnDeleteCellsWholeRow_ExecuteEvent);
			_btnDeleteCellsWholeColumn.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnDeleteCellsWholeColumn_ExecuteEvent);
			_btnTblDeleteColumns.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTblDeleteColumns_ExecuteEvent);
			_btnTblDeleteRows.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTblDeleteRows_ExecuteEvent);
			_btnTblDeleteTable.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTblDeleteTable_ExecuteEvent);
			_btnTblInsertAbove.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTblInsertAbove_ExecuteEvent);
			_btnTblInsertBelow.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTblInsertBelow_ExecuteEvent);
			_btnTblInsertLeft.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTblInsertLeft_ExecuteEvent);
			_btnTblInsertRight.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTblInsertRight_ExecuteEvent);
			_btnTblMergeCells.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTblMergeCells_ExecuteEvent);
			_btnTblSplitCells.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTblSplitCells_ExecuteEvent);
			_btnTblSplitAbove.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTblSplitAbove_ExecuteEvent);
			_btnTblSplitBelow.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnTblSplitBelow_ExecuteEvent);

			// All alignment toggles get the same handler, which tells them apart by CommandID.
			_tglBtnTblCellAlign[(int)TblCellAlignButton.TopLeft].ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnTblCellAlign_ExecuteEvent);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.TopCenter].ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnTblCellAlign_ExecuteEvent);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.TopRight].ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnTblCellAlign_ExecuteEvent);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.TopJust].ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnTblCellAlign_ExecuteEvent);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.MidLeft].ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnTblCellAlign_ExecuteEvent);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.MidCenter].ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnTblCellAlign_ExecuteEvent);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.MidRight].ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnTblCellAlign_ExecuteEvent);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.MidJust].ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnTblCellAlign_ExecuteEvent);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.BotLeft].ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnTblCellAlign_ExecuteEvent);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.BotCenter].ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnTblCellAlign_ExecuteEvent);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.BotRight].ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnTblCellAlign_ExecuteEvent);
			_tglBtnTblCellAlign[(int)TblCellAlignButton.BotJust].ExecuteEvent += new EventHandler<ExecuteEventArgs>(TglBtnTblCellAlign_ExecuteEvent);
		}
		#endregion
		#region Other Functions
		/// <summary>
		/// Checks whether TextControl cursor is in a table or not.
		/// Manages the visibility of the table 
		/// tab group accordingly
		/// </summary>
		private void UpdateContextualTableTabGroup()
		{
			// A null result is treated as not in a table; it decides both the group's availability
			// and whether the layout tab is refreshed.
			Table tbl = _textControl.Tables.GetItem();
			bool bInTbl = tbl != null;
			_tabGroupTableTools.ContextAvailable = bInTbl ? ContextAvailability.Available : ContextAvailability.NotAvailable;
			// Only a non-null table is passed on, so UpdateTableLayoutTab dereferences tbl
			// directly.
			if (bInTbl)
				UpdateTableLayoutTab(tbl);
		}

		/// <summary>
		/// Sets visible and enables property of 
		/// table tab groups ribbon controls.
		/// </summary>
		/// <param name="tbl">The table in question (one we are going to use).</param>
		private void UpdateTableLayoutTab(Table tbl)
		{
			// A null cell disables all alignment toggles and leaves their checked state as it was,
			// because CheckTblCellAlignBtns does nothing for null. Insert button states are set
			// last, from the same table.
			TableCell cell = tbl.Cells.GetItem();
			EnableSplitAndMergeBtns(tbl);
			EnableTblCellAlignBtns(cell != null);
			CheckTblCellAlignBtns(cell);
			EnableInsertBtns(tbl);
		}

		/// <summary>
		/// Enables Insert Above, Below, Left, Right.
		/// </summary>
		/// <param name="tbl">Table we are going to server (use) for this request.</param>
		private void EnableInsertBtns(Table tbl)
		{
			// Returns early on null, leaving the insert buttons in their current state.
			if (tbl == null)
				return;

			// Check Rows
			_btnTblInsertAbove.Enabled = _btnTblInsertBelow.Enabled = tbl.Rows.CanAdd;

			// Check Cols
			_btnTblInsertLeft.Enabled = _btnTblInsertRight.Enabled = tbl.Columns.CanAdd;
		}

		/// <summary>
		/// Checks (toggles) Table Cell Alignment buttons based on given cell.
		/// </summary>
		/// <param name="cell">Cell (we are using) within a table in question.</param>
		private void CheckTblCellAlignBtns(TableCell cell)
		{
			// For a null cell no toggle is selected or changed.
			if (cell != null)
			{
				try
				{
					// The toggle is chosen with the cell's vertical alignment as the row and the
					// selection's paragraph alignment as the column. For example, a Center-aligned
					// cell holding Right-aligned text selects MidRight. Alignment values outside
					// these cases select nothing.
					switch (cell.CellFormat.VerticalAlignment)
					{
						case VerticalAlignment.Top:
							{
								switch (_textControl.Selection.ParagraphFormat.Alignment)
								{
									case TXTextControl.HorizontalAlignment.Left:
										SelectTblCellAlignButton(TblCellAlignButton.TopLeft);
										break;
									case TXTextControl.HorizontalAlignment.Center:
										SelectTblCellAlignButton(TblCellAlignButton.TopCenter);
										break;
									case TXTextControl.HorizontalAlignment.Right:
										SelectTblCellAlignButton(TblCellAlignButton.TopRight);
										break;
									case TXTextControl.HorizontalAlignment.Justify:
										SelectTblCellAlignButton(TblCellAlignButton.TopJust);
										break;
								}
							}
							break;
						case VerticalAlignment.Center:
							{
								switch (_textControl.Selection.ParagraphFormat.Alignment)
								{
									case TXTextControl.HorizontalAlignment.Left:
										SelectTblCellAlignButton(TblCellAlignButton.MidLeft);
										break;
									case TXTextControl.HorizontalAlignment.Center:
										SelectTblCellAlignButton(TblCellAlignButton.MidCenter);
										break;
									case TXTextControl.HorizontalAlignment.Right:
										SelectTblCellAlignButton(TblCellAlignButton.MidRight);
										break;
									case TXTextControl.HorizontalAlignment.Justify:
										SelectTblCellAlignButton(TblCellAlignButton.MidJust);
										break;
								}
							}
							break;
						case VerticalAlignment.Bottom:
							{
								switch (_textControl.Selection.ParagraphFormat.Alignment)
								{
									case TXTextControl.HorizontalAlignment.Left:
										SelectTblCellAlignButton(TblCellAlignButton.BotLeft);
										break;
									case TXTextControl.HorizontalAlignment.Center:
										SelectTblCellAlignButton(TblCellAlignButton.BotCenter);
										break;
									case TXTextControl.HorizontalAlignment.Right:
										SelectTblCellAlignButton(TblCellAlignButton.BotRight);
										break;
									case TXTextControl.HorizontalAlignment.Justify:
										SelectTblCellAlignButton(TblCellAlignButton.BotJust);
										break;
								}
							}
							break;
					}
				}
				catch (Exception x)
				{
					// An error while reading the formats is shown in a message box titled with
					// ProductName instead of leaving the update.
					MessageBox.Show(x.Message, this.ProductName);
				}
			}   // END cell != null
		}

		/// <summary>
		/// Enables or disables Table Cell alignment buttons.
		/// </summary>
		/// <param name="bCellExists">The cell to be checked.</param>
		private void EnableTblCellAlignBtns(bool bCellExists)
		{
			// Enables or disables all toggles together, with no check per alignment; this relies
			// on every slot of the array being filled.
			foreach (RibbonToggleButton _btnCellAlign in _tglBtnTblCellAlign)
				_btnCellAlign.Enabled = bCellExists;
		}

		/// <summary>
		/// Enables Split and Merge buttons.
		/// </summary>
		/// <param name="tbl">Table being used for this request.</param>
		private void EnableSplitAndMergeBtns(Table tbl)
		{
			// Returns early on null, leaving the split and merge buttons unchanged.
			if (tbl == null)
				return;

			// Button states are taken directly from the table's own CanMergeCells and
			// CanSplitCells.
			_btnTblMergeCells.Enabled = tbl.CanMergeCells;
			_btnTblSplitCells.Enabled = tbl.CanSplitCells;
		}
		#endregion
	}
}
