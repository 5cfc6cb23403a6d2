/*
 * Checks how the preview lays out copies of one blue photo on its sheet, by reading the blue runs
 * along chosen rows and columns.
 */
namespace PassbildGenerator.Tests
{
    using System.Drawing;
    using Xunit;

    public class LayoutTests
    {
        /// <summary>
        /// 3.5×4.5 cm at 300 dpi: 8 copies, 413 px wide with 24 px between them, in 2 rows.
        /// </summary>
        [Theory]
        [InlineData(413, 531)]
        [InlineData(531, 413)]
        public void FotoGibtAchtKopienInZweiReihen(int iBreite, int iHoehe)
        {
            // Both orientations give the same runs, so a landscape photo is laid out like an
            // upright one.
            Bitmap bogen = (Bitmap)Hilfen.Fenster(iBreite, iHoehe, 300).pictureBox.Image;

            // 15×10 cm at 300 dpi.
            Assert.Equal(new Size(1772, 1181), bogen.Size);
            Assert.Equal("24-436 461-873 898-1310 1335-1747", Hilfen.Blau(bogen, 300));
            Assert.Equal("24-436 461-873 898-1310 1335-1747", Hilfen.Blau(bogen, 900));
            // Column 230 crosses the first copy in each row: 531 px tall, 40 px apart.
            Assert.Equal("39-569 609-1139", Hilfen.Blau(bogen, 230, true));
        }

        [Fact]
        public void GrossesFotoWirdVerkleinertUndBehaeltSeineGroesseInCm()
        {
            // 2891×3717 px at 2100 dpi is again a 3.5×4.5 cm photo.
            Bitmap bogen = (Bitmap)Hilfen.Fenster(2891, 3717, 2100).pictureBox.Image;

            string[] reihe = Hilfen.Blau(bogen, bogen.Height / 4).Split(' ');
            string[] spalte = Hilfen.Blau(bogen, bogen.Width / 8, true).Split(' ');
            Assert.Equal(4, reihe.Length);
            Assert.Equal(2, spalte.Length);
            Assert.Equal(15, bogen.Width / bogen.HorizontalResolution * 2.54, 1);
            string[] kopie = spalte[0].Split('-');
            int hoeheInPx = int.Parse(kopie[1]) - int.Parse(kopie[0]) + 1;
            // The copy shrinks to 2300 px, yet at the sheet's resolution it still measures 4.5 cm.
            Assert.Equal(2300, hoeheInPx);
            Assert.Equal(4.5, hoeheInPx / bogen.VerticalResolution * 2.54, 1);
        }
    }
}
