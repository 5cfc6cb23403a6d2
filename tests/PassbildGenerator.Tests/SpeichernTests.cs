/*
 * Saves the sheet through the real save dialog and then reads the written JPEG back, checking its
 * size and where the copies lie.
 */
namespace PassbildGenerator.Tests
{
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Passbild_Generator;
    using Xunit;

    public class SpeichernTests
    {
        [Fact]
        public void SpeichernZumDruckenSchreibtDenBogenUndMerktSichDenOrdner()
        {
            string ordner = Hilfen.NeuerOrdner();
            Vorschau10x15 fenster = Hilfen.Fenster(413, 531, 300);

            // The timer must start before the click, since the save dialog blocks until it is
            // answered.
            Hilfen.SpeichereIn(ordner);
            Hilfen.Klicke(fenster, "buttonSpeichern_Click");

            using (Bitmap datei = new Bitmap(Path.Combine(ordner, "Passbild_10x15_zum_Drucken.jpg")))
            {
                Assert.Equal(new Size(1772, 1181), datei.Size);
            }
            Assert.True(fenster.bGespeichert);
            // A new window's dialog opens in the folder used last, so the folder is kept across
            // windows.
            Assert.Equal(ordner, Hilfen.Feld<SaveFileDialog>(new Vorschau10x15(), "sbDialog").InitialDirectory);
        }

        [Fact]
        public void SpeichernZumEntwickelnSetztDenBogenEinsZuEinsInDieUntereRechteEcke()
        {
            string ordner = Hilfen.NeuerOrdner();
            Vorschau10x15 fenster = Hilfen.Fenster(413, 531, 300);

            Hilfen.SpeichereIn(ordner);
            Hilfen.Klicke(fenster, "button1_Click");

            using (Bitmap datei = new Bitmap(Path.Combine(ordner, "Passbild_10x15_zum_Entwickeln.jpg")))
            {
                // 1800−1772 gives 28 and 1200−1181 gives 19, which puts the sheet flush against
                // the lower right corner.
                Assert.Equal(new Size(1800, 1200), datei.Size);
                // The 1772×1181 sheet is shifted by 28 px across and 19 px down.
                Assert.Equal("52-464 489-901 926-1338 1363-1775", Hilfen.Blau(datei, 19 + 300));
                // These are LayoutTests' probes at row 300 and column 230, shifted by that offset.
                Assert.Equal("58-588 628-1158", Hilfen.Blau(datei, 28 + 230, true));
            }
            Assert.True(fenster.bGespeichert);
        }
    }
}
