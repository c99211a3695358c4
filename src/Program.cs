using System;
using System.Windows.Forms;

namespace ComicReader
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main(string[] args)
        {
            // Any files given at launch pass straight to the main form.
            Form1 form1 = new Form1(args);

            Application.Run(form1);
            XmlUtilities.SaveSettings();
        }
    }
}
