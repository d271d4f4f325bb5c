using System;
using System.Reflection;
using System.Windows.Forms;

namespace EvviRen
{
	public partial class AboutBox : Form
	{
		static readonly Assembly ThisAssembly = typeof(AboutBox).Assembly;

		/// <summary>
		/// Reads the program's own assembly, which is also the one Application.ProductName names
		/// when the program runs.
		/// </summary>
		public AboutBox()
		{
			InitializeComponent();
			string product = GetAttribute<AssemblyProductAttribute>()?.Product ?? Application.ProductName;
			Text = "About " + product;
			_lblProduct.Text = product;
			_lblVersion.Text = "Version " + ThisAssembly.GetName().Version;
			_lblCopyright.Text = GetAttribute<AssemblyCopyrightAttribute>()?.Copyright;
			_lblDescription.Text = GetAttribute<AssemblyDescriptionAttribute>()?.Description;
		}

		static T GetAttribute<T>() where T : Attribute
		{
			return (T)Attribute.GetCustomAttribute(ThisAssembly, typeof(T));
		}
	}
}
