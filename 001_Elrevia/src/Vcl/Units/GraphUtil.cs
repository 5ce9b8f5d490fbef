using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// Drawing helpers of toolbars: shaded colours, gradients and arrows.
	/// </summary>
	public sealed class GraphUtil
	{
		/// <summary>
		/// The colour made darker (negative Amount) or lighter by Amount percent: -25 keeps three
		/// quarters of each channel, 25 moves each a quarter of the way to white.
		/// </summary>
		public static TColor GetShadowColor(TColor BaseColor, int Amount)
		{
			int C = Graphics.ColorToRGB(BaseColor), Result = 0;
			for (int Shift = 0; Shift <= 16; Shift += 8)
			{
				int V = (C >> Shift) & 0xFF;
				V = Amount < 0 ? V * (100 + Amount) / 100 : V + (255 - V) * Amount / 100;
				Result |= System.Math.Max(0, System.Math.Min(255, V)) << Shift;
			}
			return (TColor)Result;
		}

		/// <summary>
		/// Fills ARect with bands of colour running from SColor to EColor, left to right or top to
		/// bottom.
		/// </summary>
		public static void GradientFillCanvas(TCanvas ACanvas, TColor SColor, TColor EColor, TRect ARect, TGradientDirection Direction)
		{
			int S = Graphics.ColorToRGB(SColor), E = Graphics.ColorToRGB(EColor);
			int Length = Direction == TGradientDirection.gdHorizontal ? ARect.Right - ARect.Left : ARect.Bottom - ARect.Top;
			TColor SaveColor = ACanvas.Brush.Color;
			for (int I = 0; I < Length; I++)
			{
				int C = 0;
				for (int Shift = 0; Shift <= 16; Shift += 8)
					C |= (((S >> Shift) & 0xFF) + (((E >> Shift) & 0xFF) - ((S >> Shift) & 0xFF)) * I / System.Math.Max(Length - 1, 1)) << Shift;
				ACanvas.Brush.Color = (TColor)C;
				ACanvas.FillRect(Direction == TGradientDirection.gdHorizontal ? Types.Rect(ARect.Left + I, ARect.Top, ARect.Left + I + 1, ARect.Bottom) : Types.Rect(ARect.Left, ARect.Top + I, ARect.Right, ARect.Top + I + 1));
			}
			ACanvas.Brush.Color = SaveColor;
		}

		/// <summary>
		/// A filled triangle in the pen's colour pointing in Direction, Size pixels deep and twice
		/// as wide, with its bounding box at Location.
		/// </summary>
		public static void DrawArrow(TCanvas ACanvas, TScrollDirection Direction, TPoint Location, int Size)
		{
			int X = Location.X, Y = Location.Y;
			TPoint[] Points;
			switch (Direction)
			{
				case TScrollDirection.sdLeft:
					Points = new[] { TPoint.Create(X + Size, Y), TPoint.Create(X + Size, Y + 2 * Size), TPoint.Create(X, Y + Size) };
					break;
				case TScrollDirection.sdRight:
					Points = new[] { TPoint.Create(X, Y), TPoint.Create(X, Y + 2 * Size), TPoint.Create(X + Size, Y + Size) };
					break;
				case TScrollDirection.sdUp:
					Points = new[] { TPoint.Create(X, Y + Size), TPoint.Create(X + 2 * Size, Y + Size), TPoint.Create(X + Size, Y) };
					break;
				default:
					Points = new[] { TPoint.Create(X, Y), TPoint.Create(X + 2 * Size, Y), TPoint.Create(X + Size, Y + Size) };
					break;
			}
			ACanvas.Brush.Color = ACanvas.Pen.Color;
			Windows.Polygon(ACanvas.Handle, Points, Points.Length);
		}
	}
}
