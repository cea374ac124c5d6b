// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which Mono
// does not implement; only what PELLARIA's chart forms use. The chart elements; Chart.cs paints them.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Point,
        Line,
        Column
    }

    public enum MarkerStyle
    {
        None,
        Circle
    }

    public enum ChartDashStyle
    {
        NotSet,
        Solid
    }

    public enum LegendItemOrder
    {
        SameAsSeriesOrder
    }

    // Parent is the chart or the element holding this one; a change repaints that chart.
    public abstract class ChartElement
    {
        internal object Parent;

        internal Chart Host
        {
            get { return HostOf(Parent); }
        }

        internal static Chart HostOf(object parent)
        {
            return parent as Chart ?? (parent as ChartElement)?.Host;
        }

        internal void Set<T>(ref T field, T value)
        {
            field = value;
            Host?.Repaint();
        }
    }

    public class ChartElementCollection<T> : Collection<T> where T : ChartElement
    {
        private readonly object parent;

        internal ChartElementCollection(object parent)
        {
            this.parent = parent;
        }

        protected override void InsertItem(int index, T item)
        {
            item.Parent = parent;
            base.InsertItem(index, item);
            ChartElement.HostOf(parent)?.Repaint();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            ChartElement.HostOf(parent)?.Repaint();
        }
    }

    // Position in percent of the chart control; used only when Auto is false.
    public class ElementPosition : ChartElement
    {
        private bool auto = true;
        private float x, y, width, height;

        public bool Auto { get => auto; set => Set(ref auto, value); }
        public float X { get => x; set => Set(ref x, value); }
        public float Y { get => y; set => Set(ref y, value); }
        public float Width { get => width; set => Set(ref width, value); }
        public float Height { get => height; set => Set(ref height, value); }
    }

    public class LabelStyle : ChartElement
    {
        private Color foreColor = Color.Black;
        private string format = "";

        public Font Font { get; set; }
        public Color ForeColor { get => foreColor; set => Set(ref foreColor, value); }
        public string Format { get => format; set => Set(ref format, value); }
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
    }

    public class TickMark
    {
        public Color LineColor { get; set; } = Color.Black;
    }

    public class Axis : ChartElement
    {
        private double minimum = double.NaN, maximum = double.NaN, interval = double.NaN;
        private Color lineColor = Color.Black;

        internal Axis(ChartArea area, bool isY)
        {
            Parent = area;
            IsY = isY;
            LabelStyle = new LabelStyle { Parent = this };
        }

        internal bool IsY { get; }
        public LabelStyle LabelStyle { get; }
        public Grid MajorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
        public bool IsLabelAutoFit { get; set; } = true;
        public Color TitleForeColor { get; set; } = Color.Black;
        public Color LineColor { get => lineColor; set => Set(ref lineColor, value); }

        // NaN means automatic: Interval is then chosen from the range, and reading Minimum or
        // Maximum gives the limit taken from the data.
        public double Interval { get => interval; set => Set(ref interval, value); }
        public double Minimum { get => Limit(true); set => Set(ref minimum, value); }
        public double Maximum { get => Limit(false); set => Set(ref maximum, value); }

        private double Limit(bool lower)
        {
            GetScale(out double min, out double max, out double step);
            return lower ? (double.IsNaN(minimum) ? min : minimum) : (double.IsNaN(maximum) ? max : maximum);
        }

        // Pixel position relative to the chart control to axis value: the exact inverse of ToPixel.
        public double PixelPositionToValue(double position)
        {
            Chart chart = Host;
            RectangleF r = ((ChartArea)Parent).PlotRect(chart == null ? Size.Empty : chart.ClientSize);
            GetScale(out double min, out double max, out double step);
            if (IsY)
            {
                return max - (position - r.Top) * (max - min) / r.Height;
            }
            return min + (position - r.Left) * (max - min) / r.Width;
        }

        internal double ToPixel(double value, RectangleF r, double min, double max)
        {
            if (IsY)
            {
                return r.Top + (max - value) * r.Height / (max - min);
            }
            return r.Left + (value - min) * r.Width / (max - min);
        }

        // Limits and label interval as drawn. Automatic limits come from the non-empty points of the
        // enabled series, rounded outwards to a round step; Y always includes 0 and gets 5 % head room.
        internal void GetScale(out double min, out double max, out double step)
        {
            double lo = double.PositiveInfinity, hi = double.NegativeInfinity;
            Chart chart = Host;
            if (chart != null && (double.IsNaN(minimum) || double.IsNaN(maximum)))
            {
                foreach (Series series in chart.Series)
                {
                    if (!series.Enabled)
                    {
                        continue;
                    }
                    foreach (DataPoint point in series.Points)
                    {
                        double v = IsY ? point.YValues[0] : point.XValue;
                        if (!point.IsEmpty && Math.Abs(v) <= double.MaxValue)
                        {
                            lo = Math.Min(lo, v);
                            hi = Math.Max(hi, v);
                        }
                    }
                }
            }
            if (lo > hi)
            {
                lo = 0;
                hi = 1;
            }
            if (IsY)
            {
                lo = Math.Min(lo, 0);
                hi += (hi - lo) * 0.05;
            }
            if (hi <= lo)
            {
                hi = lo + 1;
            }
            // Whole steps from 1 up keep an automatic Y maximum a whole number (counts).
            step = IsY && hi >= 1 ? Math.Max(1, Round((hi - lo) / 6)) : Round((hi - lo) / 6);
            min = double.IsNaN(minimum) ? Math.Floor(lo / step) * step : minimum;
            max = double.IsNaN(maximum) ? Math.Ceiling(hi / step) * step : maximum;
            if (!(max > min))
            {
                max = min + 1;
            }
            step = interval > 0 ? interval : Round((max - min) / 6);
        }

        private static double Round(double x)
        {
            double e = Math.Pow(10, Math.Floor(Math.Log10(x)));
            double f = x / e;
            return (f < 1.5 ? 1 : f < 3 ? 2 : f < 7 ? 5 : 10) * e;
        }
    }

    public class ChartArea : ChartElement
    {
        private Color backColor;

        public ChartArea()
        {
            AxisX = new Axis(this, false);
            AxisY = new Axis(this, true);
            InnerPlotPosition = new ElementPosition { Parent = this };
        }

        public string Name { get; set; }
        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public ElementPosition InnerPlotPosition { get; }
        public Color BackColor { get => backColor; set => Set(ref backColor, value); }

        // Automatic limits are worked out whenever they are read, so this only repaints.
        public void RecalculateAxesScale()
        {
            Host?.Repaint();
        }

        // Plot area in pixels: InnerPlotPosition in percent of the control, or a fixed margin.
        internal RectangleF PlotRect(Size size)
        {
            ElementPosition p = InnerPlotPosition;
            // The library measures InnerPlotPosition in percent of its chart area, but this stub
            // measures it in percent of the whole control. The library lays out an automatic
            // position itself, while this stub uses fixed margins of 60, 10, 15 and 30 pixels.
            RectangleF r = p.Auto
                ? new RectangleF(60, 10, size.Width - 75, size.Height - 40)
                : new RectangleF(p.X * size.Width / 100f, p.Y * size.Height / 100f, p.Width * size.Width / 100f, p.Height * size.Height / 100f);
            r.Width = Math.Max(r.Width, 1);
            r.Height = Math.Max(r.Height, 1);
            return r;
        }
    }

    public class Legend : ChartElement
    {
        private bool enabled = true;

        public Legend()
        {
            Position = new ElementPosition { Parent = this };
        }

        public string Name { get; set; }
        public bool Enabled { get => enabled; set => Set(ref enabled, value); }
        public ElementPosition Position { get; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public string DockedToChartArea { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
        public bool IsTextAutoFit { get; set; } = true;
        public LegendItemOrder LegendItemOrder { get; set; }
    }

    public class DataPointCustomProperties
    {
        public int BorderWidth { get; set; } = 1;
        public int LabelBorderWidth { get; set; } = 1;
        public int MarkerBorderWidth { get; set; } = 1;
    }

    public class Series : ChartElement
    {
        private SeriesChartType chartType = SeriesChartType.Column;
        private Color color, markerColor;
        private MarkerStyle markerStyle;
        private int markerSize = 5, borderWidth = 1;
        private bool enabled = true, isVisibleInLegend = true;

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public string CustomProperties { get; set; }
        public int YValuesPerPoint { get; set; } = 1;
        public int LabelBorderWidth { get; set; } = 1;
        public Color BorderColor { get; set; }
        public DataPointCustomProperties EmptyPointStyle { get; } = new DataPointCustomProperties();
        public DataPointCollection Points { get; }
        public SeriesChartType ChartType { get => chartType; set => Set(ref chartType, value); }
        public Color Color { get => color; set => Set(ref color, value); }
        public Color MarkerColor { get => markerColor; set => Set(ref markerColor, value); }
        public MarkerStyle MarkerStyle { get => markerStyle; set => Set(ref markerStyle, value); }
        public int MarkerSize { get => markerSize; set => Set(ref markerSize, value); }
        public int BorderWidth { get => borderWidth; set => Set(ref borderWidth, value); }
        public bool Enabled { get => enabled; set => Set(ref enabled, value); }
        public bool IsVisibleInLegend { get => isVisibleInLegend; set => Set(ref isVisibleInLegend, value); }

        internal Color DrawColor
        {
            // Every series left without a Color draws steel blue here, while the library's chart
            // gives such series different colors from its palette.
            get { return color.IsEmpty ? Color.SteelBlue : color; }
        }
    }

    public class SeriesCollection : ChartElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart)
        {
        }

        public Series Add(string name)
        {
            Series series = new Series { Name = name };
            Add(series);
            return series;
        }
    }

    public class DataPoint : ChartElement
    {
        private double xValue;
        private double[] yValues;
        private bool isEmpty;
        private Color color, markerColor;

        public DataPoint() : this(0, 0)
        {
        }

        public DataPoint(double xValue, double yValue)
        {
            this.xValue = xValue;
            yValues = new[] { yValue };
        }

        public double XValue { get => xValue; set => Set(ref xValue, value); }
        public double[] YValues { get => yValues; set => Set(ref yValues, value); }
        public bool IsEmpty { get => isEmpty; set => Set(ref isEmpty, value); }
        public Color Color { get => color; set => Set(ref color, value); }
        public Color MarkerColor { get => markerColor; set => Set(ref markerColor, value); }

        /// <summary>
        /// Takes exactly one Y value, while the library's SetValueXY accepts any number of Y
        /// values.
        /// </summary>
        public void SetValueXY(double xValue, double yValue)
        {
            this.xValue = xValue;
            Set(ref yValues, new[] { yValue });
        }
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        internal DataPointCollection(Series series) : base(series)
        {
        }

        /// <summary>
        /// Takes exactly one Y value, while the library's AddXY also accepts further Y values.
        /// </summary>
        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }
    }
}
