// Stand-in for the reporting product (GrapeCity ActiveReports, section reports), which no registry
// here serves. Only the members this project calls, under the product's names; not the product.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Document.Section;

namespace GrapeCity.ActiveReports.Viewer.Win
{
    // 1 ページずつ描くビューア（◀ ▶ ボタン、PageUp/PageDown/Home/End でページ送り）
    public class Viewer : Control
    {
        private SectionDocument mobjDocument;
        private int mintPage;
        private readonly Panel pnlBar = new Panel { Dock = DockStyle.Top, Height = 30 };
        private readonly Button btnPrev = new Button { Text = "◀", Left = 4, Top = 3, Width = 40, Height = 24, TabStop = false };
        private readonly Button btnNext = new Button { Text = "▶", Left = 48, Top = 3, Width = 40, Height = 24, TabStop = false };
        private readonly System.Windows.Forms.Label lblPage = new System.Windows.Forms.Label { Left = 96, Top = 7, Width = 120 };
        private readonly Dictionary<float, Font> mdicFont = new Dictionary<float, Font>();

        public Viewer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = Color.DimGray;
            pnlBar.BackColor = SystemColors.Control;
            pnlBar.Controls.AddRange(new Control[] { btnPrev, btnNext, lblPage });
            Controls.Add(pnlBar);
            btnPrev.Click += (s, e) => { Go(mintPage - 1); Focus(); };
            btnNext.Click += (s, e) => { Go(mintPage + 1); Focus(); };
        }

        public SectionDocument Document
        {
            get { return mobjDocument; }
            set { mobjDocument = value; Go(0); }
        }

        private void Go(int intPage)
        {
            int intCount = mobjDocument == null ? 0 : mobjDocument.Pages.Count;
            mintPage = Math.Max(0, Math.Min(intPage, intCount - 1));
            lblPage.Text = intCount == 0 ? "" : (mintPage + 1) + " / " + intCount;
            Invalidate();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.PageUp || keyData == Keys.PageDown || keyData == Keys.Home || keyData == Keys.End || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.PageDown) Go(mintPage + 1);
            else if (e.KeyCode == Keys.PageUp) Go(mintPage - 1);
            else if (e.KeyCode == Keys.Home) Go(0);
            else if (e.KeyCode == Keys.End) Go(int.MaxValue);
            base.OnKeyDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        // ページを枠いっぱいに縮尺して描く
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (mobjDocument == null || mobjDocument.Pages.Count == 0) return;
            Page page = mobjDocument.Pages[mintPage];
            var g = e.Graphics;
            float fltTop = pnlBar.Height + 10F;
            float fltZoom = Math.Min((Width - 20F) / page.mfltWidth, (Height - fltTop - 10F) / page.mfltHeight);
            if (fltZoom <= 0F) return;
            float fltX0 = (Width - page.mfltWidth * fltZoom) / 2F;
            g.FillRectangle(Brushes.White, fltX0, fltTop, page.mfltWidth * fltZoom, page.mfltHeight * fltZoom);
            using (var fmt = new StringFormat(StringFormat.GenericTypographic) { FormatFlags = StringFormatFlags.NoWrap })
            {
                foreach (Page.Item item in page.mlstItems)
                {
                    if (item.blnLine)
                    {
                        g.DrawLine(Pens.Black, fltX0 + item.fltX * fltZoom, fltTop + item.fltY * fltZoom,
                                   fltX0 + (item.fltX + item.fltW) * fltZoom, fltTop + (item.fltY + item.fltH) * fltZoom);
                        continue;
                    }
                    float fltX;
                    string strText = Page.strFit(item, out fltX);
                    if (strText.Length == 0) continue;
                    Font font = GetFont(item.fltSize * fltZoom / 72F);
                    float fltAscent = font.Size * font.FontFamily.GetCellAscent(FontStyle.Regular) / font.FontFamily.GetEmHeight(FontStyle.Regular);
                    float fltBase = (item.fltY + item.fltH / 2F) * fltZoom + item.fltSize * 0.35F * fltZoom / 72F;
                    // 1 文字ずつ幅を決めて置き、PDF と同じ並びにする
                    float fltPos = fltX0 + fltX * fltZoom;
                    foreach (char c in strText)
                    {
                        g.DrawString(c.ToString(), font, Brushes.Black, fltPos, fltTop + fltBase - fltAscent, fmt);
                        // Each character advances by the estimated em width from Page.fltEm rather
                        // than by the drawn glyph's measured width, so the viewer places text as
                        // the PDF output does, not as the real viewer would.
                        fltPos += Page.fltEm(c) * font.Size;
                    }
                }
            }
        }

        private Font GetFont(float fltPixel)
        {
            float fltKey = (float)Math.Round(fltPixel, 1);
            Font font;
            if (!mdicFont.TryGetValue(fltKey, out font))
            {
                // Every piece of text is drawn in IPAGothic at the item's size, whatever font the
                // report control named, unlike the ActiveReports viewer, which renders with the
                // report's fonts.
                font = new Font("IPAGothic", Math.Max(fltKey, 1F), GraphicsUnit.Pixel);
                mdicFont[fltKey] = font;
            }
            return font;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Font font in mdicFont.Values) font.Dispose();
                mdicFont.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
