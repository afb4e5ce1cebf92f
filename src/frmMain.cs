/*
 * Renders a chosen installed font into a fixed-size bitmap font file and reads such files back to
 * preview one character. btnCreate_Click writes a Font_Head_Data header, then one glyph per code
 * in a fixed order: ASCII 32–126 at half width, then two-byte codes row by row with second bytes
 * 0xA1–0xFE. Each glyph is drawn by CreateStringBitmap and packed by GetBytesFromBitmap, and the
 * header is rewritten at the end with the real count. For testing, btnLoadFont_Click stores the
 * path in sTestFontPath, and btnShowTest_Click turns the typed character into a code that
 * GetMatrix maps through GetMatrixOffest to a file position before DrawMatrix prints the bits. The
 * file has no index, so the writer's loop order and GetMatrixOffest's formulas must stay in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing.Text;
using FontMaker.Properties;

namespace FontMaker
{
    public partial class frmMain : Form
    {
        #region 数据结构
        /// <summary>
        /// With Pack = 1 the header is 3 + 32 + 1 + 1 + 4 + 1 = 42 bytes with no padding, so Width
        /// sits at offset 35 and Height at 36, the position GetMatrix reads directly; reordering or
        /// resizing fields moves every glyph offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Font_Head_Data           //字库头部结构
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Identity;           //字库标志,QJZ为自定义的字库标志
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] FontName;           //字体的名称
            public byte Width;                //字库字体宽度
            public byte Height;               //字库字体高度
            /// <summary>
            /// Written as 0 first and patched after generation; in the packed layout it occupies
            /// bytes 37 to 40.
            /// </summary>
            public uint FontCount;            //字体总数
            public byte Reserved;             //保留字节
        }
        #endregion

        /// <summary>
        /// Must equal the SizeConst of FontName so the resized name array fills that field exactly;
        /// Array.Resize cuts longer names and pads shorter ones with zero bytes.
        /// </summary>
        private const int MAX_FONT_NAME_LEN = 32;
        public frmMain()
        {
            InitializeComponent();

            this.cboFont.Items.Clear();

            // Only families offering a Regular style are listed, because btnCreate_Click builds
            // new Font(name, size) with the default regular style, which throws for families
            // without it.
            InstalledFontCollection MyFont = new InstalledFontCollection();

            foreach (FontFamily ff in MyFont.Families)
            {
                if (ff.IsStyleAvailable(FontStyle.Regular))
                {
                    this.cboFont.Items.Add(ff.Name);
                }
            }
        }

        #region frmMain：窗体装载 fmMain_Load
        /// <summary>
        /// Hooks the global exception events so unhandled errors are written to the file log, and
        /// restores the save dialog's starting folder from Settings.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(this.Application_ThreadException);
            System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(this.CurrentDomain_UnhandledException);
            this.saveFileDialog.InitialDirectory = Settings.Default.InitDirectory;
        }
        #endregion

        #region 异常处理：程序未处理异常 CurrentDomain_UnhandledException
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Common.WriteFileLog(e.ExceptionObject.ToString());     //程序未处理异常处理 
        }
        #endregion

        #region 异常处理：线程异常 Application_ThreadException
        private void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            Common.WriteFileLog(e.Exception.Message + "\r\n" + e.Exception.StackTrace);       //线程异常处理
        }
        #endregion

        #region 窗体：frmMain 被关闭后所处理的事件 frmMain_FormClosed
        /// <summary>
        /// Persists Settings, which holds the three combo choices through their data bindings and
        /// the last used folder.
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            Settings.Default.Save();
        }
        #endregion

        #region 功能按钮【保存位置】的响应事件 btnSavePos_Click
        private void btnSavePos_Click(object sender, EventArgs e)
        {
            // All three choices are required here because they make up the suggested file name.
            if (cboFont.SelectedIndex == -1)
            {
                Common.ShowTip(cboFont, Common.TipType.Info, CommonRes.TipSelect);
                return;
            }
            if (cboSize.SelectedIndex == -1)
            {
                Common.ShowTip(cboSize, Common.TipType.Info, CommonRes.TipSelect);
                return;
            }
            if (cboChineseLevel.SelectedIndex == -1)
            {
                Common.ShowTip(cboChineseLevel, Common.TipType.Info, CommonRes.TipSelect);
                return;
            }

            // Every space becomes an underscore, including spaces inside the font name itself.
            saveFileDialog.FileName = ("QJZ_Font_" + cboFont.Text + "_" + cboSize.Text + "_" + cboChineseLevel.Text).Replace(' ', '_');
            if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            tbSavePos.Text = saveFileDialog.FileName;
            // The chosen folder goes both to the dialog and to Settings, so later saves and the
            // open dialog in btnLoadFont_Click start there.
            saveFileDialog.InitialDirectory = Settings.Default.InitDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
        }
        #endregion

        #region 功能按钮【生成字库】的响应事件 btnCreate_Click
        private void btnCreate_Click(object sender, EventArgs e)
        {
            if (cboFont.SelectedIndex == -1)
            {
                Common.ShowTip(cboFont, Common.TipType.Info, CommonRes.TipSelect);
                return;
            }
            if (cboSize.SelectedIndex == -1)
            {
                Common.ShowTip(cboSize, Common.TipType.Info, CommonRes.TipSelect);
                return;
            }
            if (cboChineseLevel.SelectedIndex == -1)
            {
                Common.ShowTip(cboChineseLevel, Common.TipType.Info, CommonRes.TipSelect);
                return;
            }

            try
            {
                // An empty or malformed path either yields a folder that does not exist or makes
                // the path call throw; both cases end in the same tip.
                if (!Directory.Exists(Path.GetDirectoryName(tbSavePos.Text)))
                {
                    Common.ShowTip(tbSavePos, Common.TipType.Info, CommonRes.PathError);
                    return;
                }
            }
            catch
            {
                Common.ShowTip(tbSavePos, Common.TipType.Info, CommonRes.PathError);
                return;
            }

            FileStream fs = null;
            try
            {
                // FileMode.Create truncates an existing file. The stream is opened before the
                // controls are disabled, so an open failure leaves the form untouched.
                fs = new FileStream(tbSavePos.Text, FileMode.Create);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, CommonRes.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Disabled first because Application.DoEvents below lets queued clicks run during
            // generation; without this a second click could start a nested run. The finally block
            // re-enables them on every exit.
            this.btnCreate.Enabled = false;
            this.gbParams.Enabled = false;
            this.gbFontTest.Enabled = false;
            this.grbWait.Style = ProgressBarStyle.Marquee;
            try
            {
                Font ft;
                Size sz;
                Font_Head_Data fontHeadData = new Font_Head_Data();
                fontHeadData.Identity = Encoding.Default.GetBytes("QJZ");
                byte[] abtFontName = Encoding.Default.GetBytes(cboFont.Text);
                Array.Resize<byte>(ref abtFontName, MAX_FONT_NAME_LEN);
                fontHeadData.FontName = abtFontName;

                byte[] abtFontHeadData;
                Size szSingle;

                // Index 0 is 16×16 drawn at 12 pt, index 1 is 32×32 at 24 pt; the point size also
                // picks the rendering mode and the one-pixel lift in CreateStringBitmap. ASCII
                // glyphs use szSingle, half the width at full height.
                switch (cboSize.SelectedIndex)
                {
                    case 0: fontHeadData.Height = fontHeadData.Width = 16;
                        ft = new Font(cboFont.Text, 12);
                        sz = new Size(fontHeadData.Width, fontHeadData.Height);
                        szSingle = new Size(sz.Width / 2, sz.Height);
                        break;
                    case 1: fontHeadData.Height = fontHeadData.Width = 32;
                        ft = new Font(cboFont.Text, 24);
                        sz = new Size(fontHeadData.Width, fontHeadData.Height);
                        szSingle = new Size(sz.Width / 2, sz.Height);
                        break;
                    // Cannot be reached while a DropDownList with two items has a selection; if
                    // reached, finally still runs, leaving the new file empty and showing no
                    // success message.
                    default: return;
                }

                // This placeholder header only reserves the first 42 bytes so glyph data starts
                // where GetMatrixOffest expects it.
                fontHeadData.FontCount = 0;
                fontHeadData.Reserved = 0;
                abtFontHeadData = Common.ObjectToBytes(fontHeadData);
                fs.Write(abtFontHeadData, 0, abtFontHeadData.GetLength(0));
                // DoEvents between rows lets the marquee bar animate and the window repaint while
                // generation runs on the UI thread.
                Application.DoEvents();

                // 95 half-width glyphs; at 16×16 each is 8×16 pixels, so 16 bytes, and at 32×32
                // each takes 64 bytes.
                for (byte j = 32; j <= 126; j++)
                {
                    int iStrDrewLen = 0;

                    Bitmap bmp = CreateStringBitmap(Convert.ToChar(j).ToString(), ft, szSingle, out iStrDrewLen);
                    byte[] abtMatrix = GetBytesFromBitmap(bmp);
                    bmp.Dispose();
                    fs.Write(abtMatrix, 0, abtMatrix.GetLength(0));
                    fontHeadData.FontCount++;
                }
                Application.DoEvents();

                // Full-width rows follow in exactly this order: 0xA1–0xA3, 0xA6–0xA7, 0xB0–0xD7,
                // then optionally 0xD8–0xF7, each with 94 second bytes; GetMatrixOffest assumes
                // this order.
                for (byte byFirstByte = 0xA1; byFirstByte <= 0xA3; byFirstByte++)
                {
                    // The bound 0xFE stays below 255, so the byte counter can step past it and end
                    // the loop; a bound of 0xFF would wrap to 0 and never stop.
                    for (byte byLastByte = 0xA1; byLastByte <= 0xFE; byLastByte++)
                    {
                        int iStrDrewLen = 0;
                        byte[] abt = { byFirstByte, byLastByte };

                        // The two bytes are decoded with the system default code page, so the
                        // glyph drawn for a code depends on that setting.
                        Bitmap bmp = CreateStringBitmap(Encoding.Default.GetString(abt), ft, sz, out iStrDrewLen);
                        byte[] abtMatrix = GetBytesFromBitmap(bmp);
                        bmp.Dispose();
                        fs.Write(abtMatrix, 0, abtMatrix.GetLength(0));
                        fontHeadData.FontCount++;
                    }
                    Application.DoEvents();
                }

                for (byte byFirstByte = 0xA6; byFirstByte <= 0xA7; byFirstByte++)
                {
                    for (byte byLastByte = 0xA1; byLastByte <= 0xFE; byLastByte++)
                    {
                        int iStrDrewLen = 0;
                        byte[] abt = { byFirstByte, byLastByte };

                        Bitmap bmp = CreateStringBitmap(Encoding.Default.GetString(abt), ft, sz, out iStrDrewLen);
                        byte[] abtMatrix = GetBytesFromBitmap(bmp);
                        bmp.Dispose();
                        fs.Write(abtMatrix, 0, abtMatrix.GetLength(0));
                        fontHeadData.FontCount++;
                    }
                    Application.DoEvents();
                }

                for (byte byFirstByte = 0xB0; byFirstByte <= 0xD7; byFirstByte++)
                {
                    for (byte byLastByte = 0xA1; byLastByte <= 0xFE; byLastByte++)
                    {
                        int iStrDrewLen = 0;
                        byte[] abt = { byFirstByte, byLastByte };

                        Bitmap bmp = CreateStringBitmap(Encoding.Default.GetString(abt), ft, sz, out iStrDrewLen);
                        byte[] abtMatrix = GetBytesFromBitmap(bmp);
                        bmp.Dispose();
                        fs.Write(abtMatrix, 0, abtMatrix.GetLength(0));
                        fontHeadData.FontCount++;
                    }
                    Application.DoEvents();
                }

                // The second level adds 32 rows of 94 codes. Level one totals 95 + 94 × (3 + 2 +
                // 40) = 4325 glyphs; level two totals 4325 + 3008 = 7333.
                if (cboChineseLevel.SelectedIndex == 1)
                {
                    for (byte byFirstByte = 0xD8; byFirstByte <= 0xF7; byFirstByte++)
                    {
                        for (byte byLastByte = 0xA1; byLastByte <= 0xFE; byLastByte++)
                        {
                            int iStrDrewLen = 0;
                            byte[] abt = { byFirstByte, byLastByte };

                            Bitmap bmp = CreateStringBitmap(Encoding.Default.GetString(abt), ft, sz, out iStrDrewLen);
                            byte[] abtMatrix = GetBytesFromBitmap(bmp);
                            bmp.Dispose();
                            fs.Write(abtMatrix, 0, abtMatrix.GetLength(0));
                            fontHeadData.FontCount++;
                        }
                        Application.DoEvents();
                    }
                }
                // The header is rewritten in place with the final FontCount; it keeps its 42-byte
                // size, so no glyph data is touched.
                fs.Seek(0, SeekOrigin.Begin);
                abtFontHeadData = Common.ObjectToBytes(fontHeadData);
                fs.Write(abtFontHeadData, 0, abtFontHeadData.GetLength(0));
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, CommonRes.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // Runs after success, failure and early return alike; an exception leaves a partly
                // written file at the chosen path.
                fs.Flush();
                fs.Close();
                fs.Dispose();
                this.btnCreate.Enabled = true;
                this.gbParams.Enabled = true;
                this.gbFontTest.Enabled = true;
                this.grbWait.Style = ProgressBarStyle.Blocks;
            }
            MessageBox.Show(CommonRes.FontCreateSuccess, CommonRes.Info, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region 获取字符的字模偏移量 GetMatrixOffest
        /// <summary>
        /// Returns a code's glyph position by summing the sizes of every block written before it,
        /// or -1 for 0 and for codes between the written ranges. Example at 16×16: code 0x41 gives
        /// 42 + 33 × 16 = 570; 0xA1A1 gives 42 + 95 × 16 = 1562; 0xB0A1 gives 1562 + (3 + 2) × 94 ×
        /// 32 = 16602.
        /// </summary>
        private int GetMatrixOffest(byte FontWidth, byte FontHeight, ushort WordHex)
        {
            int FontHeadDataSize = Marshal.SizeOf(typeof(Font_Head_Data));
            // Evaluated left to right: for width 16, 16 / 2 * 16 / 8 = 16 bytes per half-width
            // glyph, and full width gives 32.
            int iHalfWidthLen = FontWidth / 2 * FontHeight / 8;
            int iFullWidthLen = FontWidth * FontHeight / 8;
            if (WordHex == 0)
            {
                return -1;
            }
            else if (WordHex <= 126)
            {
                return FontHeadDataSize + (WordHex - 32) * iHalfWidthLen;
            }
            else if (0xA1A1 <= WordHex && WordHex <= 0xA3FE)
            {
                // The high byte picks the row within the block and the low byte minus 0xA1 picks
                // the cell, with 94 cells per row.
                return FontHeadDataSize + (127 - 32) * iHalfWidthLen + ((WordHex >> 8) - 0xA1) * 94 * iFullWidthLen + ((WordHex & 0xFF) - 0xA1) * iFullWidthLen;
            }
            else if (0xA6A1 <= WordHex && WordHex <= 0xA7FE)
            {
                return FontHeadDataSize + (127 - 32) * iHalfWidthLen + (0xA3 - 0xA1 + 1) * 94 * iFullWidthLen + ((WordHex >> 8) - 0xA6) * 94 * iFullWidthLen + ((WordHex & 0xFF) - 0xA1) * iFullWidthLen;
            }
            else if (0xB0A1 <= WordHex && WordHex <= 0xD7FE)
            {
                return FontHeadDataSize + (127 - 32) * iHalfWidthLen + (0xA3 - 0xA1 + 1) * 94 * iFullWidthLen + (0xA7 - 0xA6 + 1) * 94 * iFullWidthLen + ((WordHex >> 8) - 0xB0) * 94 * iFullWidthLen + ((WordHex & 0xFF) - 0xA1) * iFullWidthLen;
            }
            else if (0xD8A1 <= WordHex && WordHex <= 0xF7FE)
            {
                // For a level-one file this still returns a position, but it lies past the end of
                // the file, so the read in GetMatrix comes up short and yields null.
                return FontHeadDataSize + (127 - 32) * iHalfWidthLen + (0xA3 - 0xA1 + 1) * 94 * iFullWidthLen + (0xA7 - 0xA6 + 1) * 94 * iFullWidthLen + (0xD7 - 0xB0 + 1) * 94 * iFullWidthLen + ((WordHex >> 8) - 0xD8) * 94 * iFullWidthLen + ((WordHex & 0xFF) - 0xA1) * iFullWidthLen;
            }
            return -1;
        }
        #endregion

        #region GDI+生成文字的点阵图片 CreateStringBitmap
        /// <summary>
        /// Draws str in black on a white bitmap of BmpSize, wrapping when a line grows wider than
        /// the bitmap and stopping when the next line would pass the bottom by more than 4 pixels;
        /// StrDrewLen tells how far drawing got. A single character, as callers here pass, is
        /// always drawn once, clipped if too wide.
        /// </summary>
        private Bitmap CreateStringBitmap(string str, Font font, Size BmpSize, out int StrDrewLen)
        {
            StrDrewLen = 0;
            // Gives null for an empty string; GetBytesFromBitmap passes that null through.
            if (str == "") return null;

            Bitmap BmpStr = new Bitmap(BmpSize.Width, BmpSize.Height);
            Graphics g = Graphics.FromImage(BmpStr);
            StringFormat sf = StringFormat.GenericTypographic;

            // Below 24 pt glyphs are drawn one bit per pixel for crisp 16×16 output; at 24 pt
            // ClearType smoothing is used, and GetBytesFromBitmap then counts every tinted edge
            // pixel as set.
            if (font.Size < 24)
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;   //关闭抗锯齿
            }
            else
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;                  //默认抗锯齿
            }
            g.FillRectangle(Brushes.White, new Rectangle(new Point(0, 0), BmpSize));

            bool blFix = false;
            // At exactly 24 pt each draw first decrements iDrewPosY, lifting the glyph one pixel
            // inside the 32-pixel cell.
            if (font.Size == 24) blFix = true;
            str = str.Replace("\r", "");
            int iDrewPosY = 0;
            int iDrewPosX = 0;
            int iLineBreak = 0;
            for (int si = 0; si < str.Length; si++)
            {
                bool blIsLineBreak = false;
                if (str[si] == '\n')
                {
                    blIsLineBreak = true;
                    iLineBreak++;
                }

                // At a line break the \n itself is left out of the segment; otherwise the segment
                // runs from the line start through the current character.
                string s = str.Substring(iDrewPosX, (blIsLineBreak ? si - iDrewPosX : si - iDrewPosX + 1));

                #region 获取字符串宽度
                Size sz = TextRenderer.MeasureText(g, s, font, BmpSize, TextFormatFlags.NoPadding);         //获取字符串宽度
                SizeF szf = g.MeasureString(s, font, new PointF(0, 0), sf);
                // The width comes from MeasureString with GenericTypographic, rounded up: 7.3
                // becomes 8, 7.0 stays 7. Only the height from TextRenderer.MeasureText is kept.
                double fract = Math.Truncate(szf.Width);
                sz.Width = Convert.ToInt32((szf.Width - fract) > 0 ? fract + 1 : fract);
                #endregion

                // The first line is always drawn, whatever its height.
                if (iDrewPosY + sz.Height > BmpSize.Height + 4 && iDrewPosY > 0)
                {
                    break;
                }
                if (blIsLineBreak)
                {
                    g.DrawString(s, font, Brushes.Black, new PointF(0, blFix ? --iDrewPosY : iDrewPosY), sf);
                    iDrewPosY += sz.Height;
                    iDrewPosX = si + 1;
                    StrDrewLen = si + 1 + iLineBreak;
                }
                else if (sz.Width > BmpSize.Width)
                {
                    // Backs up one character so the line ends before the one that overflowed;
                    // iDrewPosX then points at that character, which starts the next line.
                    si--;
                    s = str.Substring(iDrewPosX, si - iDrewPosX + 1);
                    // An empty segment means one character alone is already too wide; it is drawn
                    // by itself instead of being retried forever.
                    if (s == "")
                    {
                        si++;
                        s = str[si].ToString();
                    }

                    g.DrawString(s, font, Brushes.Black, new PointF(0, blFix ? --iDrewPosY : iDrewPosY), sf);
                    iDrewPosY += sz.Height;
                    iDrewPosX = si + 1;
                    StrDrewLen = si + 1 + iLineBreak;
                }
                else if (si == str.Length - 1)
                {
                    s = str.Substring(iDrewPosX, si - iDrewPosX + 1);
                    g.DrawString(s, font, Brushes.Black, new PointF(0, blFix ? --iDrewPosY : iDrewPosY), sf);
                    // StrDrewLen is the index after the last drawn character plus the number of \n
                    // seen.
                    StrDrewLen = si + 1 + iLineBreak;
                    break;
                }
            }
            g.Dispose();
            return BmpStr;
        }
        #endregion

        #region 从GDI+中生成的点阵图中截取字模 GetBytesFromBitmap
        /// <summary>
        /// Packs the bitmap row by row, left to right, one bit per pixel with the most significant
        /// bit first; any pixel that is not opaque white becomes 1. DrawMatrix reads bits in this
        /// same order.
        /// </summary>
        private byte[] GetBytesFromBitmap(Bitmap bmp)
        {
            if (bmp == null) return null;

            // Rounds up to whole bytes; a new array starts zeroed, so only set bits are written.
            // An 8×16 bitmap gives 16 bytes.
            byte[] abtMatrix = new byte[bmp.Width * bmp.Height / 8 + ((bmp.Width * bmp.Height % 8) > 0 ? 1 : 0)];  //置为0
            int iBptPos = 0;
            for (int y = 0; y < bmp.Height; y++)        //竖
            {
                for (int x = 0; x < bmp.Width; x++)     //横
                {
                    if (bmp.GetPixel(x, y) != Color.FromArgb(255, 255, 255))    //判断是否为白色，白色代表0，否则为1
                    {
                        iBptPos = y * bmp.Width + x;                            //字模的黑点的位置
                        // Example at width 8: pixel (3, 1) is bit position 11, so byte 1 gets mask
                        // 0x01 << (8 − 4) = 0x10.
                        abtMatrix[iBptPos / 8] |= (byte)(0x01 << (8 - (iBptPos % 8 + 1)));
                    }
                }
            }
            return abtMatrix;
        }
        #endregion

        #region 功能按钮【选择字库】的响应事件 btnLoadFont_Click
        /// <summary>
        /// Path of the loaded test file; empty until a file is chosen, which btnShowTest_Click
        /// checks.
        /// </summary>
        string sTestFontPath = "";
        private void btnLoadFont_Click(object sender, EventArgs e)
        {
            openFileDialog.InitialDirectory = Settings.Default.InitDirectory;
            openFileDialog.ShowDialog();
            // The dialog result is not read; an empty FileName is what ends the method here.
            if (openFileDialog.FileName == "")
            {
                return;
            }
            sTestFontPath = openFileDialog.FileName;
            lblTestFont.Text = Path.GetFileName(openFileDialog.FileName);

            FileStream fs = null;
            try
            {
                fs = new FileStream(sTestFontPath, FileMode.Open, FileAccess.Read);
                fs.Seek(0, SeekOrigin.Begin);
                Font_Head_Data fontHeadData = new Font_Head_Data();
                // Reads the 42-byte header only to show FontCount beside the file name.
                byte[] abtFontHeadFontInfo = new byte[Marshal.SizeOf(fontHeadData)];
                fs.Read(abtFontHeadFontInfo, 0, abtFontHeadFontInfo.GetLength(0));
                fontHeadData = (Font_Head_Data)Common.BytesToObject(abtFontHeadFontInfo, typeof(Font_Head_Data));
                lblTestFont.Text += string.Format(" ({0}字)", fontHeadData.FontCount);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, CommonRes.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
                // The show button is enabled even when reading the header failed, since
                // sTestFontPath is already set by then.
                btnShowTest.Enabled = true;
            }
        }
        #endregion

        #region 功能按钮【显示】的响应事件 btnShowTest_Click
        private void btnShowTest_Click(object sender, EventArgs e)
        {
            if (sTestFontPath == "")
            {
                Common.ShowTip(btnLoadFont, Common.TipType.Info, CommonRes.TipSelectFont);
                return;
            }
            if (tbTestWord.Text == "")
            {
                Common.ShowTip(tbTestWord, Common.TipType.Info, CommonRes.TipEmpty);
                return;
            }

            tbWordMatrix.Clear();
            // Turns the typed character into the key GetMatrixOffest uses. On a little-endian
            // machine, two bytes B0 A1 are reversed to A1 B0 and read as 0xB0A1; a single byte
            // 0x41 is padded to 41 00 and read as 0x0041.
            byte[] abtStr = Encoding.Default.GetBytes(tbTestWord.Text);
            Array.Reverse(abtStr);
            Array.Resize<byte>(ref abtStr, 2);

            Size szFont;
            byte[] abtMatrix = GetMatrix(sTestFontPath, BitConverter.ToUInt16(abtStr, 0), out szFont);
            if (abtMatrix == null) return;
            DrawMatrix(abtMatrix, szFont);
            tbWordMatrix.Text = Common.BytesToHexStr(abtMatrix, abtMatrix.GetLength(0));
            tbTestWord.Focus();
        }
        #endregion

        #region 获取文字字模 GetMatrix
        /// <summary>
        /// Reads one code's glyph, taking width and height from header bytes 35 and 36, and returns
        /// szFont as the drawn size. Once the file is open, every path, including early null
        /// returns, closes it and re-enables btnShowTest in finally.
        /// </summary>
        private byte[] GetMatrix(string sFontFilePath, ushort uiWordHex, out Size szFont)
        {
            szFont = new Size(0, 0);
            if (sFontFilePath.Trim() == "" || uiWordHex == 0)
            {
                return null;
            }
            btnShowTest.Enabled = false;
            FileStream fs = null;
            try
            {
                fs = new FileStream(sFontFilePath, FileMode.Open, FileAccess.Read);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, CommonRes.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnShowTest.Enabled = true;
                return null;
            }
            try
            {
                // 35 = 3 identity bytes + 32 name bytes, the offset of Width in the packed header.
                fs.Seek(35, SeekOrigin.Begin);
                byte[] abtFontWidthAndHeight = new byte[2];
                if (fs.Read(abtFontWidthAndHeight, 0, 2) != 2)
                {
                    return null;
                }
                szFont.Width = abtFontWidthAndHeight[0];
                szFont.Height = abtFontWidthAndHeight[1];

                // At 16×16 a code below 127 reads 16 bytes and any other code reads 32.
                int iByteLen = (uiWordHex < 127) ? (szFont.Width / 2 * szFont.Height / 8) : (szFont.Width * szFont.Height / 8);
                byte[] abtMatrix = new byte[iByteLen];

                int iIndex = GetMatrixOffest((byte)szFont.Width, (byte)szFont.Height, uiWordHex);
                if (iIndex == -1)
                {
                    return null;
                }
                // Halved only after the offset is computed, because GetMatrixOffest needs the full
                // width from the header.
                szFont.Width = (uiWordHex < 127) ? (szFont.Width / 2) : szFont.Width;
                fs.Seek(iIndex, SeekOrigin.Begin);
                // A short read, as when the file ends before the requested block, returns null
                // without a message.
                if (fs.Read(abtMatrix, 0, iByteLen) != iByteLen)
                {
                    return null;
                }
                return abtMatrix;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, CommonRes.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                fs.Close();
                fs.Dispose();
                btnShowTest.Enabled = true;
            }
        }
        #endregion

        #region 绘制文字字模 DrawMatrix
        /// <summary>
        /// Prints rows of ● for set bits and ○ for clear ones; szFont.Width must already be halved
        /// for half-width glyphs, or the bits are split into rows of the wrong length.
        /// </summary>
        private void DrawMatrix(byte[] abtMatrix, Size szFont)
        {
            tbMatrix.Clear();
            if (abtMatrix == null)
            {
                return;
            }
            for (int y = 0; y < szFont.Height; y++)
            {
                for (int x = 0; x < szFont.Width; x++)
                {
                    // The bit position is W·y + x; the byte index is that divided by 8, and
                    // iOffest is the 1-based bit counted from the left.
                    int iIndex = (szFont.Width * y + x) / 8;
                    int iOffest = (szFont.Width * y + x) % 8 + 1;
                    tbMatrix.Text += ((abtMatrix[iIndex] & (0x01 << (8 - iOffest))) > 0) ? "●" : "○";
                }
                tbMatrix.Text += "\r\n";
            }
        }
        #endregion

        #region 字库参数：[控件] cboFont_SelectedIndexChanged
        /// <summary>
        /// Shared by cboFont, cboSize and cboChineseLevel through InitializeComponent, so the box
        /// is taken from sender.
        /// </summary>
        private void cboFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any change to font, size or level clears the save path, so the file name built in
            // btnSavePos_Click always matches the current options. The choice is written to Settings
            // here, because a DropDownList raises no TextChanged for its Text binding under Mono.
            ((ComboBox)sender).DataBindings["Text"].WriteValue();
            this.tbSavePos.Clear();
        }
        #endregion

    }
}
