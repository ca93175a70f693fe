// Stand-in for the maker's PDF library, which can't be had here: only the members the program
// calls, with the PDF work handed to PdfPig.
namespace valmetra.Tools.Pdf
{
    using System;
    using System.IO;
    using System.Linq;
    using UglyToad.PdfPig;
    using UglyToad.PdfPig.Content;

    public enum ZUGFeRDResult { None, ZUGFeRD1, ZUGFeRD20, FacturX, XRechnung, NoPdf = 100 }

    public static class PdfHelper
    {
        // Each name's index + 1 is its result; no invoice (null) gives 0.
        private static readonly string[] Names = { "ZUGFeRD-invoice.xml", "zugferd-invoice.xml", "factur-x.xml", "xrechnung.xml" };

        public static ZUGFeRDResult IsZUGFeRD(string file)
        {
            try
            {
                return (ZUGFeRDResult)(Array.IndexOf(Names, FindInvoice(file)?.Name) + 1);
            }
            catch (Exception)
            {
                return ZUGFeRDResult.NoPdf;
            }
        }

        public static void ExtractZUGFeRD(string pdfFile, string xmlFile)
        {
            EmbeddedFile invoice = FindInvoice(pdfFile) ?? throw new InvalidDataException("No invoice in " + pdfFile);
            File.WriteAllBytes(xmlFile, invoice.Memory.ToArray());
        }

        private static EmbeddedFile FindInvoice(string file)
        {
            using (PdfDocument document = PdfDocument.Open(file))
            {
                return document.Advanced.TryGetEmbeddedFiles(out var files) ? files.FirstOrDefault(f => Names.Contains(f.Name)) : null;
            }
        }
    }
}
