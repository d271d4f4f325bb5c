using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RibbonLib;
using TXTextControl;

namespace EvviRen
{
    /// <summary>
    /// Opens, saves and inserts the document files of the main window, keeps the dirty flag and
    /// the list of recent files. The recent files are kept between runs in the settings file.
    /// </summary>
    class FileHandler
    {
        private const int MaxRecentFiles = 10;
        private const string Untitled = "Untitled";

        // The formats the TextControl can load, by file extension.
        private static readonly Dictionary<string, StreamType> LoadableTypes = new Dictionary<string, StreamType>(StringComparer.OrdinalIgnoreCase)
        {
            { ".rtf", StreamType.RichTextFormat },
            { ".docx", StreamType.WordprocessingML },
            { ".doc", StreamType.MSWord },
            { ".htm", StreamType.HTMLFormat },
            { ".html", StreamType.HTMLFormat },
            { ".txt", StreamType.PlainText },
            { ".tx", StreamType.InternalUnicodeFormat }
        };

        // The names of the formats of LoadableTypes in the Open dialog, in their order there.
        private static readonly string[] FormatNames = { "Rich Text Format", "Word Document", "Word 97 - 2003 Document", "HTML", "Plain Text", Application.ProductName + " Document" };

        private readonly FormMain _form;
        private readonly TextControl _textControl;
        private bool _bDocumentDirty;
        private List<RecentItemsPropertySet> _recentFiles = new List<RecentItemsPropertySet>();

        public FileHandler(FormMain form, TextControl textControl)
        {
            _form = form;
            _textControl = textControl;
            DocumentFileName = string.Empty;
            _form.FormClosed += new FormClosedEventHandler(Form_FormClosed);
        }

        public bool DocumentDirty
        {
            get { return _bDocumentDirty; }
            set
            {
                _bDocumentDirty = value;
                _form.UpdateSaveStatus();
            }
        }

        public string DocumentFileName { get; set; }

        public string DocumentTitle
        {
            get { return DocumentFileName == string.Empty ? Untitled : Path.GetFileName(DocumentFileName); }
        }

        public string PrintDocumentName
        {
            get { return DocumentTitle + " - " + Application.ProductName; }
        }

        public List<RecentItemsPropertySet> RecentFiles
        {
            set { _recentFiles = value; }
        }

        /// <summary>
        /// The Open dialog's filter: all loadable files, then the files of each format under its name.
        /// </summary>
        private static string OpenFilter
        {
            get
            {
                string[] patterns = LoadableTypes.GroupBy(t => t.Value, t => "*" + t.Key).Select(g => string.Join(";", g)).ToArray();
                return "All supported documents|" + string.Join(";", patterns) + string.Concat(patterns.Select((p, i) => "|" + FormatNames[i] + " (" + p + ")|" + p));
            }
        }

        /// <summary>
        /// True when the file has an extension of a format the TextControl loads.
        /// </summary>
        public static bool CanOpen(string fileName)
        {
            return LoadableTypes.ContainsKey(Path.GetExtension(fileName));
        }

        /// <summary>
        /// The file extension of a format (a PDF is written only).
        /// </summary>
        public static string ExtensionOf(StreamType type)
        {
            return type == StreamType.AdobePDF ? ".pdf" : LoadableTypes.First(t => t.Value == type).Key;
        }

        /// <summary>
        /// Opens DocumentFileName, or asks for a file when it is empty. False when the user
        /// cancels or the file cannot be loaded.
        /// </summary>
        public bool FileOpen()
        {
            if (DocumentFileName == string.Empty)
            {
                using (OpenFileDialog dlg = new OpenFileDialog { Filter = OpenFilter })
                {
                    if (dlg.ShowDialog(_form) != DialogResult.OK)
                        return false;
                    DocumentFileName = dlg.FileName;
                }
            }

            try
            {
                StreamType type;
                if (!LoadableTypes.TryGetValue(Path.GetExtension(DocumentFileName), out type))
                    throw new NotSupportedException("The format of " + Path.GetFileName(DocumentFileName) + " cannot be opened.");
                _textControl.Load(DocumentFileName, type);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error opening document", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DocumentFileName = string.Empty;
                return false;
            }

            DocumentOpenedOrSaved();
            return true;
        }

