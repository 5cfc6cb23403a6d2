namespace PassbildGenerator.Tests
{
    using System.Drawing;
    using System.Drawing.Printing;
    using Passbild_Generator;
    using Xunit;

    public class DruckenTests
    {
        /// <summary>
        /// The page is rendered at 100 dpi, so the 300 dpi sheet stands at a third of its pixels,
        /// 15 cm across and 10 cm down from the page's origin.
        /// </summary>
        [Fact]
        public void DruckenSetztDenBogenInEchterGroesseAnDenSeitenanfang()
        {
            Vorschau10x15 fenster = Hilfen.Fenster(413, 531, 300);
            PrintDocument druck = Hilfen.Feld<PrintDocument>(fenster, "printDocument1");
            PreviewPrintController vorschau = new PreviewPrintController();
            druck.PrintController = vorschau;

            druck.Print();

            Bitmap seite = (Bitmap)vorschau.GetPreviewPageInfo()[0].Image;
            // The copies span 24…1747 px across and 39…1139 px down on the sheet.
            string reihe = Hilfen.Blau(seite, 100);
            string spalte = Hilfen.Blau(seite, 77, true);
            Assert.StartsWith("8-", reihe);
            Assert.EndsWith("-582", reihe);
            Assert.StartsWith("13-", spalte);
            Assert.EndsWith("-379", spalte);
        }
    }
}
