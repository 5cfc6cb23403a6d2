namespace Passbild_Generator
{
    using System;
    using System.Drawing;

    /// <summary>
    /// Start: takes the photo's path as its one argument and shows it laid out in the preview.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Bitmap btmFoto = new Bitmap(args[0]);
            Vorschau10x15 vorschau = new Vorschau10x15();
            vorschau.setImage(btmFoto);
            vorschau.ShowDialog();
        }
    }
}
