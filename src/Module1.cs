/*
 * Checks one PDF with PdfHelper.IsZUGFeRD and, when the returned code is nonzero and below 100,
 * extracts its XML beside the PDF under the same base name; progress goes to the console.
 */
namespace valmetra.Tools.PDF.Service
{
    using System;
    using System.IO;
    using System.Linq;
    using Microsoft.VisualBasic.CompilerServices;

    internal static class Module1
    {
        [STAThread]
        public static void Main()
        {
            string file;
            string[] cmds;
            int result;

            foreach (string arg in Environment.GetCommandLineArgs())
            {
                Console.WriteLine("Arg: " + arg);
            }

            cmds = Environment.GetCommandLineArgs();

            // With exactly one user argument that argument is the PDF; otherwise cmds[0], the
            // program's own path, is checked.
            if (cmds.Count() == 2)
                file = cmds[1];
            else
                file = cmds[0];

            Console.WriteLine(file);
            result = (int)valmetra.Tools.Pdf.PdfHelper.IsZUGFeRD(file);
            Console.WriteLine("result: " + result);

            // Example: code 1 extracts; codes 0 or 100 skip.
            if ((result < 100) & (result != 0))
            {
                string directoryName = Path.GetDirectoryName(file);
                // For dir\inv.pdf the output is dir\inv.xml.
                string xmlName = Path.GetFileNameWithoutExtension(file) + ".xml";
                try
                {
                    valmetra.Tools.Pdf.PdfHelper.ExtractZUGFeRD(file, Path.Combine(directoryName, xmlName));
                }
                catch (Exception exception)
                {
                    // An extraction failure is only printed, so the run still reaches the final
                    // message.
                    ProjectData.SetProjectError(exception);
                    Console.WriteLine(exception.Message);
                    ProjectData.ClearProjectError();
                }
            }

            Console.WriteLine("fertig");
        }
    }
}
