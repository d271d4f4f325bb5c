using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace EvviRen.Tests
{
    public class FileJobTests
    {
        private static string Temp(string ext) => Path.Combine(Path.GetTempPath(), "evviren_" + Guid.NewGuid().ToString("N") + ext);

        [Fact]
        public void Save_as_rtf_from_the_gallery_writes_the_file_and_names_the_window()
        {
            string path = Temp(".rtf");
            using (var app = new App())
            using (ModalCloser.FileName(path))
            {
                app.Tx.Text = "Hello world";
                app.Click(10042u);
                Assert.True(File.Exists(path));
                Assert.Contains("Hello world", File.ReadAllText(path));
                Assert.False(app.Dirty);
                Assert.Equal(Path.GetFileName(path) + " - EvviRen", app.Form.Text);
            }
        }
    }
}
