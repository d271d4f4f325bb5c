/*
 * Loads an optional spell checker assembly by name through reflection, creates an instance of its
 * checker type, looks up a parameterless OptionsDialog method, and attaches the instance to
 * _textControl. Any failure while loading or attaching resets _miSpellChk_OptionsDialog and
 * _objTXSpellChk to null, so a null value means no spell checker is available.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace EvviRen
{
	public partial class FormMain
	{
		#region TX Spell Check
		/// <summary>
		/// Able to support TX Spell Check if they have the component installed.
		/// Otherwise, just fail quietly.
		/// </summary>
		private void LoadTXSpellAssembly()
		{
			Assembly objTXSpellAsm = null;

			try
			{
				AssemblyName objAssemblyName = new AssemblyName(TXSpellAsmName);
				objTXSpellAsm = Assembly.Load(objAssemblyName);
				Type objTXSpellType = objTXSpellAsm.GetType(TXSpellCheckerTypeName);

				_miSpellChk_OptionsDialog = objTXSpellType.GetMethod("OptionsDialog", Type.EmptyTypes);
				_objTXSpellChk = Activator.CreateInstance(objTXSpellType);
			}
			catch
			{
				_miSpellChk_OptionsDialog = null;
				_objTXSpellChk = null;
			}

			if (_objTXSpellChk == null)
				return;

			try
			{
				_textControl.SpellChecker = (System.ComponentModel.Component)_objTXSpellChk;
			}
			catch
			{
				_miSpellChk_OptionsDialog = null;
				_objTXSpellChk = null;
			}
		}
		#endregion
	}
}
