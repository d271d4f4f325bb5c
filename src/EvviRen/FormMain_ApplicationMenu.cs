/*
 * Builds the ribbon's application menu commands, attaches their handlers, and sends each command
 * either to _textControl or to the shared _fileHandler. CreateRibbonItems_ApplicationMenu must run
 * before AttachRibbonEvents_ApplicationMenu and InitRecentItems, because both dereference the
 * fields it creates. New and Open first check _fileHandler.DocumentDirty and stop when
 * FileSaveQuestion returns false, so unsaved changes are dealt with before the content is replaced
 * or reloaded. UpdateSaveStatus keeps the Save button enabled only while the document is dirty.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections.Generic;
using RibbonLib.Controls;
using RibbonLib.Controls.Events;
using TXTextControl;

namespace EvviRen
{
	public partial class FormMain
	{
		#region Appmenu->RecentItems
		/// <summary>
		/// Starts the recent-items menu with an empty list kept in _recentItemsList;
		/// _ribbonRecentItems must already exist, or the assignment below throws.
		/// </summary>
		private void InitRecentItems()
		{
			_recentItemsList = new List<RibbonLib.RecentItemsPropertySet>();
			_ribbonRecentItems.RecentItems = _recentItemsList;
		}

		#endregion

		#region Ribbon Setup
		/// <summary>
		/// Each wrapper is bound to the ribbon by a command ID cast from the markup enum, so the ID
		/// decides which ribbon control it drives.
		/// </summary>
		private void CreateRibbonItems_ApplicationMenu()
		{
			_ribbonRecentItems = new RibbonRecentItems(_ribbonMain, (uint)RibbonMarkupCommand_ApplicationMenu.cmdMRUItems);
			_btnExit = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_ApplicationMenu.cmdBtnExit);
			_spltBtnGlrySaveAs = new RibbonSplitButtonGallery(_ribbonMain, (uint)RibbonMarkupCommand_ApplicationMenu.cmdGlrySaveAs);
			_spltBtnGlryPrint = new RibbonSplitButtonGallery(_ribbonMain, (uint)RibbonMarkupCommand_ApplicationMenu.cmdGlryPrint);
			_btnNew = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_ApplicationMenu.cmdBtnNew);
			_btnOpen = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_ApplicationMenu.cmdBtnOpen);
			_btnSave = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_ApplicationMenu.cmdBtnSave);
			_btnOptions = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_ApplicationMenu.cmdBtnOptions);
			_btnPrint = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_ApplicationMenu.cmdBtnPrint);
			
			// "Edit" menu
			_btnUndo = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_ApplicationMenu.cmdBtnUndo);
			_btnRedo = new RibbonButton(_ribbonMain, (uint)RibbonMarkupCommand_ApplicationMenu.cmdBtnRedo);
		}

		/// <summary>
		/// Every field used here comes from CreateRibbonItems_ApplicationMenu, which must run
		/// first. The save-as gallery gets both ExecuteEvent and ItemsSourceReady, while the print
		/// gallery gets only ItemsSourceReady.
		/// </summary>
		private void AttachRibbonEvents_ApplicationMenu()
		{
			_ribbonRecentItems.ExecuteEvent += new EventHandler<ExecuteEventArgs>(RecentItems_ExecuteEvent);
			_btnExit.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnExit_ExecuteEvent);
			_spltBtnGlrySaveAs.ExecuteEvent += new EventHandler<ExecuteEventArgs>(SplitBtnGallerySaveAs_ExecuteEvent);
			_spltBtnGlrySaveAs.ItemsSourceReady += new EventHandler<EventArgs>(BtnGlrySaveAs_ItemsSourceReady);
			_spltBtnGlryPrint.ItemsSourceReady += new EventHandler<EventArgs>(SplitBtnGalleryPrint_ItemsSourceReady);
			_btnNew.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnNew_ExecuteEvent);
			_btnOpen.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnOpen_ExecuteEvent);
			_btnSave.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnSave_ExecuteEvent);
			_btnOptions.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnOptions_ExecuteEvent);
			_btnPrint.ExecuteEvent += new EventHandler<ExecuteEventArgs>(BtnPrint_ExecuteEvent);
			_btnUndo.ExecuteEvent += new EventHandler<ExecuteEventArgs>(this.BtnUndo_ExecuteEvent);
			_btnRedo.ExecuteEvent += new EventHandler<ExecuteEventArgs>(this.BtnRedo_ExecuteEvent);
		}
		#endregion

		/// <summary>
		/// Created in CreateRibbonItems_ApplicationMenu; InitRecentItems then gives it its item
		/// list.
		/// </summary>
		private RibbonRecentItems _ribbonRecentItems;

		#region Ribbon Items
		private RibbonButton _btnExit;
		private RibbonSplitButtonGallery _spltBtnGlrySaveAs;
		private RibbonSplitButtonGallery _spltBtnGlryPrint;
		private RibbonButton _btnNew;
		private RibbonButton _btnOpen;
		private RibbonButton _btnSave;
		private RibbonButton _btnOptions;
		private RibbonButton _btnPrint;
		//Edit
		private RibbonButton _btnUndo;
		private RibbonButton _btnRedo;
		#endregion
		#region Markup commands

		#endregion

		#region Button Events
		//Undo
		private void BtnUndo_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			_textControl.Undo();
		}
		//Redo
		private void BtnRedo_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			_textControl.Redo();
		}
		private void BtnNew_ExecuteEvent(object sender, ExecuteEventArgs e)
		{

			// If the save prompt returns false, the method returns before anything is reset.
			if (_fileHandler.DocumentDirty == true)
			{
				if (this.FileSaveQuestion() == false)
					return;
			}

			// The name is cleared before the reset, so the window title read from
			// PrintDocumentName two lines later is taken after the document has lost its old name.
			_fileHandler.DocumentFileName = String.Empty;

			this._textControl.ResetContents();
			this.Text = _fileHandler.PrintDocumentName;

			// The fresh, empty content counts as unchanged, so a following New or Open does not
			// prompt to save it.
			_fileHandler.DocumentDirty = false;
		}
		private void BtnOpen_ExecuteEvent(object sender, ExecuteEventArgs e)
		{

			if (_fileHandler.DocumentDirty == true)
			{
				if (this.FileSaveQuestion() == false)
					return;
			}

			// The old file name is cleared so that FileOpen asks for a file. The current document
			// stays loaded when opening is cancelled or fails, so it gets its name back.
			string strFileName = _fileHandler.DocumentFileName;
			_fileHandler.DocumentFileName = String.Empty;

			if (!_fileHandler.FileOpen())
				_fileHandler.DocumentFileName = strFileName;
		}

		private void BtnSave_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			try
			{
				// Any exception from FileSave is shown in an error box instead of leaving the
				// ribbon event; DocumentDirty is not changed here.
				_fileHandler.FileSave();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error saving document", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
		}

		private void BtnOptions_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			// open the options dialog
			using (FrmOptions objOptions = new FrmOptions(this._textControl, _miSpellChk_OptionsDialog, _objTXSpellChk))
			{
				objOptions.FileHandler = _fileHandler;
				// The dialog is modal and is disposed when the using block ends, before the spell
				// check buttons below are refreshed.
				objOptions.ShowDialog();
			}

			//handle the proofing button in case someone 
			//changed the spell check setting
			_tglBtnSpellCheck.BooleanValue = _btnProofing.Enabled = 
				_textControl.IsSpellCheckingEnabled;
		}

		private void BtnPrint_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			// print document
			_textControl.Print(_fileHandler.PrintDocumentName);
		}
		#endregion

		#region Gallery Events
		/// <summary>
		/// Handles the print gallery's buttons by their CommandID. A sender that is not a
		/// RibbonButton is ignored.
		/// </summary>
		private void BtnsGalleryPrint_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			RibbonButton button = sender as RibbonButton;
			if (button == null)
				return;

			// The cast does not validate the ID; an ID that matches no case falls through the
			// switch and does nothing.
			PrintButtonCommand cmd = (PrintButtonCommand)button.CommandID;

			switch (cmd)
			{
				case PrintButtonCommand.cmdBtnPrint:
					BtnPrint_ExecuteEvent(sender, e);
					break;
				case PrintButtonCommand.cmdBtnPrintPreview:
					_textControl.PrintPreview(_fileHandler.PrintDocumentName);
					break;
				case PrintButtonCommand.cmdBtnPrintQuick:
					// Quick print builds printer settings covering every page from 1 to
					// _textControl.Pages, with one collated copy; for example, a 5-page document
					// prints pages 1 to 5 once.
					_textControl.Print(new PrintDocument
					{
						PrinterSettings = new PrinterSettings
						{
							FromPage = 1,
							ToPage = _textControl.Pages,
							Copies = 1,
							Collate = true
						}
					});
					break;
			}
		}
		#endregion

		#region Other Functions
		// modify save button state
		internal void UpdateSaveStatus()
		{
			// Save is enabled exactly when the file handler reports unsaved changes.
			_btnSave.Enabled = _fileHandler.DocumentDirty;
		}
		#endregion
	}
}
