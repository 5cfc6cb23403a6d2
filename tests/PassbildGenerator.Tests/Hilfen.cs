[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PassbildGenerator.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Passbild_Generator;

    /// <summary>
    /// Shared by all tests: the user settings live in a temporary folder for the whole run, and
    /// the window's private parts are reached as its own buttons reach them.
    /// </summary>
    internal static class Hilfen
    {
        static Hilfen()
        {
            // Under Mono the per-user settings file lies under LocalApplicationData, which follows
            // XDG_DATA_HOME.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", NeuerOrdner());
        }

        public static string NeuerOrdner()
        {
            string ordner = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(ordner);
            return ordner;
        }

        /// <summary>
        /// A window that has laid out a blue photo of the given size and dpi.
        /// </summary>
        public static Vorschau10x15 Fenster(int iBreite, int iHoehe, float dpi)
        {
            Bitmap foto = new Bitmap(iBreite, iHoehe);
            using (Graphics graphics = Graphics.FromImage(foto))
            {
                graphics.Clear(Color.Blue);
            }
            foto.SetResolution(dpi, dpi);
            Vorschau10x15 fenster = new Vorschau10x15();
            fenster.setImage(foto);
            return fenster;
        }

        public static T Feld<T>(object objekt, string name)
        {
            return (T)objekt.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objekt);
        }

        public static void Klicke(Vorschau10x15 fenster, string handler)
        {
            typeof(Vorschau10x15).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fenster, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// The blue runs along one row (or column) as "start-end" pairs.
        /// </summary>
        public static string Blau(Bitmap bild, int iZeile, bool senkrecht = false)
        {
            List<string> laeufe = new List<string>();
            int laenge = senkrecht ? bild.Height : bild.Width;
            int start = -1;
            for (int i = 0; i <= laenge; i++)
            {
                Color farbe = i == laenge ? Color.White : senkrecht ? bild.GetPixel(iZeile, i) : bild.GetPixel(i, iZeile);
                bool blau = farbe.B > 128 && farbe.R < 128;
                if (blau && start < 0)
                {
                    start = i;
                }
                if (!blau && start >= 0)
                {
                    laeufe.Add(start + "-" + (i - 1));
                    start = -1;
                }
            }
            return string.Join(" ", laeufe);
        }

        /// <summary>
        /// Answers the next save dialog: its proposed file name is put into the folder and saved.
        /// </summary>
        public static void SpeichereIn(string ordner)
        {
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is Vorschau10x15));
                if (dialog != null)
                {
                    timer.Stop();
                    ComboBox name = dialog.Controls.OfType<ComboBox>().First(c => c.Text.Contains("_10x15_"));
                    name.Text = Path.Combine(ordner, name.Text);
                    dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                }
            };
            timer.Start();
        }
    }
}
