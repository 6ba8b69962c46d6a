/*
 * A button clipped to a rounded rectangle. On every paint, OnPaint builds a path with 10-pixel
 * corner arcs and sets it as the control's Region, so drawing and clicks outside the corners are
 * cut off. It then draws the outline in the system control color.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;

namespace OutlookAddIn2010.Theme
{
    class RoundButton : Button
    {
        #region Method

        /// <summary>
        /// 取得路徑
        /// </summary>
        /// <param name="Rect">矩形</param>
        /// <param name="radius">角落半徑</param>
        /// <returns>路徑</returns>
        private GraphicsPath GetRoundPath(RectangleF Rect, int radius)
        {
            // r2 is half the arc size, the point where each straight edge meets its arc; a radius
            // of 10 gives an r2 of 5.
            float r2 = radius / 2f;
            GraphicsPath GraphPath = new GraphicsPath();

            GraphPath.AddArc(Rect.X, Rect.Y, radius, radius, 180, 90);
            // The edges use Width and Height as the far coordinates, which match the arcs only
            // because OnPaint passes a rectangle starting at 0,0.
            GraphPath.AddLine(Rect.X + r2, Rect.Y, Rect.Width - r2, Rect.Y);
            GraphPath.AddArc(Rect.X + Rect.Width - radius, Rect.Y, radius, radius, 270, 90);
            GraphPath.AddLine(Rect.Width, Rect.Y + r2, Rect.Width, Rect.Height - r2);
            GraphPath.AddArc(Rect.X + Rect.Width - radius, Rect.Y + Rect.Height - radius,
                             radius, radius, 0, 90);
            GraphPath.AddLine(Rect.Width - r2, Rect.Height, Rect.X + r2, Rect.Height);
            GraphPath.AddArc(Rect.X, Rect.Y + Rect.Height - radius, radius, radius, 90, 90);
            GraphPath.AddLine(Rect.X, Rect.Height - r2, Rect.X, Rect.Y + r2);
            GraphPath.CloseFigure();
            return GraphPath;
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            //呼叫GetRoundPath方法
            RectangleF Rect = new RectangleF(0, 0, Width, Height);

            GraphicsPath GraphPath = GetRoundPath(Rect, 10);
            // The Region is rebuilt on each paint, so a resized button gets a matching shape when
            // it next repaints.
            Region = new Region(GraphPath);
            //繪製控制項外觀
            using (Pen DrawPen = new Pen(SystemColors.Control, 1.9f))
            {
                DrawPen.Alignment = PenAlignment.Inset;
                e.Graphics.DrawPath(DrawPen, GraphPath);
            }
            GraphPath.Dispose();
        }
    }
}
