// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which Mono
// does not implement; only what PELLARIA's chart forms use. The control and its painting.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private bool repaintPending;

        public Chart()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            ChartAreas = new ChartElementCollection<ChartArea>(this);
            Legends = new ChartElementCollection<Legend>(this);
            Series = new SeriesCollection(this);
        }

        public ChartElementCollection<ChartArea> ChartAreas { get; }
        public ChartElementCollection<Legend> Legends { get; }
        public SeriesCollection Series { get; }
        public Color BorderlineColor { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            Repaint();
        }

        // Called on every element change: one Invalidate until the next paint keeps adding
        // thousands of points cheap; nothing happens before the handle exists.
        internal void Repaint()
        {
            if (!repaintPending && IsHandleCreated)
            {
                repaintPending = true;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            repaintPending = false;
            base.OnPaint(e);
            // Only ChartAreas[0] and Legends[0] are painted, and every series is drawn in that one
            // area, unlike the .NET chart control, which draws each chart area with its assigned
            // series and each legend.
            if (ChartAreas.Count == 0)
            {
                return;
            }
            Graphics g = e.Graphics;
            ChartArea area = ChartAreas[0];
            RectangleF plot = area.PlotRect(ClientSize);
            if (!area.BackColor.IsEmpty)
            {
                using (SolidBrush brush = new SolidBrush(area.BackColor))
                {
                    g.FillRectangle(brush, plot);
                }
            }
            GraphicsState state = g.Save();
            g.SetClip(plot);
            for (int i = 0; i < Series.Count; i++)
            {
                if (Series[i].Enabled)
                {
                    DrawSeries(g, Series[i], area, plot);
                }
            }
            g.Restore(state);
            DrawAxis(g, area.AxisX, plot);
            DrawAxis(g, area.AxisY, plot);
            if (Legends.Count > 0 && Legends[0].Enabled)
            {
                DrawLegend(g, Legends[0]);
            }
        }

        private static void DrawSeries(Graphics g, Series series, ChartArea area, RectangleF plot)
        {
            Color color = series.DrawColor;
            area.AxisX.GetScale(out double x0, out double x1, out double xStep);
            area.AxisY.GetScale(out double y0, out double y1, out double yStep);
            double X(DataPoint p) => area.AxisX.ToPixel(p.XValue, plot, x0, x1);
            double Y(double v) => area.AxisY.ToPixel(v, plot, y0, y1);
            double Bar(double v) => Math.Max(plot.Top - 1, Math.Min(plot.Bottom + 1, Y(v)));
            IList<DataPoint> points = series.Points;
            using (SolidBrush brush = new SolidBrush(color))
            using (Pen pen = new Pen(color, Math.Max(series.BorderWidth, 1)))
            {
                // Only Column, Line and Point types are drawn here; any other ChartType shows only
                // circle markers, if set, whereas the .NET control renders each type.
                if (series.ChartType == SeriesChartType.Column)
                {
                    // Bars fill the mean x step (the histogram's bucket); below a pixel they are one pixel wide.
                    int n = points.Count;
                    // Bars fill the whole mean step and touch, unlike the .NET default column
                    // width of 0.8 of the interval. For example, 101 points spread from pixel 100
                    // to pixel 600 give (600 − 100) / 100 = 5 pixels per bar.
                    double width = n < 2 ? 1 : Math.Max(1, Math.Abs(X(points[n - 1]) - X(points[0])) / (n - 1));
                    double zero = Bar(0);
                    foreach (DataPoint p in points)
                    {
                        double x = X(p), y = Bar(p.YValues[0]);
                        if (!p.IsEmpty && x + width >= plot.Left && x - width <= plot.Right)
                        {
                            brush.Color = p.Color.IsEmpty ? color : p.Color;
                            g.FillRectangle(brush, (float)(x - width / 2), (float)Math.Min(y, zero), (float)width, (float)Math.Abs(zero - y));
                        }
                    }
                }
                else if (series.ChartType == SeriesChartType.Line && series.BorderWidth > 0)
                {
                    // A segment joins each pair of neighbouring points; an empty point breaks the line.
                    for (int i = 1; i < points.Count; i++)
                    {
                        DataPoint a = points[i - 1], b = points[i];
                        if (!a.IsEmpty && !b.IsEmpty)
                        {
                            pen.Color = b.Color.IsEmpty ? color : b.Color;
                            DrawLine(g, pen, X(a), Y(a.YValues[0]), X(b), Y(b.YValues[0]), plot);
                        }
                    }
                }
                // Other marker styles draw nothing, or a circle on a Point chart, unlike the .NET
                // control, which draws each marker shape.
                if (series.MarkerStyle == MarkerStyle.Circle || series.ChartType == SeriesChartType.Point)
                {
                    float size = Math.Max(series.MarkerSize, 1);
                    RectangleF wide = RectangleF.Inflate(plot, size, size);
                    foreach (DataPoint p in points)
                    {
                        float x = (float)X(p), y = (float)Y(p.YValues[0]);
                        if (!p.IsEmpty && wide.Contains(x, y))
                        {
                            brush.Color = !p.MarkerColor.IsEmpty ? p.MarkerColor : !series.MarkerColor.IsEmpty ? series.MarkerColor
                                : !p.Color.IsEmpty ? p.Color : color;
                            g.FillEllipse(brush, x - size / 2, y - size / 2, size, size);
                        }
                    }
                }
            }
        }

        // Draws the part of a segment inside r (Liang-Barsky), so far-off points stay exact.
        private static void DrawLine(Graphics g, Pen pen, double x0, double y0, double x1, double y1, RectangleF r)
        {
            double t0 = 0, t1 = 1, dx = x1 - x0, dy = y1 - y0;
            double[] p = { -dx, dx, -dy, dy };
            double[] q = { x0 - r.Left, r.Right - x0, y0 - r.Top, r.Bottom - y0 };
            for (int i = 0; i < 4; i++)
            {
                if (p[i] == 0)
                {
                    if (q[i] < 0)
                    {
                        return;
                    }
                }
                else if (p[i] < 0)
                {
                    t0 = Math.Max(t0, q[i] / p[i]);
                }
                else
                {
                    t1 = Math.Min(t1, q[i] / p[i]);
                }
            }
            if (t0 <= t1)
            {
                g.DrawLine(pen, (float)(x0 + t0 * dx), (float)(y0 + t0 * dy), (float)(x0 + t1 * dx), (float)(y0 + t1 * dy));
            }
        }

        // Axis line at the bottom (X) or left (Y) of the plot, with a tick and label every interval.
        private void DrawAxis(Graphics g, Axis axis, RectangleF plot)
        {
            axis.GetScale(out double min, out double max, out double step);
            step *= Math.Max(1, Math.Ceiling((max - min) / step / 100));
            int digits = Math.Max(0, Math.Min(15, 3 - (int)Math.Floor(Math.Log10(step))));
            using (Pen pen = new Pen(axis.LineColor))
            using (SolidBrush brush = new SolidBrush(axis.LabelStyle.ForeColor))
            using (StringFormat format = new StringFormat())
            {
                Font font = axis.LabelStyle.Font ?? Font;
                if (axis.IsY)
                {
                    g.DrawLine(pen, plot.Left, plot.Top, plot.Left, plot.Bottom);
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Center;
                }
                else
                {
                    g.DrawLine(pen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                    format.Alignment = StringAlignment.Center;
                }
                for (long i = (long)Math.Ceiling(min / step - 1e-9); i * step <= max + step * 1e-9; i++)
                {
                    double v = Math.Round(i * step, digits);
                    float at = (float)axis.ToPixel(v, plot, min, max);
                    string text = v.ToString(axis.LabelStyle.Format);
                    if (axis.IsY)
                    {
                        g.DrawLine(pen, plot.Left - 5, at, plot.Left, at);
                        g.DrawString(text, font, brush, plot.Left - 6, at, format);
                    }
                    else
                    {
                        g.DrawLine(pen, at, plot.Bottom, at, plot.Bottom + 5);
                        g.DrawString(text, font, brush, at, plot.Bottom + 6, format);
                    }
                }
            }
        }

        // Lists the enabled series marked IsVisibleInLegend, at Legend.Position (percent of the
        // control) or, when that is automatic, in the top right corner.
        private void DrawLegend(Graphics g, Legend legend)
        {
            List<int> items = new List<int>();
            float width = 0;
            Font font = legend.Font ?? Font;
            for (int i = 0; i < Series.Count; i++)
            {
                if (Series[i].Enabled && Series[i].IsVisibleInLegend)
                {
                    items.Add(i);
                    width = Math.Max(width, g.MeasureString(Series[i].Name ?? "", font).Width + 40);
                }
            }
            if (items.Count == 0)
            {
                return;
            }
            float line = font.GetHeight(g) + 4, height = items.Count * line + 8;
            Size size = ClientSize;
            ElementPosition position = legend.Position;
            // An automatic legend is painted over the plot, 10 pixels from the top right, without
            // shrinking the plot, whereas the .NET control by default docks it beside the chart
            // area.
            float x = position.Auto ? size.Width - width - 10 : Math.Min(position.X * size.Width / 100f, size.Width - width - 1);
            float y = position.Auto ? 10 : position.Y * size.Height / 100f;
            using (SolidBrush brush = new SolidBrush(legend.BackColor))
            using (Pen pen = new Pen(legend.BorderColor))
            using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center })
            {
                if (!legend.BackColor.IsEmpty)
                {
                    g.FillRectangle(brush, x, y, width, height);
                }
                if (!legend.BorderColor.IsEmpty && legend.BorderDashStyle != ChartDashStyle.NotSet)
                {
                    g.DrawRectangle(pen, x, y, width, height);
                }
                y += 4 + line / 2;
                foreach (int i in items)
                {
                    brush.Color = Series[i].DrawColor;
                    g.FillRectangle(brush, x + 8, y - 3, 16, 6);
                    brush.Color = legend.ForeColor;
                    g.DrawString(Series[i].Name ?? "", font, brush, x + 32, y, format);
                    y += line;
                }
            }
        }
    }
}
