/*
 * Lays copies of one photo onto a 15 × 10 cm sheet at the photo's own resolution, shows the sheet,
 * and saves or prints it. setImage must run first: it normalises orientation, size and dots per
 * inch, creates the sheet bitmap btm10x15, works out how many copies fit per row and column, and
 * draws them through ZeigeBilder. The border checkbox and the more/fewer buttons change MitRand or
 * BilderAnzahlAktuell, reset BilderZaehler to zero and call ZeigeBilder again, which repaints the
 * same sheet bitmap in place. The save buttons and the print handler read that bitmap, and MitRand
 * and the save folder persist through the settings object.
 */
namespace Passbild_Generator
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using System.Drawing.Imaging;

    public class Vorschau10x15 : Form
    {
        private IContainer components = null;
        private int BilderAnzahlBreite = 0;
        private int BilderAnzahlHoehe = 0;
        /// <summary>
        /// Gap between copies in pixels. The 30 is replaced in setImage by 1.3 % of the sheet
        /// width, and iAbstandY is given the same value.
        /// </summary>
        private int iAbstandX = 30;
        private int iAbstandY = 30;
        /// <summary>
        /// Physical size of the copy in centimetres, computed as pixels divided by dots per inch
        /// times 2.54.
        /// </summary>
        private double BreiteInCm = 0;
        private double HoeheInCm = 0;
        /// <summary>
        /// Pixel size of the 15 × 10 cm sheet at the copy's resolution, set in setImage.
        /// </summary>
        private int Breite10x15 = 0;
        private int Hoehe10x15 = 0;
        private CheckBox checkBox1;
        /// <summary>
        /// Whether ZeigeBilder draws a black frame around each copy; mirrors the MitRand setting.
        /// </summary>
        private bool MitRand = true;
        /// <summary>
        /// Number of copies already drawn in the current ZeigeBilder pass. Callers set it to 0
        /// before every redraw, because a copy is drawn only while it is below BilderAnzahlAktuell;
        /// a stale value would leave slots empty.
        /// </summary>
        private int BilderZaehler = 0;
        private Button button1;
        private Button buttonAbbrechen;
        private Button buttonSpeichern;
        /// <summary>
        /// Set to true by either save button after a successful save; this form never sets it back
        /// to false.
        /// </summary>
        public bool bGespeichert = false;
        private Button buttonBildMinus;
        private Button buttonBildPlus;
        private Panel panel1;
        private Button button2;
        private PrintDialog printDialog1;
        /// <summary>
        /// Holds one parameter, quality 100, which the constructor sets and both save buttons pass
        /// to Save.
        /// </summary>
        private EncoderParameters parameters = new EncoderParameters(1);
        private ImageCodecInfo[] ies = ImageCodecInfo.GetImageEncoders();
        private SaveFileDialog sbDialog = new SaveFileDialog();
        private System.Drawing.Printing.PrintDocument printDocument1;
        private PassbildGenerator.Properties.Settings mySettings;
        /// <summary>
        /// Prefix for the file names suggested by the two save dialogs.
        /// </summary>
        public string NameText = "Passbild";

        public PictureBox pictureBox;
        /// <summary>
        /// btmUebergabe is the single copy that gets tiled, btm10x15 is the sheet that is shown,
        /// saved and printed, and btm10x15_Entwicklung is the larger canvas built by button1.
        /// </summary>
        private Bitmap btmUebergabe;
        private Bitmap btmOriginal;
        private Bitmap btm10x15;
        private Bitmap btm10x15_Entwicklung;
        /// <summary>
        /// Number of copies currently shown; the plus and minus buttons keep it between 1 and
        /// BilderAnzahlMax.
        /// </summary>
        private int BilderAnzahlAktuell;
        private int BilderAnzahlMax;

        public Vorschau10x15()
        {
            this.InitializeComponent();

            // A fresh Settings instance loads this user's stored values, and every save made by
            // this form goes through it.
            this.mySettings = new PassbildGenerator.Properties.Settings();

            this.MitRand = this.mySettings.MitRand;
            // Setting Checked raises CheckedChanged, but by then the setting and the checkbox
            // agree. Neither branch of the handler runs, so nothing is drawn before setImage has
            // created the sheet bitmap.
            if (this.mySettings.MitRand && !this.checkBox1.Checked)
            {
                this.checkBox1.Checked = true;
            }
            if (!this.mySettings.MitRand && this.checkBox1.Checked)
            {
                this.checkBox1.Checked = false;
            }
            this.checkBox1.Refresh();

            System.Drawing.Imaging.Encoder encoder = System.Drawing.Imaging.Encoder.Quality;
            this.parameters.Param[0] = new EncoderParameter(encoder, 100L);
            this.sbDialog.Filter = "(*.jpeg)|*.jpeg|(*.jpg)|*.jpg";
            // FilterIndex is 1-based, so the *.jpg entry is preselected.
            this.sbDialog.FilterIndex = 2;

            // An empty stored folder is replaced by the desktop in memory only; it reaches disk
            // when a later Save() runs.
            if (this.mySettings.SpeicherPfad == "")
            {
                this.mySettings.SpeicherPfad = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }
            this.sbDialog.InitialDirectory = this.mySettings.SpeicherPfad;
            this.panel1.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.checkBox1 = new CheckBox();
            this.button1 = new Button();
            this.buttonAbbrechen = new Button();
            this.buttonSpeichern = new Button();
            this.buttonBildMinus = new Button();
            this.buttonBildPlus = new Button();
            this.panel1 = new Panel();
            this.pictureBox = new PictureBox();
            this.button2 = new Button();
            this.printDialog1 = new PrintDialog();
            this.printDocument1 = new PrintDocument();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(43, 13);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(154, 17);
            this.checkBox1.TabIndex = 10;
            this.checkBox1.Text = "Mit einem schwarzen Rand";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // button1
            // 
            this.button1.FlatAppearance.CheckedBackColor = Color.RoyalBlue;
            this.button1.FlatAppearance.MouseDownBackColor = Color.RoyalBlue;
            this.button1.FlatAppearance.MouseOverBackColor = Color.LightCyan;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Location = new Point(206, 522);
            this.button1.Name = "button1";
            this.button1.Size = new Size(143, 23);
            this.button1.TabIndex = 9;
            this.button1.Text = "Speichern zum Entwickeln";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // buttonAbbrechen
            // 
            this.buttonAbbrechen.FlatAppearance.CheckedBackColor = Color.RoyalBlue;
            this.buttonAbbrechen.FlatAppearance.MouseDownBackColor = Color.RoyalBlue;
            this.buttonAbbrechen.FlatAppearance.MouseOverBackColor = Color.LightCyan;
            this.buttonAbbrechen.FlatStyle = FlatStyle.Flat;
            this.buttonAbbrechen.Location = new Point(507, 522);
            this.buttonAbbrechen.Name = "buttonAbbrechen";
            this.buttonAbbrechen.Size = new Size(77, 23);
            this.buttonAbbrechen.TabIndex = 8;
            this.buttonAbbrechen.Text = "Abbrechen";
            this.buttonAbbrechen.UseVisualStyleBackColor = true;
            this.buttonAbbrechen.Click += new EventHandler(this.buttonAbbrechen_Click);
            // 
            // buttonSpeichern
            // 
            this.buttonSpeichern.FlatAppearance.CheckedBackColor = Color.RoyalBlue;
            this.buttonSpeichern.FlatAppearance.MouseDownBackColor = Color.RoyalBlue;
            this.buttonSpeichern.FlatAppearance.MouseOverBackColor = Color.LightCyan;
            this.buttonSpeichern.FlatStyle = FlatStyle.Flat;
            this.buttonSpeichern.Location = new Point(43, 522);
            this.buttonSpeichern.Name = "buttonSpeichern";
            this.buttonSpeichern.Size = new Size(143, 23);
            this.buttonSpeichern.TabIndex = 7;
            this.buttonSpeichern.Text = "Speichern zum Drucken";
            this.buttonSpeichern.UseVisualStyleBackColor = true;
            this.buttonSpeichern.Click += new EventHandler(this.buttonSpeichern_Click);
            // 
            // buttonBildMinus
            // 
            this.buttonBildMinus.FlatAppearance.CheckedBackColor = Color.RoyalBlue;
            this.buttonBildMinus.FlatAppearance.MouseDownBackColor = Color.RoyalBlue;
            this.buttonBildMinus.FlatAppearance.MouseOverBackColor = Color.LightCyan;
            this.buttonBildMinus.FlatStyle = FlatStyle.Flat;
            this.buttonBildMinus.Location = new Point(441, 9);
            this.buttonBildMinus.Name = "buttonBildMinus";
            this.buttonBildMinus.Size = new Size(143, 23);
            this.buttonBildMinus.TabIndex = 11;
            this.buttonBildMinus.Text = "Ein Bild weniger";
            this.buttonBildMinus.UseVisualStyleBackColor = true;
            this.buttonBildMinus.Click += new EventHandler(this.buttonBildMinus_Click);
            // 
            // buttonBildPlus
            // 
            this.buttonBildPlus.FlatAppearance.CheckedBackColor = Color.RoyalBlue;
            this.buttonBildPlus.FlatAppearance.MouseDownBackColor = Color.RoyalBlue;
            this.buttonBildPlus.FlatAppearance.MouseOverBackColor = Color.LightCyan;
            this.buttonBildPlus.FlatStyle = FlatStyle.Flat;
            this.buttonBildPlus.Location = new Point(600, 9);
            this.buttonBildPlus.Name = "buttonBildPlus";
            this.buttonBildPlus.Size = new Size(143, 23);
            this.buttonBildPlus.TabIndex = 12;
            this.buttonBildPlus.Text = "Ein Bild mehr";
            this.buttonBildPlus.UseVisualStyleBackColor = true;
            this.buttonBildPlus.Click += new EventHandler(this.buttonBildPlus_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new Point(233, 9);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(33, 20);
            this.panel1.TabIndex = 13;
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = Color.White;
            this.pictureBox.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBox.Location = new Point(43, 37);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new Size(700, 466);
            this.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 3;
            this.pictureBox.TabStop = false;
            // 
            // button2
            // 
            this.button2.FlatAppearance.CheckedBackColor = Color.RoyalBlue;
            this.button2.FlatAppearance.MouseDownBackColor = Color.RoyalBlue;
            this.button2.FlatAppearance.MouseOverBackColor = Color.LightCyan;
            this.button2.FlatStyle = FlatStyle.Flat;
            this.button2.Location = new Point(600, 522);
            this.button2.Name = "button2";
            this.button2.Size = new Size(143, 23);
            this.button2.TabIndex = 14;
            this.button2.Text = "Drucken";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // Vorschau10x15
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(792, 566);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonBildPlus);
            this.Controls.Add(this.buttonBildMinus);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonAbbrechen);
            this.Controls.Add(this.buttonSpeichern);
            this.Controls.Add(this.pictureBox);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Vorschau10x15";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Vorschau10x15";
            this.Shown += new EventHandler(this.Vorschau10x15_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Must be called before the sheet is shown, saved or printed, since btm10x15 is created
        /// here.
        /// </summary>
        public void setImage(Bitmap btmTemp)
        {
            this.btmUebergabe = btmTemp;

            // Turns a landscape photo upright. The field still refers to the caller's bitmap, so
            // the rotation is applied to that bitmap, and btmTemp sees it too.
            if (this.btmUebergabe.Width > this.btmUebergabe.Height)
                this.btmUebergabe.RotateFlip(RotateFlipType.Rotate90FlipNone);

            // Centimetres are taken before any downscaling, so the resolution set further down can
            // give the reduced bitmap the same physical width. For example, 413 × 531 px at 300
            // dpi gives about 3.50 × 4.50 cm.
            this.BreiteInCm = (double)this.btmUebergabe.Width / this.btmUebergabe.HorizontalResolution * 2.54;
            this.HoeheInCm = (double)this.btmUebergabe.Height / this.btmUebergabe.VerticalResolution * 2.54;

            // Cuts the longer side to 2300 px: W / 100 × (230000 / W) is 2300 whatever W is, and
            // the other side keeps the aspect ratio. For 3000 × 4000 px the height becomes 2300
            // and the width 1725, so a single pass ends the loop.
            if (btmTemp.Width > 2500 || btmTemp.Height > 2500)
            {
                int newImageWidth = 0;
                int newImageHeight = 0;

                while (btmTemp.Width > 2500 || btmTemp.Height > 2500)
                {
                    if (btmTemp.Width > btmTemp.Height)
                    {
                        newImageWidth = (int)((double)btmTemp.Width / 100 * (230000.0 / btmTemp.Width));
                        newImageHeight = (int)(newImageWidth * ((double)btmTemp.Height / btmTemp.Width));
                    }
                    else
                    {
                        newImageHeight = (int)((double)btmTemp.Height / 100 * (230000.0 / btmTemp.Height));
                        newImageWidth = (int)(newImageHeight * ((double)btmTemp.Width / btmTemp.Height));
                    }
                    Bitmap objBitmap = new Bitmap(btmTemp, newImageWidth, newImageHeight);
                    // The clone replaces btmTemp for the next loop test, and the intermediate
                    // bitmap is released right away.
                    btmTemp = (Bitmap)objBitmap.Clone();
                    objBitmap.Dispose();
                }
            }

            this.btm10x15 = null;

            // A downscaled btmTemp is this method's own copy and is released once it is cloned;
            // the passed bitmap stays with the caller.
            Bitmap btmVerkleinert = btmTemp != this.btmUebergabe ? btmTemp : null;

            this.btmUebergabe = (Bitmap)btmTemp.Clone();
            this.btmOriginal = (Bitmap)btmTemp.Clone();
            if (btmVerkleinert != null) btmVerkleinert.Dispose();

            // New dots per inch that make the possibly reduced width span the same centimetres as
            // before, truncated to a whole number. For example, 1725 px over 12.7 cm gives 345
            // dpi; without downscaling this is the original resolution, truncated.
            double dResoulutionNeu = (int)(this.btmUebergabe.Width / this.BreiteInCm * 2.54);
            this.btmUebergabe.SetResolution((float)dResoulutionNeu, (float)dResoulutionNeu);

            // Recomputed with the new resolution so that the height check below uses this bitmap's
            // values.
            this.BreiteInCm = (double)this.btmUebergabe.Width / this.btmUebergabe.HorizontalResolution * 2.54;
            this.HoeheInCm = (double)this.btmUebergabe.Height / this.btmUebergabe.VerticalResolution * 2.54;

            // A copy taller than 9 cm is given a quarter turn so that its long side runs along the
            // sheet's 15 cm width, and the two centimetre values are swapped to match.
            if (this.HoeheInCm > 9)
            {
                this.btmUebergabe.RotateFlip(RotateFlipType.Rotate270FlipNone);
                double temp = this.BreiteInCm;
                this.BreiteInCm = this.HoeheInCm;
                this.HoeheInCm = temp;
            }

            // Sheet size at the copy's resolution: at 300 dpi, 15 cm gives round(1771.65) = 1772
            // px and 10 cm gives round(1181.10) = 1181 px.
            this.Breite10x15 = (int)Math.Round((double)15 * this.btmUebergabe.HorizontalResolution / 2.54, 0);
            this.Hoehe10x15 = (int)Math.Round((double)10 * this.btmUebergabe.VerticalResolution / 2.54, 0);

            this.btm10x15 = new Bitmap(this.Breite10x15, this.Hoehe10x15);
            // Derives the sheet's resolution from its pixel width: 1772 / 5.905511811023622 ≈
            // 300.06, rounded to 300, which matches the copy's dpi.
            this.btm10x15.SetResolution((int)Math.Round(this.btm10x15.Width / 5.905511811023622, 0), (int)Math.Round(this.btm10x15.Width / 5.905511811023622, 0));

            // Gap of 1.3 % of the sheet width: 1772 × 1.3 / 100 = 23.04, rounded to 23 px.
            this.iAbstandX = (int)Math.Round(this.btm10x15.Width * 1.3 / 100, 0);
            this.iAbstandY = this.iAbstandX;

            // n copies with n − 1 gaps fit when n × size + (n − 1) × gap ≤ sheet size, and this
            // integer division yields the largest such n. With 413 × 531 px and a 23 px gap, (1772
            // + 23) / 436 = 4 per row and (1181 + 23) / 554 = 2 rows, 8 copies in all. The height
            // line adds iAbstandX, which equals iAbstandY here.
            this.BilderAnzahlBreite = (this.btm10x15.Width + this.iAbstandX) / (this.btmUebergabe.Width + this.iAbstandX);
            this.BilderAnzahlHoehe = (this.btm10x15.Height + this.iAbstandX) / (this.btmUebergabe.Height + this.iAbstandY);

            this.BilderZaehler = 0;
            this.BilderAnzahlMax = this.BilderAnzahlHoehe * this.BilderAnzahlBreite;
            this.BilderAnzahlAktuell = this.BilderAnzahlMax;

            // The sheet starts full, so plus starts disabled and minus is enabled only when more
            // than one copy fits. With exactly one slot, both buttons end up disabled.
            if (this.BilderAnzahlMax > 1)
                this.buttonBildMinus.Enabled = true;

            this.buttonBildPlus.Enabled = false;
            if (BilderAnzahlMax == 1)
                this.buttonBildMinus.Enabled = false;

            this.ZeigeBilder(BilderAnzahlBreite, BilderAnzahlHoehe);
        }

        /// <summary>
        /// Applies the caller's window state first, then the outer form size.
        /// </summary>
        public void setSizeClient(int iBreite, int iHoehe, FormWindowState StatFenster)
        {
            this.WindowState = StatFenster;
            this.Size = new Size(iBreite, iHoehe);
        }

        private void Vorschau10x15_Shown(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel1.Focus();
        }

        /// <summary>
        /// The image is detached from the picture box before the bitmaps are disposed, so the
        /// control does not keep a released bitmap. The caller's bitmap is not among them, since
        /// btmUebergabe is a clone by now. Hide keeps the form object, so setImage can fill it
        /// again.
        /// </summary>
        private void buttonAbbrechen_Click(object sender, EventArgs e)
        {
            this.pictureBox.Image = null;
            if (this.btmUebergabe != null) this.btmUebergabe.Dispose();
            if (this.btm10x15 != null) this.btm10x15.Dispose();
            if (this.btmOriginal != null) this.btmOriginal.Dispose();
            if (this.btm10x15_Entwicklung != null) this.btm10x15_Entwicklung.Dispose();
            this.Hide();
        }

        /// <summary>
        /// Repaints every slot of btm10x15 in place and needs BilderZaehler at 0 on entry. The
        /// parameters only choose the row split; the loops run over the fields BilderAnzahlHoehe
        /// and BilderAnzahlBreite, and the latter is changed during the pass and restored at the
        /// end.
        /// </summary>
        private void ZeigeBilder(int AnzahlBreite, int AnzahlHoehe)
        {
            Graphics graphics = Graphics.FromImage(this.btm10x15);

            SolidBrush solidbrush = new SolidBrush(Color.White);
            // The sheet bitmap is reused for each redraw, so it is cleared to white first.
            graphics.FillRectangle(solidbrush, 0, 0, this.Breite10x15, this.Hoehe10x15);
            solidbrush.Dispose();

            int BilderAnzahlBreiteLocal = 0;
            int BilderAnzahlHoeheLocal = 0;
            int BilderAnzahlBreiteTemp = this.BilderAnzahlBreite;


            // If every copy fits in one row, that row is centred vertically below. Otherwise the
            // copies are spread evenly over the rows: 5 copies in a 4 × 2 grid give ceil(5 / 2) =
            // 3 per row and ceil(5 / 3) = 2 rows.
            if (this.BilderAnzahlAktuell <= AnzahlBreite)
            {
                BilderAnzahlBreiteLocal = this.BilderAnzahlAktuell;
                BilderAnzahlHoeheLocal = 0;
            }
            else
            {
                BilderAnzahlBreiteLocal = (int)Math.Ceiling((double)this.BilderAnzahlAktuell / AnzahlHoehe);
                BilderAnzahlHoeheLocal = (int)Math.Ceiling((double)this.BilderAnzahlAktuell / BilderAnzahlBreiteLocal);

                // Limits the first row to that even share, so 5 copies lay out as 3 over 2 rather
                // than 4 over 1.
                if (this.BilderAnzahlHoehe > 1)
                {
                    this.BilderAnzahlBreite = (int)Math.Ceiling((double)this.BilderAnzahlAktuell / this.BilderAnzahlHoehe);
                }
            }

            // Leaves equal gaps at the left, between copies and at the right: with 3 copies of 413
            // px, (1772 − 1239) / 4 = 133 px. Y splits the height the same way, or centres a
            // single row: (1181 − 531) / 2 = 325.
            int X = (btm10x15.Width - btmUebergabe.Width * (BilderAnzahlBreiteLocal)) / (BilderAnzahlBreiteLocal + 1);
            int Y;
            if (BilderAnzahlHoeheLocal == 0)
                Y = (btm10x15.Height - btmUebergabe.Height) / 2;
            else
                Y = (btm10x15.Height - btmUebergabe.Height * (BilderAnzahlHoeheLocal)) / (BilderAnzahlHoeheLocal + 1);
            // X1 and Y1 keep these gaps as the step between copies and between rows.
            int X1 = X;
            int Y1 = Y;

            for (int z = 1; z <= this.BilderAnzahlHoehe; z++)
            {
                if (this.BilderAnzahlHoehe > 1)
                {
                    // When no more copies remain than a row holds, those remaining copies get
                    // their own equal gaps. For example, 2 remaining gives (1772 − 826) / 3 = 315
                    // px, and the row width is cut to the remaining count.
                    if ((this.BilderAnzahlAktuell - this.BilderZaehler) <= this.BilderAnzahlBreite)
                    {
                        X = (btm10x15.Width - ((this.BilderAnzahlAktuell - this.BilderZaehler) * this.btmUebergabe.Width)) / ((this.BilderAnzahlAktuell - this.BilderZaehler) + 1);
                        X1 = X;
                        this.BilderAnzahlBreite = (this.BilderAnzahlAktuell - this.BilderZaehler);
                    }
                }

                for (int i = 1; i <= this.BilderAnzahlBreite; i++)
                {
                    if (this.BilderZaehler < this.BilderAnzahlAktuell)
                    {
                        if (this.MitRand)
                        {
                            Pen pen = new Pen(Color.Black, 3f);
                            // The 3 px frame is drawn first, around a rectangle 2 px outside the
                            // copy, and the copy is then drawn over it.
                            graphics.DrawRectangle(pen, X - 2, Y - 2, this.btmUebergabe.Width + 3, this.btmUebergabe.Height + 3);
                            pen.Dispose();
                        }

                        // Drawn pixel for pixel at the computed position, without scaling.
                        graphics.DrawImage(this.btmUebergabe, new Rectangle(X, Y, btmUebergabe.Width, btmUebergabe.Height), new Rectangle(0, 0, btmUebergabe.Width, btmUebergabe.Height), GraphicsUnit.Pixel);
                        X = X + X1 + this.btmUebergabe.Width;
                        this.BilderZaehler++;
                    }
                }
                Y = Y + Y1 + btmUebergabe.Height;
                // Start of the next row, centred using the row width and the gap X1; the last-row
                // branch above may replace it.
                X = (btm10x15.Width - ((this.BilderAnzahlBreite * btmUebergabe.Width) + ((this.BilderAnzahlBreite - 1) * X1))) / 2;

            }
            graphics.Dispose();

            // The picture box shows the sheet bitmap itself, and its Zoom mode scales it into the
            // 700 × 466 box.
            this.pictureBox.Image = this.btm10x15;
            // Restores the per-row count changed above, so the next redraw starts from the full
            // grid width.
            this.BilderAnzahlBreite = BilderAnzahlBreiteTemp;

        }

        /// <summary>
        /// Builds a 15.24 × 10.16 cm canvas and places the sheet in its bottom-right corner,
        /// leaving white strips at the left and top. At 300 dpi the canvas is 1800 × 1200 px and
        /// the sheet sits at (28, 19).
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.sbDialog.FileName = this.NameText + "_10x15_zum_Entwickeln";

            int intRandBreite = (int)(15.24 * this.btm10x15.HorizontalResolution / 2.54);
            // The height also uses the horizontal resolution; the two are equal, since the sheet's
            // resolution is set with one value for both axes.
            int intRandHoehe = (int)(10.16 * this.btm10x15.HorizontalResolution / 2.54);
            // Each click builds a new canvas, so the one from an earlier click is released first.
            if (this.btm10x15_Entwicklung != null) this.btm10x15_Entwicklung.Dispose();
            btm10x15_Entwicklung = new Bitmap(intRandBreite, intRandHoehe);

            Graphics graphics = Graphics.FromImage(btm10x15_Entwicklung);
            SolidBrush solidbrush = new SolidBrush(Color.White);
            graphics.FillRectangle(solidbrush, 0, 0, this.btm10x15_Entwicklung.Width, this.btm10x15_Entwicklung.Height);

            int intPosX = btm10x15_Entwicklung.Width - btm10x15.Width;
            int intPosY = btm10x15_Entwicklung.Height - btm10x15.Height;
            graphics.DrawImage(this.btm10x15, new Rectangle(intPosX, intPosY, btm10x15.Width, btm10x15.Height), new Rectangle(0, 0, btm10x15.Width, btm10x15.Height), GraphicsUnit.Pixel);
            solidbrush.Dispose();
            graphics.Dispose();

            this.sbDialog.InitialDirectory = this.mySettings.SpeicherPfad;

            if (this.sbDialog.ShowDialog() == DialogResult.OK)
            {
                // 1800 / 6.0 gives 300, the same dpi as the sheet.
                this.btm10x15_Entwicklung.SetResolution((int)Math.Round(this.btm10x15_Entwicklung.Width / 6.0, 0), (int)Math.Round(this.btm10x15_Entwicklung.Width / 6.0, 0));
                // Written with the encoder at index 1 of the list read in the field initializer
                // and with the quality-100 parameter.
                this.btm10x15_Entwicklung.Save(this.sbDialog.FileName, this.ies[1], this.parameters);
                bGespeichert = true;
                // The folder of the saved file is stored; the dialog's InitialDirectory gets this
                // path next time.
                this.mySettings.SpeicherPfad = System.IO.Path.GetDirectoryName(this.sbDialog.FileName);
                this.mySettings.Save();
            }
            this.panel1.Focus();
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void buttonSpeichern_Click(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            this.sbDialog.FileName = this.NameText + "_10x15_zum_Drucken";
            
            this.sbDialog.InitialDirectory = this.mySettings.SpeicherPfad;
            
            if (this.sbDialog.ShowDialog() == DialogResult.OK)
            {
                // The sheet's resolution is set again before saving, with the same rounding as in
                // setImage, so the file carries it.
                this.btm10x15.SetResolution((int)Math.Round(this.btm10x15.Width / 5.905511811023622, 0), (int)Math.Round(this.btm10x15.Width / 5.905511811023622, 0));
                this.btm10x15.Save(this.sbDialog.FileName, this.ies[1], this.parameters);
                bGespeichert = true;
                this.mySettings.SpeicherPfad = System.IO.Path.GetDirectoryName(this.sbDialog.FileName);
                this.mySettings.Save();
            }
            this.panel1.Focus();
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Acts only when the checkbox and the stored setting disagree: it stores and saves the new
        /// state, then redraws from a zero counter. When they already agree, as after the
        /// constructor syncs them, it only moves focus.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.mySettings.MitRand && !this.checkBox1.Checked)
            {
                this.mySettings.MitRand = false;
                this.MitRand = false;
                Console.WriteLine("Die var ist: " + this.mySettings.MitRand);
                this.mySettings.Save();
                this.BilderZaehler = 0;
                this.ZeigeBilder(BilderAnzahlBreite, BilderAnzahlHoehe);
            }

            if (!this.mySettings.MitRand && this.checkBox1.Checked)
            {
                this.mySettings.MitRand = true;
                this.MitRand = true;
                Console.WriteLine("Die var ist: " + this.mySettings.MitRand);
                this.mySettings.Save();
                this.BilderZaehler = 0;
                this.ZeigeBilder(BilderAnzahlBreite, BilderAnzahlHoehe);
            }

            this.panel1.Focus();
        }

        /// <summary>
        /// Lowers the count by one, never below 1, and redraws. The plus button comes back once the
        /// count is under the maximum, and the minus button is disabled at one.
        /// </summary>
        private void buttonBildMinus_Click(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            if (this.BilderAnzahlAktuell > 1)
            {
                this.BilderAnzahlAktuell--;
                this.BilderZaehler = 0;
                this.ZeigeBilder(BilderAnzahlBreite, BilderAnzahlHoehe);
            }

            if (this.BilderAnzahlAktuell < this.BilderAnzahlMax)
            {
                this.buttonBildPlus.Enabled = true;
            }

            if (this.BilderAnzahlAktuell == 1)
            {
                this.buttonBildMinus.Enabled = false;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;

            this.panel1.Focus();
        }


        /// <summary>
        /// Mirror of the minus handler: raises the count, capped at BilderAnzahlMax, and disables
        /// plus when the maximum is reached.
        /// </summary>
        private void buttonBildPlus_Click(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            if (this.BilderAnzahlAktuell < this.BilderAnzahlMax)
            {
                this.BilderAnzahlAktuell++;
                this.BilderZaehler = 0;
                this.ZeigeBilder(BilderAnzahlBreite, BilderAnzahlHoehe);
            }

            if (this.BilderAnzahlAktuell == this.BilderAnzahlMax)
            {
                this.buttonBildPlus.Enabled = false;
            }

            if (this.BilderAnzahlAktuell > 1)
            {
                this.buttonBildMinus.Enabled = true;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel1.Focus();
        }

        /// <summary>
        /// The sheet is drawn by the PrintPage handler, which Print raises.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.printDialog1.Document = printDocument1;
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                this.printDocument1.Print();
            }
        }

        /// <summary>
        /// HasMorePages is never set, so the print job ends after this one page.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            this.btm10x15.SetResolution((int)Math.Round(this.btm10x15.Width / 5.905511811023622, 0), (int)Math.Round(this.btm10x15.Width / 5.905511811023622, 0));

            Graphics graphics = e.Graphics;
            // Print graphics measure in hundredths of an inch by default, so pixels × 100 / dpi
            // gives that unit. For example, 1772 × 100 / 300 ≈ 590.7, about 15 cm, drawn from the
            // graphics origin.
            graphics.DrawImage(this.btm10x15, 0, 0, this.btm10x15.Width * 100 / this.btm10x15.HorizontalResolution, this.btm10x15.Height * 100 / this.btm10x15.VerticalResolution);
            this.panel1.Focus();
        }

    }
}
