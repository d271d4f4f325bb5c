// Stand-in for the data connection dialog used by SelectDataSource: a plain form with a provider
// list (ADO.NET invariant names), a connection string box, OK and Cancel. It does not build the
// connection string from per-provider fields; the user types it.
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace Microsoft.Data.ConnectionUI
{
    public class DataProvider
    {
        internal DataProvider(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class DataConnectionConfiguration
    {
        // The configuration path is ignored: the choices are always the installed providers.
        public DataConnectionConfiguration(string path)
        {
        }

        public void LoadConfiguration(DataConnectionDialog dialog)
        {
            dialog._cboProvider.Items.Clear();
            foreach (DataRow row in DbProviderFactories.GetFactoryClasses().Rows)
                dialog._cboProvider.Items.Add(row["InvariantName"].ToString());
            if (dialog._cboProvider.Items.Count > 0)
                dialog._cboProvider.SelectedIndex = 0;
        }
    }

    public class DataConnectionDialog : Form
    {
        internal readonly ComboBox _cboProvider = new ComboBox();
        readonly TextBox _txtConnectionString = new TextBox();

        public DataConnectionDialog()
        {
            Text = "Data Connection";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 130);

            Label lblProvider = new Label { Text = "Provider:", Left = 10, Top = 14, Width = 110 };
            _cboProvider.Name = "_cboProvider";
            _cboProvider.DropDownStyle = ComboBoxStyle.DropDownList;
            _cboProvider.SetBounds(125, 10, 285, 21);
            Label lblConStr = new Label { Text = "Connection string:", Left = 10, Top = 48, Width = 110 };
            _txtConnectionString.Name = "_txtConnectionString";
            _txtConnectionString.SetBounds(125, 44, 285, 21);
            Button btnOK = new Button { Name = "_btnOK", Text = "OK", DialogResult = DialogResult.OK };
            btnOK.SetBounds(250, 90, 75, 25);
            Button btnCancel = new Button { Name = "_btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnCancel.SetBounds(335, 90, 75, 25);

            Controls.AddRange(new Control[] { lblProvider, _cboProvider, lblConStr, _txtConnectionString, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public DataProvider SelectedDataProvider
        {
            get { return _cboProvider.SelectedItem == null ? null : new DataProvider((string)_cboProvider.SelectedItem); }
        }

        /// <summary>
        /// This stub only returns the typed text. The library's dialog also has a setter for this
        /// property, so a caller can fill in a connection string before showing it.
        /// </summary>
        public string ConnectionString
        {
            get { return _txtConnectionString.Text; }
        }

        public static DialogResult Show(DataConnectionDialog dialog)
        {
            return dialog.ShowDialog();
        }
    }
}
