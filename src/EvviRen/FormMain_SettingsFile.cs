using System.Windows.Forms;
using System.IO;
using System.Drawing.Printing;
using RibbonLib;
using RibbonLib.Controls;
using RibbonLib.Controls.Events;
using TXTextControl;

namespace EvviRen
{
   public partial class FormMain : Form
   {
      #region Globals

      //
      // Form related globals
      //
      internal string _strSettingsFile = System.IO.Path.Combine(Config.ExecutablePath, "EvviRen_Settings.xml");

      #endregion
   }
}