        /// <summary>
        /// Saves to DocumentFileName in the format of its extension; a new document is saved as
        /// RTF through the Save As dialog.
        /// </summary>
        public void FileSave()
        {
            StreamType type;
            if (DocumentFileName == string.Empty || !LoadableTypes.TryGetValue(Path.GetExtension(DocumentFileName), out type))
            {
                FileSaveAs(StreamType.RichTextFormat);
                return;
            }
            _textControl.Save(DocumentFileName, type);
            DocumentOpenedOrSaved();
        }

        /// <summary>
        /// Asks for a file name and saves in the given format. A PDF is an export: the document
        /// keeps its own name afterwards.
        /// </summary>
        public void FileSaveAs(StreamType type)
        {
            string strFile = AskSaveFileName(type, Path.GetFileNameWithoutExtension(DocumentFileName), string.Empty);
            if (strFile == null)
                return;

            _textControl.Save(strFile, type);
            if (type == StreamType.AdobePDF)
                return;
            DocumentFileName = strFile;
            DocumentOpenedOrSaved();
        }

        /// <summary>
        /// Asks for the name of a file of the given format, offering strFileName in strFolder (the
        /// dialog's own folder when empty). Null when the user cancels.
        /// </summary>
        public string AskSaveFileName(StreamType type, string strFileName, string strFolder)
        {
            string strExt = ExtensionOf(type);
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = type + " (*" + strExt + ")|*" + strExt;
                dlg.DefaultExt = strExt;
                dlg.FileName = strFileName;
                if (strFolder != string.Empty)
                    dlg.InitialDirectory = strFolder;
                return dlg.ShowDialog(_form) == DialogResult.OK ? dlg.FileName : null;
            }
        }

        /// <summary>
        /// Inserts another document at the input position.
        /// </summary>
        public void Insert()
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = OpenFilter })
            {
                if (dlg.ShowDialog(_form) != DialogResult.OK)
                    return;
                StreamType type;
                if (!LoadableTypes.TryGetValue(Path.GetExtension(dlg.FileName), out type))
                    throw new NotSupportedException("The format of " + Path.GetFileName(dlg.FileName) + " cannot be inserted.");
                _textControl.Selection.Load(dlg.FileName, type);
            }
            DocumentDirty = true;
        }

        // A recent file that fails to open leaves the current document with its own name.
        public void OpenRecentFile(int index)
        {
            string fileName = DocumentFileName;
            DocumentFileName = _recentFiles[index].Label;
            if (!FileOpen())
                DocumentFileName = fileName;
        }

        /// <summary>
        /// Reads the recent files of the last run from the settings file.
        /// </summary>
        public void InitRecentFiles()
        {
            _recentFiles.Clear();
            if (!File.Exists(_form._strSettingsFile))
                return;
            try
            {
                foreach (XElement file in XDocument.Load(_form._strSettingsFile).Root.Elements("RecentFile"))
                    _recentFiles.Add(new RecentItemsPropertySet { Label = file.Value, Pinned = (bool?)file.Attribute("pinned") ?? false });
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Application.ProductName);
            }
        }

        private void DocumentOpenedOrSaved()
        {
            DocumentDirty = false;
            _form.Text = PrintDocumentName;

            // The file moves to the top; beyond the maximum the oldest unpinned entry is dropped.
            RecentItemsPropertySet item = _recentFiles.FirstOrDefault(r => string.Equals(r.Label, DocumentFileName, StringComparison.OrdinalIgnoreCase));
            if (item == null)
                item = new RecentItemsPropertySet { Label = DocumentFileName, Pinned = false };
            _recentFiles.Remove(item);
            _recentFiles.Insert(0, item);
            RecentItemsPropertySet oldest = _recentFiles.LastOrDefault(r => !r.Pinned);
            if (_recentFiles.Count > MaxRecentFiles && oldest != null)
                _recentFiles.Remove(oldest);
            SaveRecentFiles();
        }

        /// <summary>
        /// Pins are changed on the list by the ribbon, so the list is written again when the
        /// window closes.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveRecentFiles();
        }

        private void SaveRecentFiles()
        {
            try
            {
                new XElement("Settings", _recentFiles.Select(r =>
                    new XElement("RecentFile", new XAttribute("pinned", r.Pinned), r.Label))).Save(_form._strSettingsFile);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Application.ProductName);
            }
        }
    }
}
