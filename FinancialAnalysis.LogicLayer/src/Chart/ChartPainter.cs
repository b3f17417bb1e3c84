/*
 * Draws numeric series as a line chart on a WPF Canvas and returns it as a bitmap. Callers set the
 * configuration and the bottom labels first, then register the series. Registration builds one
 * adapter per series, computes the layout, scale and DPI, and creates the canvas. Paint does one
 * of three things: it rebuilds every element when _isDirty is set, re-renders the existing canvas
 * when only _needUpdateChart is set, and otherwise returns the cached bitmap. UpdateDiagramm sets
 * these flags when a series is shown or hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using LANBEREL.Utility.Extensions;

namespace FinancialAnalysis.LogicLayer.Chart
{
	public class ChartPainter : IChartPainter, IChartPainterConfigurator
	{
		private ChartConfiguration _config;
		/// <summary>
		/// Bottom-axis labels, one column each; series points are read by column position, so the
		/// label count drives both layout and indexing.
		/// </summary>
		private String[] _lowerScale;
		private Dictionary<DiagrammInfo, DiagrammAdapter> _diagramms;

		/// <summary>
		/// _isDirty asks for a full rebuild of the canvas children, while _needUpdateChart asks
		/// only for a re-render of the existing canvas; PrintChart clears both.
		/// </summary>
		private Boolean _isDirty;
		private Boolean _needUpdateChart;

		/// <summary>
		/// Last rendered bitmap, returned unchanged by Paint when neither flag is set.
		/// </summary>
		private RenderTargetBitmap _cache;

		private Canvas ChartHost { get; set; }

		private Double CanvasWidth { get { return _config.CanvasWidth; } }
		private Double CanvasHeight { get { return _config.CanvasHeight; } }
		private Thickness CanvasMargin { get { return _config.CanvasMargin; } }
		private Double TotalWidth { get { return _config.Width; } }
		private Double TotalHeight { get { return _config.Height; } }

		private Double BoundaryLineRatio { get { return _config.BoundaryLineRatio; } }
		private Double BoundaryLineOffsetRatio { get { return _config.BoundaryLineOffsetRatio; } }
		private Double TopPaddingRatio { get { return _config.TopPaddingRatio; } }
		private Double BottomPaddingRatio { get { return _config.BottomPaddingRatio; } }

		private Int32 RowsCount { get { return _config.RowsCount; } }

		private Style CoordinateGridStyle { get { return _config.CoordinateGridStyle; } }
		private Style ParamsStyle { get { return _config.ParamsStyle; } }

		private String ParamsFormat { get { return _config.ParamsFormat; } }

		private Brush CanvasBackground { get { return _config.Background; } }

		private String[] Years { get { return _lowerScale; } }
		private Int32 YearsCount { get { return Years.Length; } }

		private Double MinValue { get; set; }
		private Double MaxValue { get; set; }
		private Double ValueSegmentDelta { get; set; }
		private Double HorizontalOffset { get; set; }
		private Double VerticalOffset { get; set; }
		private Double VerticalScale { get; set; }

		/// <summary>
		/// Pixel height of the value zero above the plot bottom. For example, with CanvasHeight
		/// 300, MinValue -50 and MaxValue 250, VerticalScale is 1 and GroundLevel is 50, so the
		/// value 0 lands at y = 250 and the value 250 at y = 0.
		/// </summary>
		private Double GroundLevel { get; set; }

		private Size YearAreaAvaibleSize { get; set; }
		private Size ValueAreaAvaibleSize { get; set; }

		private Double DpiX { get; set; }
		private Double DpiY { get; set; }

		//class DiagrammAdapter
		private class DiagrammAdapter
		{
			/// <summary>
			/// Per-series drawing state around the registered DiagrammInfo. Points and styles are
			/// read through to it, but visibility is copied so UpdateDiagramm can detect a change.
			/// </summary>
			private DiagrammInfo _info;

			public DiagrammAdapter(DiagrammInfo info)
			{
				_info = info;
				// Max and Min throw on an empty array, so every series needs at least one point.
				MaxValue = Points.Max();
				MinValue = Points.Min();

				IsVisible = _info.IsVisible;

				ChartParts = new List<UIElement>();
			}

			public Double[] Points { get { return _info.Points; } }

			public Boolean IsVisible { get; set; }
			public Brush Brush { get { return _info.Brush; } }

			public Style LineStyle { get { return _info.LineStyle; } }
			public Style BoundaryLineStyle { get { return _info.BoundaryLineStyle; } }
			public Style JoinStyle { get { return _info.JoinStyle; } }

			/// <summary>
			/// Values for the lead-in and closing boundary segments; they also take part in the
			/// vertical range.
			/// </summary>
			public Double StartPoint { get; set; }
			public Double EndPoint { get; set; }

			public Double MaxValue { get; private set; }
			public Double MinValue { get; private set; }
			/// <summary>
			/// During Repaint, LastPoint holds the end of the previous segment. InitPoint is the
			/// start of the first segment and is set by RecalcVerticalParams.
			/// </summary>
			public Point LastPoint { get; set; }
			public Point InitPoint { get; set; }

			/// <summary>
			/// Elements created for this series by Repaint, kept so that a visibility toggle can
			/// collapse them without a rebuild.
			/// </summary>
			public List<UIElement> ChartParts { get; private set; }

			/// <summary>
			/// Lines use ZIndex and value labels use ZIndex + 1, which is why a newly shown series
			/// gets the visible maximum + 2.
			/// </summary>
			public Int32 ZIndex { get; set; }
		}

		#region IChartPainter Members
		/// <summary>
		/// Must be called before RegistrateDiagramms, because Init reads the configuration.
		/// </summary>
		public void SetChartConfig(ChartConfiguration configuration)
		{
			_config = configuration;
		}

		public void SetLowerScale(params String[] values)
		{
			_lowerScale = values;
		}

		public IChartPainter RegistrateDiagramms(IEnumerable<DiagrammInfo> diagramms)
		{
			// The keys are the DiagrammInfo instances themselves, so UpdateDiagramm must be given
			// the same objects; a duplicate makes ToDictionary throw.
			_diagramms = diagramms.ToDictionary(k => k, Map);

			Init();

			return this;
		}

		private DiagrammAdapter Map(DiagrammInfo info)
		{
			var item = new DiagrammAdapter(info);
			// Example with BoundaryLineRatio 0.1: a first point of 100 gives StartPoint 90, and a
			// value of 200 at index YearsCount - 2 gives EndPoint 220. Points therefore needs at
			// least YearsCount - 1 entries.
			item.StartPoint = item.Points[0] - item.Points[0] * BoundaryLineRatio;
			item.EndPoint = item.Points[YearsCount - 2] + item.Points[YearsCount - 2] * BoundaryLineRatio;

			return item;
		}

		public void UpdateDiagramm(DiagrammInfo diagramm)
		{
			var item = _diagramms[diagramm];

			// Only a change of visibility is acted on; other edits to the DiagrammInfo are not
			// picked up here.
			if (item.IsVisible != diagramm.IsVisible)
			{
				item.IsVisible = diagramm.IsVisible;

				Visibility vis = item.IsVisible ? Visibility.Visible : Visibility.Collapsed;

				// Collapsing the existing elements is enough for the next Paint to re-render.
				// RecalcVerticalParams sets _isDirty only if the value range moves.
				item.ChartParts.ForEach(e => { e.Visibility = vis; e.InvalidateVisual(); });

				_needUpdateChart = true;
				RecalcVerticalParams();

				if (item.IsVisible)
				{
					// This series is already visible here, so its own old ZIndex is included in
					// the maximum. A rebuild is forced because its existing elements still carry
					// the old ZIndex.
					item.ZIndex = _diagramms.Values.Where(e => e.IsVisible).Max(e => e.ZIndex) + 2;
					_isDirty = true;
				}
			}
		}

		public ImageSource Paint()
		{
			if (_isDirty)
			{
				return Repaint();
			}
			else if (_needUpdateChart)
			{
				return PrintChart();
			}
			else
			{
				return _cache;
			}
		}
		#endregion

		private ImageSource Repaint()
		{ 
			// Clearing removes hidden series' elements from the canvas too; showing such a series
			// later sets _isDirty, so it is rebuilt.
			ChartHost.Children.Clear();

			var visible = _diagramms.Values.Where(e => e.IsVisible).ToList();
			
			visible.ForEach(e => e.ChartParts.Clear());
			foreach (var item in visible) item.LastPoint = item.InitPoint;

			AddGrid();

			// Column i spans from (i - 1) * HorizontalOffset to i * HorizontalOffset. With a width
			// of 600 and 4 labels, column 2 ends at 300 and its label is centred at 225.
			for (Int32 i = 1; i <= YearsCount; i++)
			{
				Double currentPosition = i * HorizontalOffset;

				AddYear(Years[i - 1], currentPosition);
				if (i != YearsCount)
				{
					AddVerticalSeparator(currentPosition);
				}

				foreach (var diag in visible)
				{
					Point lp = diag.LastPoint;

					Point cp;
					Double cpY;

					// Point i - 1 sits on the right edge of column i. The last column instead ends
					// at EndPoint, pulled left by BoundaryLineOffsetRatio of a column.
					if (i < YearsCount)
					{
						cpY = CanvasHeight - diag.Points[i - 1] * VerticalScale - GroundLevel;
						cp = new Point(currentPosition, cpY);
					}
					else
					{
						cpY = CanvasHeight - diag.EndPoint * VerticalScale - GroundLevel;
						cp = new Point(currentPosition - HorizontalOffset * BoundaryLineOffsetRatio, cpY);
					}

					diag.LastPoint = cp;

					var line = new Line { X1 = lp.X, X2 = cp.X, Y1 = lp.Y, Y2 = cp.Y, Stroke = diag.Brush };
					Panel.SetZIndex(line, diag.ZIndex);

					// The segment from InitPoint and the segment to EndPoint are the boundary
					// segments.
					if (i == 1 || i == YearsCount)
					{
						line.Style = diag.BoundaryLineStyle;
					}
					else
					{
						line.Style = diag.LineStyle;
					}

					AddElementToChart(line);
					diag.ChartParts.Add(line);

					if (i < YearsCount)
					{
						var ct = new ContentControl { Content = diag.Points[i - 1], Foreground = diag.Brush, Style = diag.JoinStyle };

						// Measuring and arranging here gives ActualWidth and ActualHeight, which
						// are needed to centre the label on its point.
						ct.Measure(new Size(CanvasWidth, CanvasHeight));
						ct.Arrange(new Rect(new Size(CanvasWidth, CanvasHeight)));

						Panel.SetZIndex(ct, diag.ZIndex + 1);

						// Labels are placed directly, so the margin is added here; lines get their
						// margin offset through AddElementToChart.
						ct.SetValue(Canvas.LeftProperty, currentPosition - ct.ActualWidth / 2 + CanvasMargin.Left);
						ct.SetValue(Canvas.TopProperty, cpY - ct.ActualHeight / 2 + CanvasMargin.Top);

						ChartHost.Children.Add(ct);
						diag.ChartParts.Add(ct);
					}
				}

			}
			
			return PrintChart();
		}

		private ImageSource PrintChart()
		{
			_isDirty = false;
			_needUpdateChart = false;
			// The canvas is laid out explicitly at the full size before it is rendered into the
			// bitmap.
			ChartHost.Measure(new Size(TotalWidth, TotalHeight));
			ChartHost.Arrange(new Rect(new Size(TotalWidth, TotalHeight)));

			ChartHost.InvalidateVisual();

			// The pixel size is the logical Width and Height scaled by the DPI taken from the
			// main window, which also scales the rendered content.
			_cache = new RenderTargetBitmap((int)Math.Ceiling(ChartHost.Width * DpiX / 96), (int)Math.Ceiling(ChartHost.Height * DpiY / 96), DpiX, DpiY, PixelFormats.Pbgra32);
			
			_cache.Render(ChartHost);

			return _cache;
		}

		private void AddElementToChart(UIElement element)
		{
			// Every line shares the plot's top-left origin at the margin, so line coordinates are
			// relative to the plot area.
			Canvas.SetLeft(element, CanvasMargin.Left);
			Canvas.SetTop(element, CanvasMargin.Top);

			Canvas.SetRight(element, CanvasMargin.Right);
			Canvas.SetBottom(element, CanvasMargin.Bottom);

			ChartHost.Children.Add(element);
		}

		private void AddVerticalSeparator(Double currentPosition)
		{
			var line = new Line { X1 = currentPosition, X2 = currentPosition, Y1 = 0, Y2 = CanvasHeight, Style = CoordinateGridStyle };
			AddElementToChart(line);
		}

		private void AddYear(String year, Double currentPosition)
		{
			var container = new TextBlock { Text = year, Style = ParamsStyle };

			container.Measure(YearAreaAvaibleSize);
			container.Arrange(new Rect(YearAreaAvaibleSize));

			// Centres the label in its column: with a position of 300, an offset of 150 and a
			// width of 40, Left = 300 - (75 + 20) = 205 plus the margin.
			Canvas.SetLeft(container, currentPosition - (HorizontalOffset / 2 + container.ActualWidth / 2) + CanvasMargin.Left);
			// Vertically centred in the bottom margin band.
			Canvas.SetTop(container, CanvasMargin.Top + CanvasHeight + CanvasMargin.Bottom / 2 - container.ActualHeight / 2);

			ChartHost.Children.Add(container);
		}

		private void AddGrid()
		{
			AddBorder();
			AddMinValue();
			AddMaxValue();

			// Only the inner rows get lines; the top and bottom edges are labelled by AddMaxValue
			// and AddMinValue. With MaxValue 250, MinValue -50 and 6 rows, the delta is 50 and the
			// labels read 200, 150, 100, 50, 0.
			for (Int32 i = 1; i < RowsCount; i++)
			{
				Double currentPosition = i * VerticalOffset;

				var line = new Line { X1 = 0, X2 = CanvasWidth, Y1 = currentPosition, Y2 = currentPosition, Style = CoordinateGridStyle };
				AddElementToChart(line);

				TextBlock container = GetValueContainer(MaxValue - (i * ValueSegmentDelta), ValueAreaAvaibleSize);

				// Right-aligns the value text inside the left margin.
				Canvas.SetLeft(container, CanvasMargin.Left - container.ActualWidth - container.Padding.Right);
				Canvas.SetTop(container, CanvasMargin.Top + currentPosition - container.ActualHeight / 2);
				ChartHost.Children.Add(container);
			}
		}

		private void AddMaxValue()
		{
			TextBlock container = GetValueContainer(MaxValue, ValueAreaAvaibleSize);

			Canvas.SetLeft(container, CanvasMargin.Left - container.ActualWidth - container.Padding.Right);
			Canvas.SetTop(container, CanvasMargin.Top);
			ChartHost.Children.Add(container);
		}

		private void AddMinValue()
		{
			TextBlock container = GetValueContainer(MinValue, ValueAreaAvaibleSize);

			Canvas.SetLeft(container, CanvasMargin.Left - container.ActualWidth - container.Padding.Right);
			Canvas.SetTop(container, CanvasMargin.Top + CanvasHeight - container.ActualHeight - container.Padding.Bottom);
			ChartHost.Children.Add(container);
		}

		private void AddBorder()
		{
			var border = new Rectangle { Width = CanvasWidth, Height = CanvasHeight, Style = CoordinateGridStyle };
			AddElementToChart(border);
		}

		private TextBlock GetValueContainer(Double value, Size avaibleSize)
		{
			var container = new TextBlock { Text = value.ToString(ParamsFormat), Style = ParamsStyle };

			container.Measure(avaibleSize);
			container.Arrange(new Rect(avaibleSize));

			return container;
		}

		private void Init()
		{
			Calculate();
			RecalcVerticalParams();

			ChartHost = new Canvas { Width = TotalWidth, Height = TotalHeight, Background = CanvasBackground };

			//получение Dpi
			var source = PresentationSource.FromVisual(Application.Current.MainWindow);

			// M11 and M22 are the device scale factors, so a scale of 1.25 gives 120 DPI.
			DpiX = 96 * source.CompositionTarget.TransformToDevice.M11;
			DpiY = 96 * source.CompositionTarget.TransformToDevice.M22;
		}

		private void Calculate()
		{
			// Without a configuration or labels this returns silently and the offsets stay zero.
			if (_config.IsNull() || _lowerScale.IsNull()) return;

			HorizontalOffset = CanvasWidth / YearsCount;
            VerticalOffset = CanvasHeight / RowsCount;

			YearAreaAvaibleSize = new Size(HorizontalOffset, CanvasMargin.Bottom);
			ValueAreaAvaibleSize = new Size(CanvasMargin.Left, VerticalOffset);
		}

		private void RecalcVerticalParams()
		{
			if (_config.IsNull() || _lowerScale.IsNull() || _diagramms.IsNull()) return;
			// With nothing visible, the previous range and InitPoints are kept.
			if (!_diagramms.Keys.Any(e => e.IsVisible)) return;

			Double maxVal = GetMaxValueFromDiagramms();
			Double minVal = GetMinValueFromDiagramms();

			// Padding scales with the larger magnitude. For example, a max of 200 and a min of -40
			// with both ratios at 0.1 give 220 and -60.
			var max = Math.Max(Math.Abs(maxVal), Math.Abs(minVal));
			maxVal += max * TopPaddingRatio;
			minVal -= max * BottomPaddingRatio;

			// An unchanged range leaves _isDirty untouched, so no rebuild is requested.
			if (maxVal == MaxValue && minVal == MinValue) return;

			MaxValue = maxVal;
			MinValue = minVal;
			ValueSegmentDelta = (MaxValue - MinValue) / RowsCount;

			VerticalScale = CanvasHeight / (MaxValue - MinValue);
			GroundLevel = (0 - MinValue) * VerticalScale;

			// Hidden series are updated too, so they start correctly when shown again.
			foreach (var item in _diagramms.Values)
			{
				item.InitPoint = new Point(HorizontalOffset * BoundaryLineOffsetRatio, CanvasHeight - (item.StartPoint * VerticalScale + GroundLevel));
			}

			_isDirty = true;
		}

		private Double GetMaxValueFromDiagramms()
		{
			// Visibility is read from the DiagrammInfo keys, not the adapters. RecalcVerticalParams
			// calls this only while a series is visible, as Max throws on an empty sequence.
			var visible = _diagramms.Where(e => e.Key.IsVisible).Select(e => e.Value);

			// The range covers the points and the boundary values, so the lead-in and closing
			// segments stay inside the plot.
			return Math.Max(visible.Select(e => e.Points.Max()).Max(), Math.Max(visible.Select(e => e.StartPoint).Max(), visible.Select(e => e.EndPoint).Max()));
		}

		private Double GetMinValueFromDiagramms()
		{
			// Mirrors the maximum, reading visibility from the keys.
			var visible = _diagramms.Where(e => e.Key.IsVisible).Select(e => e.Value);

			return Math.Min(visible.Select(e => e.Points.Min()).Min(), Math.Min(visible.Select(e => e.StartPoint).Min(), visible.Select(e => e.EndPoint).Min()));
		}
	}
}
