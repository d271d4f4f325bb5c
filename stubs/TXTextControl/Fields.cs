// Stand-in for the TXTextControl.DocumentServer.Fields classes: MERGEFIELD, IF, DATE and INCLUDETEXT fields.
// Each wraps an ApplicationField (its name, parameters and text); once the field is added to a document its
// text is a range of that document. ShowDialog is a plain form with a PropertyGrid on the field.
using System;
using System.ComponentModel;

namespace TXTextControl.DocumentServer.Fields
{
    public enum DialogResult { Ok, Cancel }

    public abstract class FieldAdapter
    {
        protected FieldAdapter(string typeName, string[] parameters, string text)
        {
            ApplicationField = new ApplicationField(typeName, parameters, text);
        }

        protected FieldAdapter(ApplicationField field) => ApplicationField = field;

        [Browsable(false)]
        public ApplicationField ApplicationField { get; }

        [Browsable(false)]
        public string TypeName => ApplicationField.TypeName;

        public string Text { get => ApplicationField.Text; set => ApplicationField.Text = value; }

        public string[] Parameters { get => ApplicationField.Parameters; set => ApplicationField.Parameters = value ?? new string[0]; }

        public DialogResult ShowDialog()
        {
            return TextControl.EditDialog(null, TypeName, this) == System.Windows.Forms.DialogResult.OK ? DialogResult.Ok : DialogResult.Cancel;
        }
    }

    public class MergeField : FieldAdapter
    {
        public MergeField() : base("MERGEFIELD", new[] { "" }, "") { }

        public MergeField(ApplicationField field) : base(field) { }

        // The first parameter.
        public string Name
        {
            get { return Parameters.Length > 0 ? Parameters[0] : ""; }
            set
            {
                string[] parameters = Parameters.Length > 0 ? (string[])Parameters.Clone() : new string[1];
                parameters[0] = value ?? "";
                Parameters = parameters;
            }
        }
    }

    public class IfField : FieldAdapter
    {
        public IfField() : base("IF", new[] { "", "=", "", "", "" }, "") { }

        public IfField(ApplicationField field) : base(field) { }
    }

    public class DateField : FieldAdapter
    {
        public DateField() : base("DATE", new[] { "\\@", "d" }, DateTime.Now.ToShortDateString()) { }

        public DateField(ApplicationField field) : base(field) { }
    }

    public class IncludeText : FieldAdapter
    {
        public IncludeText() : base("INCLUDETEXT", new[] { "" }, "") { }

        public IncludeText(ApplicationField field) : base(field) { }
    }
}
