/*
 * Holds one series' values, visibility, brush and line styles; the styles and brush are copied
 * from a DiagramConfig when it is built, and every new series starts visible. All of its
 * properties are excluded from XML serialization.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;

namespace FinancialAnalysis.LogicLayer.Chart
{
	public class DiagrammInfo
	{
		[XmlIgnore]
		public Double[] Points { get;  set; }
		
		[XmlIgnore]
		public Boolean IsVisible { get; set; }

		[XmlIgnore]
		public Brush Brush { get; set; }

		[XmlIgnore]
		public Style LineStyle { get; set; }
		
		[XmlIgnore]
		public Style BoundaryLineStyle { get; set; }
		
		[XmlIgnore]
		public Style JoinStyle { get; set; }

		public DiagrammInfo(Double[] points, DiagramConfig config)
		{
			Points = points;
			IsVisible = true;
			Brush = config.Brush;
			LineStyle = config.LineStyle;
			BoundaryLineStyle = config.BoundaryLineStyle;
			JoinStyle = config.JoinStyle;
		}
	}
}
