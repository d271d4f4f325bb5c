using System.Windows.Forms;

namespace EvviRen
{
    /// <summary>
    /// Decides whether files dragged onto the document can be dropped: exactly one file, of a
    /// format that FileHandler opens.
    /// </summary>
    class FileDragDropHandler
    {
        public bool CanDrop { get; private set; }

        public string FileName { get; private set; }

        public void Reset()
        {
            CanDrop = false;
            FileName = string.Empty;
        }

        public void CheckDraggedFiles(string[] files)
        {
            // Other data than files arrives as null.
            if (files == null || files.Length != 1 || !FileHandler.CanOpen(files[0]))
                return;
            FileName = files[0];
            CanDrop = true;
        }

        public DragDropEffects GetDragDropEffect(DragDropEffects allowedEffects)
        {
            return allowedEffects & DragDropEffects.Copy;
        }
    }
}
