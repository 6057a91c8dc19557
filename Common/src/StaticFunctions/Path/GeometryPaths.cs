/*
 * Builds drawing view models for a dimension annotation. DimensionLine turns the start-to-end
 * vector into an angle and a length, places an arrow head at each end through Arrow, adds two line
 * segments when there is room, and centres the label at the midpoint.
 */
using System;
using System.Collections.Generic;
using Common.Enum;
using Common.Geometry;
using Common.ViewModels.Drawing;

namespace Common.StaticFunctions.Path
{
	using Math = System.Math;
	public static class GeometryPaths
	{
		public static List<NodeViewModel> DimensionLine(Point2D start, Point2D end, string text, double size = 12)
		{
			double rad = Math.Atan2(end.Y - start.Y, end.X - start.X);
			double rot = rad * 180 / Math.PI;

			double distance = Math.Sqrt(Math.Pow(end.X - start.X, 2) + Math.Pow(end.Y - start.Y, 2));

			// The start arrow is turned half a turn against the end arrow so the two heads face
			// opposite ways, and both heads are half the font size.
			List<NodeViewModel> nodes = new List<NodeViewModel>() { Arrow(start, 180 + rot, size / 2), Arrow(end, 0 + rot, size / 2) };

			// Each segment stops 2*size short of the midpoint, leaving a 4*size gap for the text;
			// e.g. size 12 and distance 100 give segments reaching 26 from each end.
			if (size * 4 < distance)
			{
				nodes.Add(new PathWithCommands()
				{
					Geometry = $"M {start.X + size / 20 * Math.Cos(rad)} {start.Y - size / 20 * Math.Sin(rad)} L {start.X + (distance / 2 - size * 2) * Math.Cos(rad)} {start.Y + (distance / 2 - size * 2) * Math.Sin(rad)}".Replace(",", "."),
					StrokeThickness = size / 20,
					Stroke = Color.MaterialDesignBody
				});
				nodes.Add(new PathWithCommands()
				{
					Geometry = $"M {end.X - size / 20 * Math.Cos(rad)} {end.Y - size / 20 * Math.Sin(rad)} L {end.X - (distance / 2 - size * 2) * Math.Cos(rad)} {end.Y - (distance / 2 - size * 2) * Math.Sin(rad)}".Replace(",", "."),
					StrokeThickness = size / 20,
					Stroke = Color.MaterialDesignBody
				});
			}

			nodes.Add(new TextNodeViewModel()
			{
				MoveToCenter = true,
				ForeGround = Color.MaterialDesignBody,
				FontSize = size,
				Text = text,
				XPos = (end.X - start.X) / 2 + start.X,
				YPos = (end.Y - start.Y) / 2 + start.Y
			});

			return nodes;
		}

		public static PathViewModel Arrow(Point2D placementArrowHead, double rotation, double arrowHeadSize = 12)
		{
			PathViewModel arrow = new PathViewModel();
			// Interpolation follows the current culture, so decimal commas are turned into the
			// dots the path markup expects.
			arrow.Geometry = $"M 0 0 L {arrowHeadSize} {0.416666666666666666 * arrowHeadSize} L {0.833333333333333333 * arrowHeadSize} 0 L {arrowHeadSize} {-0.416666666666666666 * arrowHeadSize} L 0 0 Z".Replace(",", ".");
			arrow.Fill = Color.MaterialDesignBody;
			arrow.XPos = placementArrowHead.X;
			arrow.YPos = placementArrowHead.Y;
			arrow.Rotation = rotation + 180;
			return arrow;
		}
	}
}
