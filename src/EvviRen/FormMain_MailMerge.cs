using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace EvviRen
{
    using RibbonLib;
    using System.Windows.Forms;
    using TXTextControl;
    using MergeField = TXTextControl.DocumentServer.Fields.MergeField;

    public partial class FormMain : Form
    {
        #region Mail merge
        /// <summary>
        /// A merge block: the text between the targets BlockStart_table and BlockEnd_table, repeated
        /// once per row of the table. Start and End are 0-based and follow the targets.
        /// </summary>
        private class MergeBlock
        {
            public DocumentTarget StartTarget, EndTarget;
            public string Table;
            public int Start { get { return StartTarget.Start - 1; } }
            public int End { get { return EndTarget.Start - 1; } }
        }

        /// <summary>
        /// The own text of each field that shows another text for now (its code or its result).
        /// </summary>
        private Dictionary<ApplicationField, string> _fieldTexts = new Dictionary<ApplicationField, string>();

        /// <summary>
        /// Fills the table gallery with the tables (category 1) and views (category 2) of the data
        /// source.
        /// </summary>
        private void ListTablesAndViews()
        {
            RibbonLib.Interop.IUICollection items = _drpDnGlryMailMrgSelTable.ItemsSource;

            items.Clear();
            if (_dbCon == null)
                return;
            foreach (string name in _dbCon.TableNames)
                items.Add(new GalleryItemPropertySet() { Label = name, CategoryID = 1, ItemImage = _ribbonMain.ConvertToUIImage((System.Drawing.Bitmap)_imgLstMailings.Images["tables"]) });
            foreach (string name in _dbCon.ViewNames)
                items.Add(new GalleryItemPropertySet() { Label = name, CategoryID = 2, ItemImage = _ribbonMain.ConvertToUIImage((System.Drawing.Bitmap)_imgLstMailings.Images["views"]) });
        }

        /// <summary>
        /// True for a MERGEFIELD field.
        /// </summary>
        private static bool IsMergeField(ApplicationField fld)
        {
            return fld.TypeName == "MERGEFIELD";
        }

        /// <summary>
        /// The merge fields of the document.
        /// </summary>
        private List<ApplicationField> MergeFields()
        {
            return _textControl.ApplicationFields.Cast<ApplicationField>().Where(IsMergeField).ToList();
        }

        /// <summary>
        /// Shows every field as the display mode says: its code, its name («name») or, in preview
        /// mode, its result for the current record (for a merge field its value, its name when there
        /// is none). DATE fields, and IF and INCLUDETEXT fields outside preview, show their own text.
        /// </summary>
        private void UpdateFieldValues()
        {
            DataRow row = _dbCon == null || _dbCon.SelectedTable == null ? null : _dbCon.SelectedTable.CurrentRow;
            int nSelStart = _textControl.Selection.Start, nSelLen = _textControl.Selection.Length;
            bool bChanged = false;

            foreach (ApplicationField fld in _textControl.ApplicationFields.Cast<ApplicationField>().ToList())
            {
                string own = _fieldTexts.ContainsKey(fld) ? _fieldTexts[fld] : fld.Text, text = own;

                if (IsMergeField(fld))
                {
                    string name = new MergeField(fld).Name;

                    text = CreateMergeField(name).Text;
                    if (_fldDispModeCur == FieldDisplayMode.PreviewFields && row != null && row.Table.Columns.Contains(name))
                        text = row[name].ToString();
                }
                else if (_fldDispModeCur == FieldDisplayMode.ShowFieldCodes)
                    text = "{" + fld.TypeName + string.Concat((fld.Parameters ?? new string[0]).Select(p => " " + p)) + " }";
                else if (_fldDispModeCur == FieldDisplayMode.PreviewFields && fld.TypeName != "DATE")
                    text = fld.TypeName == "IF" ? IfResult(fld, row) : IncludedText(fld);
                if (text == own)
                    _fieldTexts.Remove(fld);
                else
                    _fieldTexts[fld] = own;
                if (fld.Text != text)
                {
                    // The caret moves with the end of a field before it.
                    if (fld.Start - 1 + fld.Length <= nSelStart)
                        nSelStart += text.Length - fld.Length;
                    fld.Text = text;
                    bChanged = true;
                }
            }
            // Replacing a field's text moves the caret, so it goes back to its place in the text.
            if (bChanged)
                _textControl.Select(Math.Min(nSelStart, _textControl.Text.Length), nSelLen);
        }

        /// <summary>
        /// Shows the first record of the selected table.
        /// </summary>
        private void GoToFirstRecord()
        {
            MoveToRecord(t => t.GoToFirstRecord());
        }

        /// <summary>
        /// Shows the previous record of the selected table.
        /// </summary>
        private void GoToPreviousRecord()
        {
            MoveToRecord(t => t.GoToPreviousRecord());
        }

        /// <summary>
        /// Shows the next record of the selected table.
        /// </summary>
        private void GoToNextRecord()
        {
            MoveToRecord(t => t.GoToNextRecord());
        }

        /// <summary>
        /// Shows the last record of the selected table.
        /// </summary>
        private void GoToLastRecord()
        {
            MoveToRecord(t => t.GoToLastRecord());
        }

        /// <summary>
        /// Moves the selected table to another record and shows its values.
        /// </summary>
        private void MoveToRecord(Action<DataTableAdapter> move)
        {
            if (_dbCon == null || _dbCon.SelectedTable == null)
                return;
            move(_dbCon.SelectedTable);
            UpdateFieldValues();
        }

        /// <summary>
        /// Merges all records into the current document, each record on a new page.
        /// </summary>
        private void MergeIntoCurrentDoc()
        {
            Merge(true, result =>
            {
                string data;

                result.Save(out data, StringStreamType.RichTextFormat);
                _textControl.Load(data, StringStreamType.RichTextFormat);
                // Loading resets the document's section; it gets its page format, header and footer back.
                CopyLayout(result, _textControl);
                _fileHandler.DocumentDirty = true;
            }, null);
        }

        /// <summary>
        /// Prints all records, each on a new page.
        /// </summary>
        private void MergePrint()
        {
            Merge(true, result => result.Print(_fileHandler.PrintDocumentName), null);
        }

        /// <summary>
        /// Merges all records into one file of the given type.
        /// </summary>
        private void MergeSaveSingleDoc(StreamType type)
        {
            string strFile = null;

            Merge(true, result => result.Save(strFile, type), () =>
            {
                strFile = _fileHandler.AskSaveFileName(type, _strMergeDocPrefix, _strMergeDocPath);
                _mergeStreamType = type;
                return strFile != null;
            });
        }

        /// <summary>
        /// Merges each record into a file of its own: prefix + counter + extension, in the folder
        /// and with the prefix of the name chosen in the dialog.
        /// </summary>
        private void MergeToMultipleFiles(StreamType type)
        {
            Merge(false, doc => doc.Save(Path.Combine(_strMergeDocPath, _strMergeDocPrefix + (++_nMergedDocs) + FileHandler.ExtensionOf(type)), type), () =>
            {
                string strFile = _fileHandler.AskSaveFileName(type, _strMergeDocPrefix, _strMergeDocPath);

                if (strFile == null)
                    return false;
                _strMergeDocPath = Path.GetDirectoryName(strFile);
                _strMergeDocPrefix = Path.GetFileNameWithoutExtension(strFile);
                _mergeStreamType = type;
                _nMergedDocs = 0;
                return true;
            });
        }

        /// <summary>
        /// Runs a merge: checks the document and the data source, asks what 'ready' asks, merges
        /// every record, then hands the result (one document, or each record's document) to 'done'.
        /// Errors are collected and shown once at the end.
        /// </summary>
        private void Merge(bool bOneDoc, Action<TextControl> done, Func<bool> ready)
        {
            if (MergeFields().Count == 0)
            {
                MessageBox.Show(MsgNoFields, ProductName);
                return;
            }
            if (_dbCon == null || _dbCon.SelectedTable == null || _dbCon.SelectedTable.DataTable == null)
            {
                MessageBox.Show("Please select a data source and a table first.", ProductName);
                return;
            }
            if (ready != null && !ready())
                return;
            _strMergeExceptionMessage = string.Empty;
            using (TextControl result = bOneDoc ? CopyLayout(_textControl, new TextControl()) : null)
            {
                try
                {
                    MergeRecords(result, bOneDoc ? null : done);
                    if (bOneDoc)
                        done(result);
                }
                catch (Exception ex)
                {
                    _strMergeExceptionMessage += ex.Message + Environment.NewLine;
                }
            }
            if (_strMergeExceptionMessage != string.Empty)
                MessageBox.Show(_strMergeExceptionMessage, ProductName);
        }

        /// <summary>
        /// Makes a copy of the document per record: merge, IF and INCLUDETEXT fields take their
        /// results for the record, each merge block is repeated per row of its table. The copies go
        /// to the end of 'target' (a new page each) or, without one, each to a scratch TextControl
        /// handed to 'recordDone'. The fields are filled in the current document and its parts
        /// copied; then it is shown as before.
        /// </summary>
        private void MergeRecords(TextControl target, Action<TextControl> recordDone)
        {
            List<ApplicationField> fields = _textControl.ApplicationFields.Cast<ApplicationField>().Where(f => f.TypeName != "DATE").ToList();
            List<MergeBlock> blocks = FindMergeBlocks();
            Dictionary<ApplicationField, MergeBlock> fieldBlock = fields.ToDictionary(f => f,
                f => blocks.FirstOrDefault(b => f.Start - 1 >= b.Start && f.Start - 1 + f.Length <= b.End));
            DataSet ds = blocks.Count == 0 ? null : _dbCon.GetDataSet(blocks.Select(b => b.Table).Distinct().ToList());
            int nSelStart = _textControl.Selection.Start, nSelLen = _textControl.Selection.Length;
            bool bDirty = _fileHandler.DocumentDirty, bFirst = true;

            // The fields' own texts are kept, so that they come back afterwards.
            foreach (ApplicationField fld in fields.Where(f => !_fieldTexts.ContainsKey(f)))
                _fieldTexts.Add(fld, fld.Text);
            try
            {
                foreach (DataRow row in _dbCon.SelectedTable.DataTable.Rows)
                {
                    try
                    {
                        TextControl doc = target ?? CopyLayout(_textControl, new TextControl());

                        if (target != null && !bFirst)
                        {
                            doc.Select(doc.Text.Length, 0);
                            doc.Selection.Text = "\f";
                        }
                        bFirst = false;
                        SetFieldValues(fields.Where(f => fieldBlock[f] == null), row, null);
                        int nPos = 0;

                        foreach (MergeBlock blk in blocks)
                        {
                            if (blk.Start < nPos)
                                continue;
                            AppendRange(doc, nPos, blk.Start);
                            DataTable blkTable = ds == null ? null : ds.Tables[blk.Table];

                            if (blkTable != null)
                                foreach (DataRow blkRow in blkTable.Rows)
                                {
                                    SetFieldValues(fields.Where(f => fieldBlock[f] == blk), blkRow, row);
                                    AppendRange(doc, blk.Start, blk.End);
                                }
                            nPos = blk.End;
                        }
                        AppendRange(doc, nPos, _textControl.Text.Length);
                        if (recordDone != null)
                        {
                            recordDone(doc);
                            doc.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        _strMergeExceptionMessage += ex.Message + Environment.NewLine;
                    }
                }
            }
            finally
            {
                UpdateFieldValues();
                _textControl.Select(Math.Min(nSelStart, _textControl.Text.Length), nSelLen);
                _fileHandler.DocumentDirty = bDirty;
            }
        }

        /// <summary>
        /// The merge blocks of the document in text order; a start target without its end target is
        /// no block.
        /// </summary>
        private List<MergeBlock> FindMergeBlocks()
        {
            List<DocumentTarget> targets = _textControl.DocumentTargets.Cast<DocumentTarget>().Where(t => t.TargetName != null).ToList();

            return targets.Where(t => t.TargetName.StartsWith(MergeBlockStartPrefix)).Select(t =>
            {
                string table = t.TargetName.Substring(MergeBlockStartPrefix.Length);

                return new MergeBlock() { StartTarget = t, Table = table, EndTarget = targets.FirstOrDefault(e => e.TargetName == MergeBlockEndPrefix + table) };
            }).Where(b => b.EndTarget != null && b.End >= b.Start).OrderBy(b => b.Start).ToList();
        }

        /// <summary>
        /// Gives each merge field the value of its column in 'row', or else in 'fallback' (empty when
        /// neither has the column or the value is DBNull), and each IF and INCLUDETEXT field its result.
        /// </summary>
        private static void SetFieldValues(IEnumerable<ApplicationField> fields, DataRow row, DataRow fallback)
        {
            foreach (ApplicationField fld in fields.ToList())
            {
                string name = new MergeField(fld).Name;
                DataRow src = row.Table.Columns.Contains(name) ? row
                    : fallback != null && fallback.Table.Columns.Contains(name) ? fallback : null;

                if (fld.TypeName == "IF")
                    fld.Text = IfResult(fld, src);
                else if (fld.TypeName == "INCLUDETEXT")
                    fld.Text = IncludedText(fld);
                else
                    fld.Text = src == null ? string.Empty : src[name].ToString();
            }
        }

        /// <summary>
        /// The result of an IF field: its first parameter (the value of that column of 'row', else
        /// the text itself) compared with its third by its operator (numbers as numbers) gives its
        /// fourth parameter when true, its fifth when false.
        /// </summary>
        private static string IfResult(ApplicationField fld, DataRow row)
        {
            string[] p = fld.Parameters;
            string value = row != null && row.Table.Columns.Contains(p[0]) ? row[p[0]].ToString() : p[0];
            double d1, d2;
            int n = double.TryParse(value, out d1) && double.TryParse(p[2], out d2) ? d1.CompareTo(d2) : string.Compare(value, p[2]);

            // "<>" holds both "<" and ">", so it is true on either side.
            return (n < 0 && p[1].Contains("<")) || (n == 0 && p[1].Contains("=")) || (n > 0 && p[1].Contains(">")) ? p[3] : p[4];
        }

        /// <summary>
        /// The result of an INCLUDETEXT field: the text of the file that it names (empty when there
        /// is no such file).
        /// </summary>
        private static string IncludedText(ApplicationField fld)
        {
            return File.Exists(fld.Parameters[0]) ? File.ReadAllText(fld.Parameters[0]) : string.Empty;
        }

        /// <summary>
        /// Copies a range of the current document to the end of 'doc'.
        /// </summary>
        private void AppendRange(TextControl doc, int nStart, int nEnd)
        {
            string data;

            if (nEnd <= nStart)
                return;
            _textControl.Select(nStart, nEnd - nStart);
            _textControl.Selection.Save(out data, StringStreamType.RichTextFormat);
            doc.Select(doc.Text.Length, 0);
            doc.Selection.Load(data, StringStreamType.RichTextFormat);
        }

        /// <summary>
        /// Gives 'to' the font of 'from' and the page format, headers and footers of its first
        /// section, so that a merge result keeps the document's layout; returns 'to'.
        /// </summary>
        private static TextControl CopyLayout(TextControl from, TextControl to)
        {
            SectionFormat src = from.Sections[1].Format, dst = to.Sections[1].Format;

            to.Font = from.Font;
            dst.PageSize = src.PageSize;
            dst.PageMargins = src.PageMargins;
            dst.Columns = src.Columns;
            dst.EqualColumnWidth = src.EqualColumnWidth;
            dst.PageFrame = src.PageFrame;
            foreach (HeaderFooter part in from.Sections[1].HeadersAndFooters)
            {
                to.Sections[1].HeadersAndFooters.Add(part.Type);
                to.Sections[1].HeadersAndFooters.GetItem(part.Type).Text = part.Text;
            }
            return to;
        }
        #endregion Mail merge
    }
}
