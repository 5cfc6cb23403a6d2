/*
 * Drives the preview window through its private handlers and controls, then checks the result on
 * the laid-out sheet and on the buttons' Enabled state.
 */
namespace PassbildGenerator.Tests
{
    using System.Drawing;
    using System.Windows.Forms;
    using Passbild_Generator;
    using Xunit;

    public class BedienungTests
    {
        [Fact]
        public void WenigerUndMehrBleibenZwischenEinerKopieUndDemMaximum()
        {
            Vorschau10x15 fenster = Hilfen.Fenster(413, 531, 300);
            Bitmap bogen = (Bitmap)fenster.pictureBox.Image;

            // Klicke calls the handler directly and skips Enabled, so clicks past a limit still
            // reach the window.
            for (int i = 0; i < 3; i++)
            {
                Hilfen.Klicke(fenster, "buttonBildMinus_Click");
            }
            // Eight copies less three leaves five: three on the upper row and two on the lower.
            Assert.Equal("133-545 679-1091 1225-1637", Hilfen.Blau(bogen, 300));
            Assert.Equal("315-727 1043-1455", Hilfen.Blau(bogen, 900));
            Assert.True(Hilfen.Feld<Button>(fenster, "buttonBildPlus").Enabled);

            // Five more would reach zero, yet one copy remains and minus is disabled.
            for (int i = 0; i < 5; i++)
            {
                Hilfen.Klicke(fenster, "buttonBildMinus_Click");
            }
            Assert.Equal("679-1091", Hilfen.Blau(bogen, 590));
            Assert.False(Hilfen.Feld<Button>(fenster, "buttonBildMinus").Enabled);

            // From one copy, eight clicks would give nine; the sheet returns to eight and plus is
            // disabled.
            for (int i = 0; i < 8; i++)
            {
                Hilfen.Klicke(fenster, "buttonBildPlus_Click");
            }
            Assert.Equal("24-436 461-873 898-1310 1335-1747", Hilfen.Blau(bogen, 900));
            Assert.False(Hilfen.Feld<Button>(fenster, "buttonBildPlus").Enabled);
            Assert.True(Hilfen.Feld<Button>(fenster, "buttonBildMinus").Enabled);
        }

        [Fact]
        public void SchwarzerRandWirdGezeichnetUndGespeichert()
        {
            Vorschau10x15 fenster = Hilfen.Fenster(413, 531, 300);

            // Column 22 lies just left of the first copy, which starts at 24, so it shows the
            // border.
            Hilfen.Feld<CheckBox>(fenster, "checkBox1").Checked = true;
            Assert.Equal(Color.Black.ToArgb(), ((Bitmap)fenster.pictureBox.Image).GetPixel(22, 300).ToArgb());

            // A new window starts checked, so the choice is kept in the user settings, which
            // Hilfen places in a temporary folder.
            Vorschau10x15 naechstes = Hilfen.Fenster(413, 531, 300);
            CheckBox rand = Hilfen.Feld<CheckBox>(naechstes, "checkBox1");
            Assert.True(rand.Checked);
            Assert.Equal(Color.Black.ToArgb(), ((Bitmap)naechstes.pictureBox.Image).GetPixel(22, 300).ToArgb());

            rand.Checked = false;
            Assert.Equal(Color.White.ToArgb(), ((Bitmap)naechstes.pictureBox.Image).GetPixel(22, 300).ToArgb());
        }

        [Fact]
        public void AbbrechenBeendetShowDialogUndLeertDasBild()
        {
            Vorschau10x15 fenster = Hilfen.Fenster(413, 531, 300);
            Timer timer = new Timer();
            // The tick runs inside the modal dialog's message loop, so the click comes only after
            // ShowDialog has started; stopping first keeps it to one click.
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                Hilfen.Feld<Button>(fenster, "buttonAbbrechen").PerformClick();
            };
            timer.Start();

            fenster.ShowDialog();

            Assert.False(fenster.Visible);
            Assert.Null(fenster.pictureBox.Image);
        }

        [Fact]
        public void SetSizeClientSetztGroesseUndFensterzustand()
        {
            Vorschau10x15 fenster = new Vorschau10x15();

            fenster.setSizeClient(900, 650, FormWindowState.Minimized);

            // The values land in Size, the outer window size.
            Assert.Equal(new Size(900, 650), fenster.Size);
            Assert.Equal(FormWindowState.Minimized, fenster.WindowState);
        }
    }
}
