// Stand-in for MobilePractices.OpenFileDialogEx, the phone's file chooser, over Windows Forms'
// OpenFileDialog: it starts in CurrentPath and shows the files that Filter's patterns match.
using System.IO;
using System.Windows.Forms;

namespace MobilePractices.OpenFileDialogEx
{
    public class OpenFileDialogEx
    {
        public string CurrentPath { get; set; }

        /// <summary>
        /// Patterns split by ';', such as "*.zip;*.cbz".
        /// </summary>
        public string Filter { get; set; }

        public string FileName { get; private set; }

        /// <summary>
        /// After OK, FileName is the chosen file and CurrentPath its folder.
        /// </summary>
        public DialogResult ShowDialog()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = CurrentPath;
                dialog.Filter = Filter + "|" + Filter;
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    FileName = dialog.FileName;
                    CurrentPath = Path.GetDirectoryName(FileName);
                }
                return result;
            }
        }
    }
}
