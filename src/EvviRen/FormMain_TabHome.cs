/*
 * Keeps the Home tab of the ribbon and the text control's input format in step, in both
 * directions. The InputFormat_*Changed handlers read the formatting at the current input position
 * and push it into toggle buttons, list galleries and the font control; each font handler also
 * copies its value into _fntCntrlState. The *_ExecuteEvent handlers go the other way: they write
 * the user's choice into _textControl.InputFormat, or call a clipboard command or a dialog, and
 * mark the document dirty when a dialog returns OK. Gallery contents are built in the
 * CategoriesReady and ItemsSourceReady handlers, and a chosen gallery index is cast straight to a
 * button enum. That means the order of the images must match the order of the enum values.
 * FntCntrl_ExecuteEvent uses the mirrored state to write back only what the user changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TXTextControl;
using RibbonLib;
using RibbonLib.Controls;
using RibbonLib.Controls.Events;
using RibbonLib.Interop;

namespace EvviRen
{
	public partial class FormMain : Form
	{
        /// <summary>
        /// handles the change event of the InnerVerticalFrameLines property of the InputFormat class
        /// </summary>
        void InputFormat_InnerVerticalFrameLinesChanged(
            object sender, EventArgs e)
        {
            // _tglBtnsBorder is indexed by the BorderButton enum value, so the array must be
            // filled in the same order as that enum.
            RibbonToggleButton tglBtn = _tglBtnsBorder[(int)BorderButton.InsideVert];
            tglBtn.BooleanValue = _textControl.InputFormat
                .InnerVerticalFrameLines;
        }

        /// <summary>
        /// handles the change event of the InnerHorizontalFrameLines property of the InputFormat class
        /// </summary>
        void InputFormat_InnerHorizontalFrameLinesChanged(
            object sender, EventArgs e)
        {
            // Unlike the alignment and list handlers below, the frame line value is assigned
            // without a null check, as a plain bool.
            RibbonToggleButton tglBtn = _tglBtnsBorder[(int)BorderButton.InsideHor];
            tglBtn.BooleanValue = _textControl.InputFormat
                .InnerHorizontalFrameLines;
        }

        /// <summary>
        /// handles the change event of the Centered property of the InputFormat class
        /// </summary>
        void InputFormat_CenteredChanged(
            object sender, EventArgs e)
        {
            // A null value, meaning mixed alignment, shows as not pressed.
            RibbonToggleButton tglBtn = _tglBtnsHorAlign[(int)HorAlignButton.Center];

            // When not null, the GetValueOrDefault() and cast pair both read the same value, so
            // the button simply shows that value.
            if (_textControl.InputFormat.Centered == null)
                tglBtn.BooleanValue = false;
            else
                tglBtn.BooleanValue = _textControl.InputFormat.Centered
                    .GetValueOrDefault()
                    && (bool)_textControl.InputFormat.Centered;
        }

        /// <summary>
        /// handles the change event of the BulletedList property of the InputFormat class
        /// </summary>
        void InputFormat_BulletedListChanged(
            object sender, EventArgs e)
        {
            // A null BulletedList, meaning a mixed selection, shows the split button as not
            // pressed. SplitBtnGalleryUL_ExecuteEvent later negates this value to toggle the list,
            // so the button must keep mirroring the document.
            _spltBtnGlryUL.BooleanValue = _textControl.InputFormat
                .BulletedList ?? false;
        }

        /// <summary>
        /// handles the change event of the BulletCharacter property of the InputFormat class
        /// </summary>
        void InputFormat_BulletCharacterChanged(
            object sender, EventArgs e)
        {
            // Maps the current bullet back to its gallery index. SetBulletChar writes the same
            // five characters, so a bullet chosen in the gallery selects the same item again when
            // this event comes back.
            switch (_textControl.InputFormat.BulletCharacter)
            {
                case '·': _spltBtnGlryUL.SelectedItem = (uint)UnorderedListGalleryButton.Bullet; break;
                case '-': _spltBtnGlryUL.SelectedItem = (uint)UnorderedListGalleryButton.Dash; break;
                case '*': _spltBtnGlryUL.SelectedItem = (uint)UnorderedListGalleryButton.Asterisk; break;
                case '¨': _spltBtnGlryUL.SelectedItem = (uint)UnorderedListGalleryButton.Diamond; break;
                case '®': _spltBtnGlryUL.SelectedItem = (uint)UnorderedListGalleryButton.Arrow; break;
                // A null bullet character, meaning a mixed selection, sets the index to
                // uint.MaxValue. SpltBtnGlryStyles_ExecuteEvent treats that same value as "nothing
                // selected".
                case null: _spltBtnGlryUL.SelectedItem = uint.MaxValue; break;
                // Any bullet that is not one of the five gallery characters leaves the current
                // gallery selection unchanged.
                default: break;
            }
        }

        /// <summary>
        /// handles the change event of the BoxFrame property of the InputFormat class
        /// </summary>
        void InputFormat_BoxFrameChanged(
            object sender, EventArgs e)
        {
            // BoxFrame drives the Outside button. SetBulletChar's counterpart for borders is
            // BorderButtonPressed, which writes the same property when that button is clicked.
            RibbonToggleButton tglBtn = _tglBtnsBorder[(int)BorderButton.Outside];
            tglBtn.BooleanValue = _textControl.InputFormat.BoxFrame;
        }

        /// <summary>
        /// handles the change event of the BottomFrameLine property of the InputFormat class
        /// </summary>
        void InputFormat_BottomFrameLineChanged(
            object sender, EventArgs e)
        {
            RibbonToggleButton tglBtn = _tglBtnsBorder[(int)BorderButton.Bottom];
            tglBtn.BooleanValue = _textControl.InputFormat
                .BottomFrameLine;
        }

        /// <summary>
        /// handles the change event of the AllFrameLines property of the InputFormat class
        /// </summary>
        void InputFormat_AllFrameLinesChanged(
            object sender, EventArgs e)
        {
            RibbonToggleButton tglBtn = _tglBtnsBorder[(int)BorderButton.All];
            tglBtn.BooleanValue = _textControl.InputFormat.AllFrameLines;
        }
        
        /// <summary>
        /// handles the name change of the current paragraph style
        /// </summary>
        void InputFormat_StyleNameChanged(
            object sender, EventArgs e)
        {
            SelectCurrentStyleItem();
        }

        /// <summary>
        /// handles the underline change of text selection
        /// </summary>
        void InputFormat_UnderlineChanged(
            object sender, EventArgs e)
        {
            // Each font handler updates both _fntCntrl and _fntCntrlState with the same value. The
            // mirror then equals the control, so FntCntrl_ExecuteEvent finds no difference and
            // does not write values that came from the document back into it.
            _fntCntrl.Underline = FontUnderlineFromNullableBool(
                _textControl.InputFormat.Underline);
            _fntCntrlState.Underline = _fntCntrl.Underline;
        }

        /// <summary>
        /// handles the text color change of the text selection
        /// </summary>
        void InputFormat_TextColorChanged(
            object sender, EventArgs e)
        {
            // A null text color, as for a selection with mixed colors, shows as the system
            // WindowText color. Because the mirror gets the same color, it is not seen as a user
            // change.
            _fntCntrl.ForegroundColor = _textControl.InputFormat.TextColor ??
				System.Drawing.Color.FromKnownColor(
				System.Drawing.KnownColor.WindowText);
            _fntCntrlState.ForegroundColor = _fntCntrl.ForegroundColor;
        }

        /// <summary>
        /// handles the text back color change of the text selection
        /// </summary>
        void InputFormat_TextBackColorChanged(
            object sender, EventArgs e)
        {
            // A null back color falls back to the system Window color and is mirrored the same way
            // as the text color above.
            _fntCntrl.BackgroundColor =	_textControl.InputFormat.TextBackColor ??
				System.Drawing.Color.FromKnownColor(
				System.Drawing.KnownColor.Window);
            _fntCntrlState.BackgroundColor = _fntCntrl.BackgroundColor;
        }

        /// <summary>
        /// handles the superscript change of text selection
        /// </summary>
        void InputFormat_SuperscriptChanged(
            object sender, EventArgs e)
        {
            // Superscript and subscript share the single VerticalPositioning value. Whichever of
            // these two handlers runs last decides what the control shows, and a false or null
            // value resets it to NotSet.
            if ((_textControl.InputFormat.Superscript != null) &&
                ((bool)_textControl.InputFormat.Superscript))
            {
				_fntCntrl.VerticalPositioning =
                    FontVerticalPosition.SuperScript;
            }
            else
            {
				_fntCntrl.VerticalPositioning =
					FontVerticalPosition.NotSet;
            }
            // The vertical position is mirrored after the branch, so both outcomes reach
            // _fntCntrlState.
            _fntCntrlState.VerticalPositioning = _fntCntrl.VerticalPositioning;
        }
        
        /// <summary>
        /// handles the subscript change of text selection
        /// </summary>
        void InputFormat_SubscriptChanged(
            object sender, EventArgs e)
        {
            if ((_textControl.InputFormat.Subscript != null) &&
               ((bool)_textControl.InputFormat.Subscript))
            {
				_fntCntrl.VerticalPositioning = 
					FontVerticalPosition.SubScript;
            }
            else
            {
				_fntCntrl.VerticalPositioning =
					FontVerticalPosition.NotSet;
            }
            _fntCntrlState.VerticalPositioning = _fntCntrl.VerticalPositioning;
        }

        /// <summary>
        /// handles the strikeout change of text selection
        /// </summary>
        void InputFormat_StrikeoutChanged(
            object sender, EventArgs e)
        {
            // Strikeout, italic and bold go through the same FontPropsFromNullableBool conversion.
            // Underline is the exception and uses FontUnderlineFromNullableBool.
            _fntCntrl.Strikethrough = FontPropsFromNullableBool(
                _textControl.InputFormat.Strikeout);
            _fntCntrlState.Strikethrough = _fntCntrl.Strikethrough;
        }

        /// <summary>
        /// handles the italic change of text selection
        /// </summary>
        void InputFormat_ItalicChanged(
            object sender, EventArgs e)
        {
            _fntCntrl.Italic = FontPropsFromNullableBool(
                _textControl.InputFormat.Italic);
            _fntCntrlState.Italic = _fntCntrl.Italic;
        }

        /// <summary>
        /// handles the font size change of text selection
        /// </summary>
        void InputFormat_FontSizeChanged(
            object sender, EventArgs e)
        {
            // While _bInFontCntrlPreviewEvent is true, the font size reported by the text control
            // is not copied into the control or its mirror.
            if (_bInFontCntrlPreviewEvent)
                return;
            
            // The text control's size is 20 times the font control's size in points. For example,
            // 240 × 0.05 gives 12. A null size, as for mixed sizes, shows as 0.
            _fntCntrl.Size = (_textControl.InputFormat.FontSize ?? 0) * 
                0.05M;
            _fntCntrlState.Size = _fntCntrl.Size;
        }

        /// <summary>
        /// handles the font family change of text selection
        /// </summary>
        void InputFormat_FontFamilyChanged(
            object sender, EventArgs e)
        {
            if (_bInFontCntrlPreviewEvent)
                return;
            
            // A null family, as for a selection with mixed fonts, shows as an empty family name.
            // The same preview guard as for font size applies.
            _fntCntrl.Family = _textControl.InputFormat.FontFamily ?? 
                string.Empty;
            _fntCntrlState.Family = _fntCntrl.Family;
        }

        /// <summary>
        /// handles the bold change of text selection
        /// </summary>
        void InputFormat_BoldChanged(
            object sender, EventArgs e)
        {
            _fntCntrl.Bold = FontPropsFromNullableBool(
                _textControl.InputFormat.Bold);
            _fntCntrlState.Bold = _fntCntrl.Bold;
        }
        
        /// <summary>
        /// handles the event when a ToggleButton for borders gets clicked
        /// </summary>
		void TglBtnsBorder_ExecuteEvent(
            object sender, ExecuteEventArgs e)
        {
            // The handler is shared by all eight border buttons. It returns early if the sender is
            // not a toggle button.
            RibbonToggleButton clickedButton = sender as RibbonToggleButton;

            if (clickedButton == null) return;

			// CommandID is cast to the command enum to find which button fired. Its BooleanValue
			// is already the new state after the click. An unknown command does nothing.
			switch ((RibbonMarkupCommand_TabHome)clickedButton.CommandID)
			{
				case RibbonMarkupCommand_TabHome.cmdTglBtnBorderLeft:
					BorderButtonPressed(BorderButton.Left,
						clickedButton.BooleanValue);
					break;
				case RibbonMarkupCommand_TabHome.cmdTglBtnBorderTop:
				    BorderButtonPressed(BorderButton.Top,
						clickedButton.BooleanValue);
					break;
				case RibbonMarkupCommand_TabHome.cmdTglBtnBorderRight:
				    BorderButtonPressed(BorderButton.Right,
						clickedButton.BooleanValue);
					break;
				case RibbonMarkupCommand_TabHome.cmdTglBtnBorderBottom:
				    BorderButtonPressed(BorderButton.Bottom,
						clickedButton.BooleanValue);
					break;
				case RibbonMarkupCommand_TabHome.cmdTglBtnBorderOutside:
				    BorderButtonPressed(BorderButton.Outside,
						clickedButton.BooleanValue);
					break;
				case RibbonMarkupCommand_TabHome.cmdTglBtnBorderAll:
				    BorderButtonPressed(BorderButton.All,
						clickedButton.BooleanValue);
					break;
				case RibbonMarkupCommand_TabHome.cmdTglBtnBorderInsideHor:
				    BorderButtonPressed(BorderButton.InsideHor,
						clickedButton.BooleanValue);
					break;
				case RibbonMarkupCommand_TabHome.cmdTglBtnBorderInsideVert:
				    BorderButtonPressed(BorderButton.InsideVert,
						clickedButton.BooleanValue);
					break;
				default: break;
			}
		}

        /// <summary>
        /// Writes one frame line flag of the input format: true adds the line and false removes it.
        /// Outside maps to BoxFrame, and All maps to AllFrameLines.
        /// </summary>
        void BorderButtonPressed(BorderButton borderButton, bool toggled)
        {
            switch (borderButton)
            {
                case BorderButton.Left:
                    _textControl.InputFormat.LeftFrameLine = toggled;
                    break;
                case BorderButton.Top:
                    _textControl.InputFormat.TopFrameLine = toggled;
                    break;
                case BorderButton.Right:
                    _textControl.InputFormat.RightFrameLine = toggled;
                    break;
                case BorderButton.Bottom:
                    _textControl.InputFormat.BottomFrameLine = toggled;
                    break;
                case BorderButton.Outside:
                    _textControl.InputFormat.BoxFrame = toggled;
                    break;
                case BorderButton.All:
                    _textControl.InputFormat.AllFrameLines = toggled;
                    break;
                case BorderButton.InsideHor:
                    _textControl.InputFormat.InnerHorizontalFrameLines = toggled;
                    break;
                case BorderButton.InsideVert:
                    _textControl.InputFormat.InnerVerticalFrameLines = toggled;
                    break;
                default: break;
            }
        }


		void TglBtnsLineSpace_ExecuteEvent(
            object sender, ExecuteEventArgs e)
		{
			// The line spacing check boxes act as a radio group: one must stay checked, and
			// checking one clears the others.
			RibbonCheckBox clickedBtn = sender as RibbonCheckBox;

			if (clickedBtn == null) return;

			// A box the user has just checked triggers a spacing change. Unchecking the box that
			// was already checked is undone in the else branch by setting it back to true, so the
			// spacing stays as it is.
			if (clickedBtn.BooleanValue)
			{
				// _chkBoxesLineSpace and the clicked box are handed to UntoggleCheckboxes before
				// the spacing is applied.
				UntoggleCheckboxes(_chkBoxesLineSpace, clickedBtn);

				switch ((RibbonMarkupCommand_TabHome)clickedBtn.CommandID)
				{
					case RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_1_00:
						LineSpaceButtonPressed(LineSpaceChkBox._1_00);
						break;
					case RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_1_15:
						LineSpaceButtonPressed(LineSpaceChkBox._1_15);
						break;
					case RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_1_50:
						LineSpaceButtonPressed(LineSpaceChkBox._1_50);
						break;
					case RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_2_00:
						LineSpaceButtonPressed(LineSpaceChkBox._2_00);
						break;
					case RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_2_50:
						LineSpaceButtonPressed(LineSpaceChkBox._2_50);
						break;
					case RibbonMarkupCommand_TabHome.cmdChkBoxLnSpace_3_00:
						LineSpaceButtonPressed(LineSpaceChkBox._3_00);
						break;
					default: break;
				}
			}
			else
				clickedBtn.BooleanValue = true;
		}
		/// <summary>
		/// LineSpacing is a percentage of single spacing. For example, the _1_15 box sets 115 and
		/// _2_50 sets 250. An unknown value leaves the spacing unchanged.
		/// </summary>
		void LineSpaceButtonPressed(LineSpaceChkBox lineSpaceBtn)
		{
			switch(lineSpaceBtn)
			{
			case LineSpaceChkBox._1_00:
				_textControl.InputFormat.LineSpacing = 100;
				break;
			case LineSpaceChkBox._1_15:
				_textControl.InputFormat.LineSpacing = 115;
				break;
			case LineSpaceChkBox._1_50:
                _textControl.InputFormat.LineSpacing = 150;
                break;
			case LineSpaceChkBox._2_00:
				_textControl.InputFormat.LineSpacing = 200;
				break;
			case LineSpaceChkBox._2_50:
				_textControl.InputFormat.LineSpacing = 250;
				break;
			case LineSpaceChkBox._3_00:
				_textControl.InputFormat.LineSpacing = 300;
				break;
			default: break;
			}
		}

        void TglBtnsHorAlign_ExecuteEvent(
            object sender, ExecuteEventArgs e)
        {
            // The alignment buttons use the same radio pattern as the line spacing boxes. Pressing
            // the active button again sets it back to pressed instead of leaving no alignment
            // selected.
            RibbonToggleButton clickedBtn = sender as RibbonToggleButton;

            if (clickedBtn == null) return;

            if (clickedBtn.BooleanValue)
            {
				// The other alignment buttons are released through UntoggleToggleButtons before
				// the new alignment is applied.
				UntoggleToggleButtons(_tglBtnsHorAlign, clickedBtn);

                switch ((RibbonMarkupCommand_TabHome)clickedBtn.CommandID)
                {
                    case RibbonMarkupCommand_TabHome.cmdTglBtnHorAlignLeft:
						HorAlignButtonPressed(HorAlignButton.Left);
                        break;
                    case RibbonMarkupCommand_TabHome.cmdTglBtnHorAlignCenter:
						HorAlignButtonPressed(HorAlignButton.Center);
                        break;
                    case RibbonMarkupCommand_TabHome.cmdTglBtnHorAlignRight:
						HorAlignButtonPressed(HorAlignButton.Right);
                        break;
                    case RibbonMarkupCommand_TabHome.cmdTglBtnHorAlignJust:
						HorAlignButtonPressed(HorAlignButton.Justify);
                        break;
                    default: break;
                }
            }
            else
                clickedBtn.BooleanValue = true;
        }
        /// <summary>
        /// Each case sets only the flag for the chosen alignment to true and never writes false.
        /// </summary>
        void HorAlignButtonPressed(HorAlignButton horAlignButton)
        {
            switch (horAlignButton)
            {
                case HorAlignButton.Left:	
					_textControl.InputFormat.LeftAligned = true;
                    break;
                case HorAlignButton.Center:	
					_textControl.InputFormat.Centered = true;
                    break;
                case HorAlignButton.Right:	
					_textControl.InputFormat.RightAligned = true;
                    break;
                case HorAlignButton.Justify:
					_textControl.InputFormat.Justified = true;
                    break;
                default: break;
            }
        }

        /// <summary>
        /// handles the SplitBtnGalleryUL and its sub-elements execute event
        /// </summary>
		void SplitBtnGalleryUL_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			//the button has been clicked
			if (e.Key == null)
			{
				// The button's BooleanValue mirrors the document's list state, as set in
				// InputFormat_BulletedListChanged. Negating it therefore turns the bulleted list
				// off if it was on, and on if it was off.
				_textControl.InputFormat.BulletedList = !_spltBtnGlryUL.BooleanValue;
				return;
			}
			
			//the button's split menu or gallery has been used
			//the variable e shows information about 
			//which property has changed
			if (e.Key.PropertyKey == RibbonProperties.SelectedItem)
			{
				RibbonSplitButtonGallery sender_btn = sender as RibbonSplitButtonGallery;

				if (sender_btn == null) return;

				// The gallery's SelectedItem index is cast directly to UnorderedListGalleryButton.
				// For example, index 2 means whichever enum member has value 2, so the images in
				// _imgLstGalleryUL must follow the enum order.
				SetBulletChar((UnorderedListGalleryButton)sender_btn.SelectedItem);
			}	
		}

        /// <summary>
        /// Sets the bullet character to the selected one
        /// </summary>
        void SetBulletChar(UnorderedListGalleryButton btnID)
        {
            // The escaped characters are the same ones InputFormat_BulletCharacterChanged matches,
            // so the choice shows back in the gallery. An index with no matching member changes
            // nothing.
            switch (btnID)
            {
                case UnorderedListGalleryButton.Arrow: 
					_textControl.InputFormat.BulletCharacter = '\x00AE';
                    break;
                case UnorderedListGalleryButton.Asterisk: 
					_textControl.InputFormat.BulletCharacter = '*';
                    break;
                case UnorderedListGalleryButton.Bullet: 
					_textControl.InputFormat.BulletCharacter = '\x00B7';
                    break;
                case UnorderedListGalleryButton.Dash: 
					_textControl.InputFormat.BulletCharacter = '-';
                    break;
                case UnorderedListGalleryButton.Diamond:	
					_textControl.InputFormat.BulletCharacter = '\x00A8';
                    break;
                default: break;
            }
        }

        /// <summary>
        /// handles the CategoriesReady event 
        /// of the UnOrderdList-SplitButtonGallery
        /// </summary>
        void SplitBtnGalleryUL_CategoriesReady(object sender, EventArgs e)
        {
            // Only one category, with ID 1, is defined. Every item added in
            // SplitBtnGalleryUL_ItemsSourceReady uses that ID.
            IUICollection categories = _spltBtnGlryUL.Categories;

			// Clearing first means a repeated CategoriesReady event does not produce duplicate
			// categories.
			categories.Clear();

            categories.Add(new GalleryItemPropertySet
                { 
                    Label = "Bullet Characters", 
                    CategoryID = 1 
                });  
        }
        
        /// <summary>
        /// handles the ItemsSourceReady event 
        /// of the ListStyle-UnorderedList-SplitButtonGallery
        /// </summary>
        void SplitBtnGalleryUL_ItemsSourceReady(object sender, EventArgs e)
        {			
            // Get the 'ItemsSource' collection
            IUICollection itemsSource = _spltBtnGlryUL.ItemsSource;

            // Clear the collection 
            itemsSource.Clear();

			// One gallery item is added per image in _imgLstGalleryUL, in list order, and each
			// image is cast to Bitmap for ConvertToUIImage. An item's position is the index later
			// cast to UnorderedListGalleryButton.
			foreach (System.Drawing.Image img in _imgLstGalleryUL.Images)
			{
				itemsSource.Add(new GalleryItemPropertySet()
                { 
                    ItemImage = _ribbonMain.ConvertToUIImage((System.Drawing.Bitmap)img), 
                    CategoryID = 1
				});	
			}
        }

		/// <summary>
        /// handles the list format button execute event
        /// </summary>
		void ListFmtDialogHandler(object sender, ExecuteEventArgs e)
		{
			// The document is marked dirty only when the list format dialog returns OK. Cancelling
			// leaves the dirty flag as it was.
			if (_textControl.ListFormatDialog() == DialogResult.OK)
			{
			   _fileHandler.DocumentDirty = true;
			}   
		}

		void SplitBtnGalleryOL_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			//the button has been clicked
			if (e.Key == null)
			{
                // This is the same toggle as for bulleted lists, applied to NumberedList and
                // mirrored by _spltBtnGlryOL.BooleanValue.
                _textControl.InputFormat.NumberedList = !_spltBtnGlryOL.BooleanValue;
                return;
			}
			
			//the button's split menu or gallery has been used
			//the variable e shows information about 
			//which property has changed
			if (e.Key.PropertyKey == RibbonProperties.SelectedItem)
			{
				RibbonSplitButtonGallery sender_btn = sender as RibbonSplitButtonGallery;

				if (sender_btn == null) return;

				// As with the bullet gallery, the item index is cast to OrderedListGalleryButton,
				// so _imgLstGalleryOL's image order must match that enum.
				SetNumberedListFormat((OrderedListGalleryButton)sender_btn.SelectedItem);
			}	
		}

        /// <summary>
        /// Sets the numbered list format to the selected one
        /// </summary>
        void SetNumberedListFormat(OrderedListGalleryButton btnID)
        {
			// Each gallery item maps to one NumberFormat value. An index outside the five known
			// members leaves the format unchanged.
			switch (btnID)
			{
				case OrderedListGalleryButton._123:
					_textControl.InputFormat.NumberedListFormat = NumberFormat.ARABIC;
					break;
				case OrderedListGalleryButton.ABC: 
					_textControl.InputFormat.NumberedListFormat = NumberFormat.UPPERLETTER;
					break;
				case OrderedListGalleryButton.abc: 
					_textControl.InputFormat.NumberedListFormat = NumberFormat.LOWERLETTER;
					break;
				case OrderedListGalleryButton.I_II_III: 
					_textControl.InputFormat.NumberedListFormat = NumberFormat.UPPERROMAN;
					break;
				case OrderedListGalleryButton.i_ii_iii: 
					_textControl.InputFormat.NumberedListFormat = NumberFormat.LOWERROMAN;
					break;
					default: break;
            }
        }

        /// <summary>
        /// handles the CategoriesReady event of the OrderdList-SplitButtonGallery
        /// </summary>
        void SplitBtnGalleryOL_CategoriesReady(object sender, EventArgs e)
        {
            IUICollection categories = _spltBtnGlryOL.Categories;

			categories.Clear();

            categories.Add(new GalleryItemPropertySet
                { 
                    Label = "Number Format", 
                    CategoryID = 1 
                });  
        }

        /// <summary>
        /// handles the ItemsSourceReady event 
        /// of the ListStyle-OrderedList-SplitButtonGallery
        /// </summary>
        void SplitBtnGalleryOL_ItemsSourceReady(object sender, EventArgs e)
        {
            // Get the 'ItemsSource' collection
            IUICollection itemsSource = _spltBtnGlryOL.ItemsSource;

            // Clear the collection 
            itemsSource.Clear();

			// Builds the numbered list gallery from _imgLstGalleryOL in the same way as the bullet
			// gallery, all in category 1.
			foreach (System.Drawing.Image img in _imgLstGalleryOL.Images)
			{
				itemsSource.Add(new GalleryItemPropertySet()
                { 
                    ItemImage = _ribbonMain.ConvertToUIImage((System.Drawing.Bitmap)img), 
                    CategoryID = 1
				});	
			}
        }

        /// <summary>
        /// handles the SplitBtnGalleryMultilvl and its sub-elements execute event
        /// </summary>
		void SplitBtnGalleryMultilvl_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			//the button has been clicked
			if (e.Key == null)
			{
                // This is the same toggle pattern, for the multilevel (StructuredList) setting.
                _textControl.InputFormat.StructuredList = !_spltBtnGlryMultilvl.BooleanValue;
                return;
			}
			
			//the button's split menu or gallery has been used
			//the variable e shows information about 
			//which property has changed
			if (e.Key.PropertyKey == RibbonProperties.SelectedItem)
			{
				RibbonSplitButtonGallery sender_btn = sender as RibbonSplitButtonGallery;

				if (sender_btn == null) return;

				// The index is cast to MultiLvlListGalleryButton, which ties
				// _imgLstGalleryMultiLvl's image order to that enum.
				SetStructuredListFormat((MultiLvlListGalleryButton)sender_btn.SelectedItem);
			}	
		}

        /// <summary>
        /// Sets the multilevel list to the selected format
        /// </summary>
        void SetStructuredListFormat(MultiLvlListGalleryButton btnID)
        {
			// This uses the same five NumberFormat values as SetNumberedListFormat, but writes
			// StructuredListFormat instead.
			switch (btnID)
			{
				case MultiLvlListGalleryButton._123:
					_textControl.InputFormat.StructuredListFormat = NumberFormat.ARABIC;
					break;
				case MultiLvlListGalleryButton.ABC: 
					_textControl.InputFormat.StructuredListFormat = NumberFormat.UPPERLETTER;
					break;
				case MultiLvlListGalleryButton.abc: 
					_textControl.InputFormat.StructuredListFormat = NumberFormat.LOWERLETTER;
					break;
				case MultiLvlListGalleryButton.I_II_III: 
					_textControl.InputFormat.StructuredListFormat = NumberFormat.UPPERROMAN;
					break;
				case MultiLvlListGalleryButton.i_ii_iii: 
					_textControl.InputFormat.StructuredListFormat = NumberFormat.LOWERROMAN;
					break;
					default: break;
            }
        }

        /// <summary>
        /// handles the CategoriesReady event of the MultilvlList-SplitButtonGallery
        /// </summary>
        void SplitBtnGalleryMultilvl_CategoriesReady(object sender, EventArgs e)
        {
            IUICollection categories = _spltBtnGlryMultilvl.Categories;

			categories.Clear();

            categories.Add(new GalleryItemPropertySet
                { 
                    Label = "Number Format", 
                    CategoryID = 1 
                });  
        }

        /// <summary>
        /// handles the ItemsSourceReady event 
        /// of the ListStyle-MultiLvl-SplitButtonGallery
        /// </summary>
        void SplitBtnGalleryMultilvl_ItemsSourceReady(object sender, EventArgs e)
        {
            // Get the 'ItemsSource' collection
            IUICollection itemsSource = _spltBtnGlryMultilvl.ItemsSource;

            // Clear the collection 
            itemsSource.Clear();

			// Builds the multilevel gallery from _imgLstGalleryMultiLvl, one item per image, all
			// in category 1.
			foreach (System.Drawing.Image img in _imgLstGalleryMultiLvl.Images)
			{
				itemsSource.Add(new GalleryItemPropertySet()
                { 
                    ItemImage = _ribbonMain.ConvertToUIImage((System.Drawing.Bitmap)img), 
                    CategoryID = 1
				});	
			}
        }

        /// <summary>
        /// handles the Paste button click 
        /// </summary>
        void BtnPaste_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            _textControl.Paste();
        }
        
        /// <summary>
        /// handles the Copy button click 
        /// </summary>
        void BtnCopy_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            _textControl.Copy();
        }

        /// <summary>
        /// handles the Cut button click 
        /// </summary>
        void BtnCut_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            _textControl.Cut();
        }

		/// <summary>
        /// handles the Paste Special button click 
        /// </summary>
        void BtnPasteSpecial_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            // The paste-special form is given the text control and is disposed by the using block,
            // whatever the dialog result.
            using (FrmPasteSpecial frmPasteSpecial = 
                new FrmPasteSpecial { TextControl = _textControl })
            {
				if (frmPasteSpecial.ShowDialog() == DialogResult.OK 
                    && frmPasteSpecial.SelectedItem != null)
				{
					// The paste runs only on OK with a selected item, which is cast to
					// ClipboardFormat to choose the format.
					_textControl.Paste((ClipboardFormat)frmPasteSpecial.SelectedItem);
				}
            }
        }

        /// <summary>
        /// handles the Increase Indent button click
        /// </summary>
        void BtnIndIncr_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            _textControl.Selection.IncreaseIndent();
        }

        /// <summary>
        /// handles the Decrease Indent button click 
        /// </summary>
        void BtnIndDecr_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            _textControl.Selection.DecreaseIndent();
        }

		/// <summary>
        /// handles the Tab Position Dialog button click 
        /// </summary>
		void BtnTabPos_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			// Like the other dialog buttons, this marks the document dirty only when the tab
			// dialog returns OK.
			if (_textControl.TabDialog() == DialogResult.OK)
			{
			   _fileHandler.DocumentDirty = true;
			}   
		}

        /// <summary>
        /// handles the Show Control Chars button click 
        /// </summary>
        void TglBtnCntrlChar_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            RibbonToggleButton clickedBtn = sender as RibbonToggleButton;

            if (clickedBtn == null) return;

            // Control characters are shown or hidden to match the toggle's new state. Non-toggle
            // senders are ignored.
            _textControl.ControlChars = clickedBtn.BooleanValue;
        }

		/// <summary>
        /// handles the Paragraph Format Dialog button click 
        /// </summary>
		void BtnParFormat_ExecuteEvent(object sender, ExecuteEventArgs e)
		{
			if (_textControl.ParagraphFormatDialog() == DialogResult.OK)
			   _fileHandler.DocumentDirty = true;
		}

		/// <summary>
        /// handles the Manage Styles button click 
        /// </summary>
		void BtnManageStyles_ExecuteEvent(object sender, ExecuteEventArgs e)
		{      
		  if (_textControl.FormattingStylesDialog() == DialogResult.OK)
			_fileHandler.DocumentDirty = true;
		} 

		/// <summary>
        /// handles the CategoriesReady event of the SpltBtnGlryStyles
        /// </summary>
        void SpltBtnGlryStyles_CategoriesReady(object sender, EventArgs e)
        {
            IUICollection categories = _spltBtnGlryStyles.Categories;

			categories.Clear();

            categories.Add(new GalleryItemPropertySet
                { 
                    Label = "Formatting Styles", 
                    CategoryID = 1 
                });     
        }

        /// <summary>
        /// handles the execute event of the SpltBtnGlryStyles
        /// </summary>
        void SpltBtnGlryStyles_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            // A click on the main part of the styles split button opens the Manage Styles dialog
            // by calling its handler directly.
            if (e.Key == null)
            {
                BtnManageStyles_ExecuteEvent(sender, e);
                return;
            }

            if (e.Key.PropertyKey == RibbonProperties.SelectedItem)
            {
                // uint.MaxValue means no gallery item is selected, so no style is applied in that
                // case.
                if (_spltBtnGlryStyles.SelectedItem != uint.MaxValue)
				{
					// The gallery index is used directly as an index into StyleNames, so the
					// gallery items must be listed in the same order as StyleNames.
					_textControl.InputFormat.StyleName =
						(_textControl.InputFormat.StyleNames
						[_spltBtnGlryStyles.SelectedItem]);
				}
            }
        }
        
        /// <summary>
        /// handles the execute event of the FntCntrl to save the changes in the TX
        /// </summary>
        void FntCntrl_ExecuteEvent(object sender, ExecuteEventArgs e)
        {
            // CompareTo gives a set of flags naming every property where the control differs from
            // the last mirrored state. None means the user changed nothing, so nothing is written.
            FontControlState.Difference diff = _fntCntrlState.CompareTo(_fntCntrl);
            if (diff == FontControlState.Difference.None)
                return;
            
            // The loop visits every named Difference value. For each one, diff & flag equals that
            // flag only when that difference is present; otherwise it matches no case and falls to
            // default.
            foreach (FontControlState.Difference flag in 
                Enum.GetValues(typeof(FontControlState.Difference)))
            {
                // For example, if the user changes the size to 11 and turns on bold, diff holds
                // Size and Bold. Only FontSize = 220 and Bold are written; family, colors and the
                // rest are left alone.
                switch (diff & flag)
                {
                    case FontControlState.Difference.Family:
                        _textControl.InputFormat.FontFamily = _fntCntrl.Family;
                        break;

                    case FontControlState.Difference.Size:
                        // This converts points back into the text control's unit by multiplying by
                        // 20, as in InputFormat_FontSizeChanged. The cast truncates, so 10.53
                        // points becomes 210.
                        _textControl.InputFormat.FontSize = 
                            (int)(20 * _fntCntrl.Size);
                        break;
                        
                    case FontControlState.Difference.Bold:
                        // Bold, italic, underline and strikethrough are each written as the bool
                        // returned by IsSet() on the control's value.
                        _textControl.InputFormat.Bold = _fntCntrl.Bold.IsSet();
                        break;

                    case FontControlState.Difference.Italic:
                        _textControl.InputFormat.Italic = _fntCntrl.Italic.IsSet();
                        break;

                    case FontControlState.Difference.Underline:
                        _textControl.InputFormat.Underline = _fntCntrl.Underline.IsSet();
                        break;

                    case FontControlState.Difference.Strikethrough:
                        _textControl.InputFormat.Strikeout = 
							_fntCntrl.Strikethrough.IsSet();
                        break;

                    case FontControlState.Difference.VerticalPositioning:
                        switch (_fntCntrl.VerticalPositioning)
                        {
                            // NotSet clears both subscript and superscript in one chained
                            // assignment.
                            case FontVerticalPosition.NotSet: _textControl.InputFormat.Subscript
                                    = _textControl.InputFormat.Superscript = false;
                                break;
                            case FontVerticalPosition.SubScript:
								// The opposite flag is cleared before the new one is set, so
								// subscript and superscript are never left true together by this
								// handler.
								_textControl.InputFormat.Superscript = false;
                                _textControl.InputFormat.Subscript = true;
                                break;
                            case FontVerticalPosition.SuperScript:
								_textControl.InputFormat.Subscript = false;
                                _textControl.InputFormat.Superscript = true;
                                break;
                            default: break;
                        }
                        break;

                    case FontControlState.Difference.BackgroundColor:
                        // The colors are written exactly as the control holds them. That includes
                        // the system fallback colors a mixed selection showed, if the user changed
                        // a color from there.
                        _textControl.InputFormat.TextBackColor = _fntCntrl.BackgroundColor;
                        break;

                    case FontControlState.Difference.ForegroundColor:
                        _textControl.InputFormat.TextColor = _fntCntrl.ForegroundColor;
                        break;

                    default: break;
                }
            }
            // Once the changes are written, the mirror is updated to the control's values. The
            // next execute then compares against what was just applied, and a repeated execute
            // with no edits writes nothing.
            _fntCntrlState.CopyValues(_fntCntrl);
        }

        /// <summary>
        /// handles the cancel event of the FntCntrl to stop the preview of TX
        /// </summary>
        void FntCntrl_CancelPreviewEvent(object sender, ExecuteEventArgs e)
        {
            // e.CurrentValue carries a property store, and its PropVariant value is cast to
            // IPropertyStore. That store is passed on to UpdateFontFamilyAndSize when the preview
            // is cancelled.
            IPropertyStore ps = (IPropertyStore)e.CurrentValue.PropVariant.Value;
            UpdateFontFamilyAndSize(ps);
        }
    }
}
