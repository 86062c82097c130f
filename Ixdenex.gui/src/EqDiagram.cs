using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ixdenex.bas;
using Ixdenex.bas.DspParams;
using Ixdenex.gui.Lib;
using Ixdenex.gui.UserControls.Diagram;

namespace Ixdenex.gui.UserControls;

public class EqDiagram : EqDiagramBase
{
	/// <summary>
	/// Marker for one draggable point. Ismidnumber 0 is a band's centre point, -1 its left width
	/// point and 1 its right width point. Band is the index into FilterParamList.
	/// </summary>
	public class EqCircularPointS
	{
		public int Band;

		public int Diameter;

		public int Ismidnumber;

		public Point Location;

		public Color MainCtrlColor;

		public Color SubCtrlColor;

		public void SetMainCtrlPoint(int tdiameter, Color tmainCtrlColor, int tband, int tismidnumber, Point tpoint)
		{
			Diameter = tdiameter;
			MainCtrlColor = tmainCtrlColor;
			Band = tband;
			Ismidnumber = tismidnumber;
			Location = tpoint;
		}

		public void SetSubCtrlPoint(int tdiameter, Color tsubCtrlColor, int tband, int tismidnumber, Point tpoint)
		{
			Diameter = tdiameter;
			SubCtrlColor = tsubCtrlColor;
			Band = tband;
			Ismidnumber = tismidnumber;
			Location = tpoint;
		}
	}

	/// <summary>
	/// Pixel point of the response curve. Coordinates are long so that shifted and summed offsets
	/// in GetEqLines do not need casts.
	/// </summary>
	private class EqLinePoint
	{
		public long X;

		public long Y;

		public readonly int PtSize = 4;

		public EqLinePoint(long a, long b)
		{
			X = a;
			Y = b;
		}

		public EqLinePoint()
		{
			X = 0L;
			Y = 0L;
		}

		/// <summary>
		/// Hit test on an inclusive square of 2*PtSize+1 pixels (9x9) centred on the point.
		/// </summary>
		public bool Within(long a, long b)
		{
			if (a >= X - PtSize && b >= Y - PtSize && a <= X + PtSize && b <= Y + PtSize)
			{
				return true;
			}
			return false;
		}
	}

	private enum EqPar
	{
		EqFrequency = 1,
		EqGain,
		EqQ,
		EqBypass,
		EqType
	}

	/// <summary>
	/// Static, so it is shared by every instance and mirrored into UFlowLayoutPanel.IsDrawingPoint
	/// while a drag is active.
	/// </summary>
	public static bool IsDrawingPoint;

	protected int CenterPointRadius = 5;

	public List<Color> EqColorList = new List<Color>();

	protected List<Filter> FilterParamList = new List<Filter>();

	protected bool IsShowSubCtrlPoint = true;

	protected EqCircularPointS CurrentMidEq;

	/// <summary>
	/// Three entries per band in a fixed order: index b*3 is the centre point, b*3+1 the left point
	/// and b*3+2 the right point. DrawCtrlPoint and OnMouseDown depend on this order.
	/// </summary>
	protected EqCircularPointS[] EqCircularPointList;

	protected int LevelDecimalOffset = 2;

	protected Point[] LinePoints;

	protected int QValueDecimalOffset = 2;

	protected int SidePointRadius = 4;

	private readonly ArrayList _pointsCur = new ArrayList();

	private readonly int _precision = 1;

	private int _segmentNumber = 8;

	private readonly List<ArrayList> _listSegment = new List<ArrayList>();

	/// <summary>
	/// Each band's curve is first computed at this frequency, then shifted sideways in pixels to
	/// the band's real frequency by MoveToTrueFre.
	/// </summary>
	private readonly int _referenceFre = 200;

	protected EqCircularPointS MouseEq;

	private readonly int _eqAdress;

	private int _gdCurrentEqIndex;

	protected bool ChangeAll;

	protected bool BypassAll;

	protected bas.NetData.NotifyValue<bool> ParamByPassAll;

	protected int TickCount;

	private bool _mouseIsDown;

	protected int SegmentNumber
	{
		get
		{
			return _segmentNumber;
		}
		set
		{
			_segmentNumber = value;
			_ = _segmentNumber;
		}
	}

	protected int GdCurrentEqIndex
	{
		get
		{
			return _gdCurrentEqIndex;
		}
		set
		{
			_gdCurrentEqIndex = value;
			if (EqCircularPointList != null)
			{
				UpdateCurrentMidEqAndMouseEq(EqCircularPointList[value].Location, isOnlySetCurrentMidEq: true);
			}
		}
	}

	public EqDiagram()
	{
		InitializeComponent();
		SetdefautSize();
	}

	/// <summary>
	/// Converts a stored integer to a real value using the scale that GetMultiple gives for
	/// decimalOffset.
	/// </summary>
	protected float TransferValueToRealValue(int transfer, int decimalOffset)
	{
		float multiple = GetMultiple(decimalOffset);
		return (float)transfer / multiple;
	}

	/// <summary>
	/// Gives three markers per filter, as UpdateCtrlPoints expects. Call it after FilterParamList
	/// is filled, otherwise the array is too short.
	/// </summary>
	protected void InitEqCircularPointList()
	{
		EqCircularPointList = new EqCircularPointS[FilterParamList.Count * 3];
		for (int i = 0; i < EqCircularPointList.Length; i++)
		{
			EqCircularPointList[i] = new EqCircularPointS();
		}
	}

	/// <summary>
	/// Gives one marker per filter. UpdateCtrlPoints still writes to index i*3+2, so it cannot run
	/// against this layout.
	/// </summary>
	protected void InitGeqCircularPointList()
	{
		EqCircularPointList = new EqCircularPointS[FilterParamList.Count];
		for (int i = 0; i < EqCircularPointList.Length; i++)
		{
			EqCircularPointList[i] = new EqCircularPointS();
		}
	}

	/// <summary>
	/// Keeps pointList sorted by X and ignores a point whose X already exists.
	/// </summary>
	protected void PointInsertToList(List<Point> pointList, Point pt)
	{
		int index = pointList.Count;
		for (int i = 1; i <= pointList.Count; i++)
		{
			if (pt.X < pointList[i - 1].X)
			{
				index = i - 1;
				break;
			}
			if (i < pointList.Count && pt.X > pointList[i].X && pt.X < pointList[i - 1].X)
			{
				index = i;
				break;
			}
			if ((i < pointList.Count && pt.X == pointList[i].X) || pt.X == pointList[i - 1].X)
			{
				return;
			}
		}
		pointList.Insert(index, pt);
	}

	/// <summary>
	/// Fills the area under the curve. The path runs from the first curve point down to the grid
	/// bottom, across, and up to the last point, and AddCurve closes the shape along the curve.
	/// </summary>
	protected void DrawCurve(Graphics g)
	{
		if (_pointsCur.Count != 0)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle gridValueRect = GridValueRect;
			GraphicsPath graphicsPath = new GraphicsPath();
			Point pt = new Point((int)((EqLinePoint)_pointsCur[0]).X, (int)((EqLinePoint)_pointsCur[0]).Y);
			Point pt2 = new Point((int)((EqLinePoint)_pointsCur[_pointsCur.Count - 1]).X, (int)((EqLinePoint)_pointsCur[_pointsCur.Count - 1]).Y);
			graphicsPath.AddLine(pt, new Point(gridValueRect.Left, gridValueRect.Bottom));
			graphicsPath.AddLine(new Point(gridValueRect.Left, gridValueRect.Bottom), new Point(pt2.X, gridValueRect.Bottom));
			graphicsPath.AddLine(new Point(pt2.X, gridValueRect.Bottom), pt2);
			Point[] array = new Point[_pointsCur.Count];
			for (int i = 0; i < _pointsCur.Count; i++)
			{
				array[i] = new Point((int)((EqLinePoint)_pointsCur[i]).X, (int)((EqLinePoint)_pointsCur[i]).Y);
			}
			graphicsPath.AddCurve(array);
			Region region = new Region(graphicsPath);
			g.FillRegion(new SolidBrush(Color.FromArgb(125, 0, 95, 130)), region);
		}
	}

	/// <summary>
	/// Order matters here. LinePoints must be rebuilt before the curve because MergeEqLines adds
	/// them in, and the markers must be updated before DrawCtrlPoint reads their locations.
	/// </summary>
	protected override void Draw(Graphics g)
	{
		UpdateLinePoints();
		// _segmentNumber 0 or below draws only the flat baseline. 31 computes the summed response
		// directly. Any other value sums per-band curves.
		if (_segmentNumber <= 0)
		{
			GetXoverLines(g);
		}
		else if (_segmentNumber == 31)
		{
			DrawEqLineNew(g);
		}
		else
		{
			GetEqLines(g);
		}
		UpdateCtrlPoints();
		DrawCurve(g);
		DrawCtrlPoint(g);
	}

	/// <summary>
	/// Baseline with one point per pixel column across the grid, all at the 0 dB row. Subclasses
	/// can override it to add a shape that MergeEqLines adds to the curve.
	/// </summary>
	protected virtual void UpdateLinePoints()
	{
		Point point = new Point((int)GetX(20.0), (int)GetY(0.0));
		Rectangle gridValueRect = GridValueRect;
		List<Point> list = new List<Point>(gridValueRect.Right - gridValueRect.Left);
		for (int i = gridValueRect.Left; i <= gridValueRect.Right; i++)
		{
			list.Add(new Point(i, point.Y));
		}
		LinePoints = list.ToArray();
	}

	/// <summary>
	/// Raises or lowers pointList with a parabola per active band. The peak is the band's gain
	/// height at its frequency pixel, and the curve falls to zero at about 3.414*Q*10 pixels on
	/// each side.
	/// </summary>
	protected void UpdateCtrlRangePoint(List<Point> pointList, List<Filter> filterParamList)
	{
		Rectangle gridRect = GridRect;
		foreach (Filter filterParam in filterParamList)
		{
			if (filterParam.ByPass.Value)
			{
				continue;
			}
			int value = filterParam.Freq.Value;
			float num = TransferValueToRealValue(filterParam.Gain.Value, LevelDecimalOffset);
			float num2 = TransferValueToRealValue(filterParam.QValue.Value, QValueDecimalOffset);
			Point point = new Point((int)GetX(20.0), (int)GetY(0.0));
			Point point2 = new Point((int)GetX(value), (int)GetY(num));
			int y = point.Y - (point.Y - point2.Y) / 2;
			Point point3 = new Point(point2.X - (int)(num2 * 10f), y);
			Point point4 = new Point(point2.X + (int)(num2 * 10f), y);
			int num3 = Math.Abs(point.Y - point2.Y);
			double num4 = (double)num2 * 10.0;
			// A Q of zero would make the width zero and cause a divide by zero in num7.
			if (num4 == 0.0)
			{
				num4 = 1.0;
			}
			double num5 = 3.414 * num4;
			int num6 = (int)(num5 + 1.0);
			// Chosen so that num7*num5*num5 == num3, which makes the parabola equal the full
			// height at distance 0. For example, Q 1 gives num5 34.14; with a height of 40 px, a
			// point 10 px away gets 40/1165.5*24.14^2, which is about 20 px.
			double num7 = (double)num3 / num5 / num5;
			int num8 = point2.X - num6;
			int num9 = point2.X + num6;
			for (int i = 0; i < pointList.Count; i++)
			{
				Point p = new Point(pointList[i].X, pointList[i].Y);
				int num10 = 0;
				if (p.X >= num8 && p.X <= num9)
				{
					if (p.X == point2.X)
					{
						num10 = num3;
					}
					else if (p.X == point3.X || p.X == point4.X)
					{
						num10 = num3 / 2;
					}
					else
					{
						int num11 = point2.X - p.X;
						num11 = ((num11 <= 0) ? (num11 * -1) : num11);
						num10 = (int)(num7 * (num11 - num5) * (num11 - num5));
						if (num10 > num3)
						{
							num10 = num3;
						}
						if (num10 < 0)
						{
							num10 = 0;
						}
					}
				}
				if (num10 == 0)
				{
					continue;
				}
				// The sign of the gain decides the direction. Screen Y grows downward, so a boost
				// subtracts.
				if ((int)(num * 10f / 2f) >= 0)
				{
					p.Y -= num10;
				}
				else
				{
					p.Y += num10;
				}
				// Clamped so a large gain cannot push the point outside the grid.
				p.Y = Math.Max(gridRect.Y, Math.Min(p.Y, gridRect.Bottom));
				pointList.RemoveAt(i);
				pointList.Insert(i, p);
			}
		}
	}

	/// <summary>
	/// Centre and width markers for one band, as top-left corners for drawing circles. A width
	/// marker outside the grid is moved to X -10 so that it is not seen.
	/// </summary>
	private Point[] GetCtrlPoints(Filter filterParam)
	{
		Point point = new Point((int)GetX(20.0), (int)GetY(0.0));
		Rectangle gridValueRect = GridValueRect;
		Point[] array = new Point[3];
		int value = filterParam.Freq.Value;
		float num = TransferValueToRealValue(filterParam.Gain.Value, LevelDecimalOffset);
		float num2 = TransferValueToRealValue(filterParam.QValue.Value, QValueDecimalOffset);
		array[0] = new Point((int)GetX(value), (int)GetY(num));
		int y = point.Y - (point.Y - array[0].Y) / 2;
		array[1] = new Point(array[0].X - (int)(num2 * 10f), y);
		array[2] = new Point(array[0].X + (int)(num2 * 10f), y);
		array[0] = new Point(array[0].X - CenterPointRadius, array[0].Y - CenterPointRadius);
		// A bypassed band keeps its width markers on the 0 dB row.
		if (filterParam.ByPass.Value)
		{
			array[1] = new Point(array[1].X - SidePointRadius, point.Y - SidePointRadius);
			array[2] = new Point(array[2].X - SidePointRadius, point.Y - SidePointRadius);
		}
		else
		{
			array[1] = new Point(array[1].X - SidePointRadius, array[1].Y - SidePointRadius);
			array[2] = new Point(array[2].X - SidePointRadius, array[2].Y - SidePointRadius);
		}
		array[1].X = ((array[1].X < gridValueRect.Left) ? (-10) : array[1].X);
		array[2].X = ((array[2].X > gridValueRect.Right) ? (-10) : array[2].X);
		return array;
	}

	protected void UpdateControl()
	{
		UpdateCtrlPoints();
		Invalidate();
	}

	protected void DrawCtrlPoint(Graphics g)
	{
		if (EqCircularPointList == null)
		{
			return;
		}
		Pen pen = new Pen(new SolidBrush(Color.White), 1f)
		{
			DashStyle = DashStyle.Dot
		};
		// Only centre entries are visited. Their two width entries follow at i+1 and i+2.
		for (int i = 0; i < EqCircularPointList.Length; i++)
		{
			EqCircularPointS eqCircularPointS = EqCircularPointList[i];
			if (eqCircularPointS.Ismidnumber != 0)
			{
				continue;
			}
			if (eqCircularPointS == CurrentMidEq && IsShowSubCtrlPoint)
			{
				int num = EqCircularPointList[i + 1].Diameter / 2;
				g.DrawLine(pen, new Point(EqCircularPointList[i + 1].Location.X + num, EqCircularPointList[i + 1].Location.Y + num), new Point(EqCircularPointList[i + 2].Location.X + num, EqCircularPointList[i + 2].Location.Y + num));
				DrawEqCircularPoint(g, EqCircularPointList[i + 1]);
				DrawEqCircularPoint(g, EqCircularPointList[i + 2]);
			}
			DrawEqCircularPoint(g, eqCircularPointS);
		}
	}

	private void DrawEqCircularPoint(Graphics g, EqCircularPointS con)
	{
		GraphicsPath graphicsPath = new GraphicsPath();
		graphicsPath.AddEllipse(con.Location.X, con.Location.Y, con.Diameter, con.Diameter);
		PathGradientBrush fillBrush = new PathGradientBrush(graphicsPath)
		{
			CenterColor = ((con.Ismidnumber == 0) ? con.MainCtrlColor : con.SubCtrlColor),
			SurroundColors = new Color[1] { Color.FromArgb(219, 223, 230) }
		};
		// Clipping to the value area hides markers that lie partly outside the grid.
		g.Clip = new Region(GridValueRect);
		DrawHelper.FillPath(g, fillBrush, graphicsPath);
	}

	protected void UpdateCtrlPoints()
	{
		for (int i = 0; i < FilterParamList.Count; i++)
		{
			Filter filterParam = FilterParamList[i];
			Point[] ctrlPoints = GetCtrlPoints(filterParam, i);
			EqCircularPointList[i * 3].SetMainCtrlPoint(CenterPointRadius * 2, EqColorList[i], i, 0, ctrlPoints[0]);
			EqCircularPointList[i * 3 + 1].SetSubCtrlPoint(SidePointRadius * 2, Color.Orange, i, -1, ctrlPoints[1]);
			EqCircularPointList[i * 3 + 2].SetSubCtrlPoint(SidePointRadius * 2, Color.Orange, i, 1, ctrlPoints[2]);
		}
	}

	/// <summary>
	/// Overload used for the marker array. Width markers sit at the centre height, offset by Q*10 +
	/// 20 px, so they never overlap the centre marker. It also copies ParamByPassAll into
	/// BypassAll, so ParamByPassAll must be set before the first draw.
	/// </summary>
	private Point[] GetCtrlPoints(Filter filterParam, int index)
	{
		Point point = new Point((int)GetX(20.0), (int)GetY(0.0));
		_ = GridValueRect;
		Point[] array = new Point[3];
		int value = filterParam.Freq.Value;
		float num = TransferValueToRealValue(filterParam.Gain.Value, LevelDecimalOffset);
		float num2 = TransferValueToRealValue(filterParam.QValue.Value, QValueDecimalOffset);
		array[0] = new Point((int)GetX(value), (int)GetY(num));
		int y = point.Y;
		int y2 = (point.Y - array[0].Y) / 2;
		array[1] = new Point(array[0].X - (int)(num2 * 10f) - 20, array[0].Y);
		array[2] = new Point(array[0].X + (int)(num2 * 10f) + 20, array[0].Y);
		array[0] = new Point(array[0].X - CenterPointRadius, array[0].Y - CenterPointRadius);
		BypassAll = ParamByPassAll.Value;
		if (filterParam.ByPass.Value)
		{
			array[1] = new Point(array[1].X - SidePointRadius, point.Y - SidePointRadius);
			array[2] = new Point(array[2].X - SidePointRadius, point.Y - SidePointRadius);
		}
		else
		{
			array[1] = new Point(array[1].X - SidePointRadius, array[1].Y - SidePointRadius);
			array[2] = new Point(array[2].X - SidePointRadius, array[2].Y - SidePointRadius);
		}
		return array;
	}

	protected void ResetCurrentMidEq(Filter filterParam, int index)
	{
		Point[] ctrlPoints = GetCtrlPoints(filterParam, index);
		EqCircularPointList[index * 3].SetMainCtrlPoint(CenterPointRadius * 2, Color.Red, index, 0, ctrlPoints[0]);
		UpdateCurrentMidEqAndMouseEq(new Point(ctrlPoints[0].X, ctrlPoints[0].Y), isOnlySetCurrentMidEq: true);
	}

	/// <summary>
	/// Hit test on each marker's bounding square. With isOnlySetCurrentMidEq true, only a centre
	/// marker can be selected. Otherwise a centre marker starts a drag, and a width marker does so
	/// only when it belongs to the current band and width markers are shown. The first match in
	/// array order wins.
	/// </summary>
	private void UpdateCurrentMidEqAndMouseEq(Point p, bool isOnlySetCurrentMidEq)
	{
		if (EqCircularPointList == null)
		{
			return;
		}
		PointToClient(Control.MousePosition);
		EqCircularPointS[] eqCircularPointList = EqCircularPointList;
		foreach (EqCircularPointS eqCircularPointS in eqCircularPointList)
		{
			new Rectangle(eqCircularPointS.Location, new Size(eqCircularPointS.Diameter, eqCircularPointS.Diameter));
			if (eqCircularPointS.Location.X <= p.X && eqCircularPointS.Location.X + eqCircularPointS.Diameter >= p.X && eqCircularPointS.Location.Y <= p.Y && eqCircularPointS.Location.Y + eqCircularPointS.Diameter >= p.Y)
			{
				if (!isOnlySetCurrentMidEq)
				{
					if (eqCircularPointS.Ismidnumber == 0)
					{
						IsDrawingPoint = true;
						UFlowLayoutPanel.IsDrawingPoint = IsDrawingPoint;
						MouseEq = eqCircularPointS;
						CurrentMidEq = eqCircularPointS;
						break;
					}
					if (IsShowSubCtrlPoint && eqCircularPointS.Band == _gdCurrentEqIndex)
					{
						IsDrawingPoint = true;
						UFlowLayoutPanel.IsDrawingPoint = IsDrawingPoint;
						MouseEq = eqCircularPointS;
						break;
					}
				}
				else if (eqCircularPointS.Ismidnumber == 0)
				{
					CurrentMidEq = eqCircularPointS;
					break;
				}
			}
		}
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		base.GridPadding = new System.Windows.Forms.Padding(5, 5, 4, 4);
		base.Name = "EqDiagram";
		base.Size = new System.Drawing.Size(624, 188);
		ResumeLayout(false);
	}

	/// <summary>
	/// Tridiagonal solve in 1-based indices 1..n by forward elimination and back substitution. sub
	/// and diag are changed in place, and the result is left in b. It needs diag values that are
	/// not zero along the way.
	/// </summary>
	private void SolveTridiag(float[] sub, float[] diag, float[] sup, ref float[] b, int n)
	{
		for (int i = 2; i <= n; i++)
		{
			sub[i] /= diag[i - 1];
			diag[i] -= sub[i] * sup[i - 1];
			b[i] -= sub[i] * b[i - 1];
		}
		b[n] /= diag[n];
		for (int num = n - 1; num >= 1; num--)
		{
			b[num] = (b[num] - sup[num] * b[num + 1]) / diag[num];
		}
	}

	/// <summary>
	/// Draws the curve as a natural cubic spline through _pointsCur. The second derivatives at both
	/// ends stay 0, and only the inner count-2 values are solved.
	/// </summary>
	private void RefreshGraph(Graphics g)
	{
		g.SmoothingMode = SmoothingMode.AntiAlias;
		new Pen(Color.YellowGreen);
		Pen pen = new Pen(Color.YellowGreen, 2f);
		Pen pen2 = new Pen(Color.YellowGreen, 2f);
		Pen pen3 = null;
		Pen pen4 = pen;
		int count = _pointsCur.Count;
		float[] array = new float[count];
		float[] array2 = new float[count];
		float y = 0f;
		float x = 0f;
		_ = _precision;
		if (count <= 0)
		{
			return;
		}
		for (int i = 0; i < count; i++)
		{
			array2[i] = ((EqLinePoint)_pointsCur[i]).X;
			array[i] = ((EqLinePoint)_pointsCur[i]).Y;
		}
		if (count <= 1)
		{
			return;
		}
		float[] array3 = new float[count];
		float[] array4 = new float[count];
		float[] array5 = new float[count];
		for (int j = 1; j <= count - 1; j++)
		{
			// array5[j] is the X step between neighbouring points, which is 1 px for adjacent
			// columns. A repeated X would make it 0 and the slope divisions below would fail.
			array5[j] = array2[j] - array2[j - 1];
		}
		if (count > 2)
		{
			float[] array6 = new float[count - 1];
			float[] array7 = new float[count - 1];
			float[] b = new float[count - 1];
			for (int k = 1; k <= count - 2; k++)
			{
				// Spline system row k: h[k]/6*M[k-1] + (h[k]+h[k+1])/3*M[k] + h[k+1]/6*M[k+1] =
				// the difference of the neighbouring slopes.
				array7[k] = (array5[k] + array5[k + 1]) / 3f;
				b[k] = array5[k + 1] / 6f;
				array6[k] = array5[k] / 6f;
				array3[k] = (array[k + 1] - array[k]) / array5[k + 1] - (array[k] - array[k - 1]) / array5[k];
			}
			SolveTridiag(array6, array7, b, ref array3, count - 2);
		}
		x = array2[0];
		y = array[0];
		try
		{
			g.DrawLine(pen4, (int)x, (int)y, (int)x, (int)y);
		}
		catch (Exception ex2)
		{
			Console.WriteLine(ex2.Message + " x1={0} y1={1} x2={0} y2={1}", x, y);
		}
		for (int l = 1; l <= count - 1; l++)
		{
			// With _precision 1, each interval is drawn as one straight segment to the next point.
			for (int m = 1; m <= _precision; m++)
			{
				float num3 = array5[l] * (float)m / (float)_precision;
				float num4 = array5[l] - num3;
				// Spline value at offset num3 inside interval l, built from the end values and the
				// second derivatives array3.
				float num5 = ((0f - array3[l - 1]) / 6f * (num4 + array5[l]) * num3 + array[l - 1]) * num4 + ((0f - array3[l]) / 6f * (num3 + array5[l]) * num4 + array[l]) * num3;
				num5 /= array5[l];
				float num6 = array2[l - 1] + num3;
				pen4 = ((pen3 == null || pen3 == pen2) ? pen : pen2);
				pen3 = pen4;
				try
				{
					g.DrawLine(pen4, (int)x, (int)y, (int)num6, (int)num5);
				}
				catch (Exception ex3)
				{
					Console.WriteLine(ex3.Message + " x1={0} y1={1} x2={2} y2={3}", x, y, num6, num5);
				}
				x = num6;
				y = num5;
			}
		}
	}

	private void InitEq()
	{
	}

	public void DrawEqLineNew(Graphics g)
	{
		if (_eqAdress == 0)
		{
			InitEq();
		}
		// The curve is sampled from 10 Hz to 32 kHz, one frequency per pixel column. The 2048-slot
		// buffers assume the plot is narrower than 2048 px. Unused slots stay 0 and stop the loops
		// below.
		int num = 10;
		int num2 = 32000;
		int num3 = 2048;
		double[] array = new double[num3];
		double[] freq = new double[num3];
		int num4 = (int)GetX(num);
		int num5 = (int)GetX(num2);
		int y = (int)GetY(0.0);
		for (int i = 0; i < num5 - num4; i++)
		{
			freq[i] = GetF(num4 + i);
		}
		double[] array2 = new double[2];
		_ = FilterParamList[GdCurrentEqIndex].Freq.Value;
		TransferValueToRealValue(FilterParamList[GdCurrentEqIndex].Gain.Value, LevelDecimalOffset);
		float num6 = TransferValueToRealValue(FilterParamList[GdCurrentEqIndex].QValue.Value, QValueDecimalOffset);
		if (_segmentNumber == 31)
		{
			// In this mode the integer part of Q picks a preset: 0 -> 0.2, 1 -> 0.4, 2 -> 0.6. Any
			// other value is used unchanged.
			num6 = (int)num6 switch
			{
				0 => 0.2f, 
				1 => 0.4f, 
				2 => 0.6f, 
				_ => num6, 
			};
		}
		_ = FilterParamList[GdCurrentEqIndex].ByPass.Value;
		for (int j = 0; j < FilterParamList.Count; j++)
		{
			array2[0] = j;
			array2[1] = FilterParamList[j].Freq.Value;
			array2[1] = TransferValueToRealValue(FilterParamList[j].Gain.Value, LevelDecimalOffset);
			float num7 = TransferValueToRealValue(FilterParamList[j].Gain.Value, LevelDecimalOffset);
			num6 = TransferValueToRealValue(FilterParamList[j].QValue.Value, QValueDecimalOffset);
			if (_segmentNumber == 31)
			{
				num6 = (int)num6 switch
				{
					0 => 0.2f, 
					1 => 0.4f, 
					2 => 0.6f, 
					_ => num6, 
				};
			}
			array2[1] = 1f / num6;
			array2[1] = (FilterParamList[j].ByPass.Value ? 0 : 1);
			// UpdateBiquad is given 1/Q and adds this band into array, so the result is the summed
			// response of all bands.
			UpdateBiquad(FilterParamList[j].Freq.Value, num7, 1f / num6, freq, ref array);
		}
		ChangeAll = false;
		BypassAll = false;
		_pointsCur.Clear();
		List<Point> list = new List<Point>();
		EqLinePoint eqLinePoint = new EqLinePoint();
		for (int k = 0; k < array.Length; k++)
		{
			if (freq[k] == 0.0)
			{
				break;
			}
			EqLinePoint eqLinePoint2 = new EqLinePoint((int)GetX(freq[k]), (int)GetY(array[k]));
			// Several frequencies can land in one pixel column. The point kept is the one farthest
			// from 0 dB: the lower Y above the baseline, the higher Y below it.
			if (eqLinePoint2.X == eqLinePoint.X)
			{
				if (eqLinePoint2.Y < y)
				{
					if (eqLinePoint2.Y < eqLinePoint.Y)
					{
						_pointsCur.RemoveAt(_pointsCur.Count - 1);
						_pointsCur.Add(eqLinePoint2);
						list.Add(new Point((int)eqLinePoint2.X, (int)eqLinePoint2.Y));
					}
				}
				else if (eqLinePoint2.Y > eqLinePoint.Y)
				{
					_pointsCur.RemoveAt(_pointsCur.Count - 1);
					_pointsCur.Add(eqLinePoint2);
					list.Add(new Point((int)eqLinePoint2.X, (int)eqLinePoint2.Y));
				}
			}
			else
			{
				_pointsCur.Add(eqLinePoint2);
				list.Add(new Point((int)eqLinePoint2.X, (int)eqLinePoint2.Y));
			}
			eqLinePoint = eqLinePoint2;
		}
		MergeEqLines();
		g.Clip = new Region(new Rectangle(BgMargin.Left, BgMargin.Top, base.Width, base.Height - BgMargin.Top - BgMargin.Bottom));
		RefreshGraph(g);
	}

	private void GetXoverLines(Graphics g)
	{
		_pointsCur.Clear();
		EqLinePoint eqLinePoint = new EqLinePoint();
		for (int i = 0; i < LinePoints.Length; i++)
		{
			eqLinePoint = new EqLinePoint(LinePoints[i].X, LinePoints[i].Y);
			_pointsCur.Add(eqLinePoint);
		}
		g.Clip = new Region(new Rectangle(BgMargin.Left, BgMargin.Top, base.Width, base.Height - BgMargin.Top - BgMargin.Bottom));
		RefreshGraph(g);
	}

	private void GetEqLines(Graphics g)
	{
		_pointsCur.Clear();
		_listSegment.Clear();
		for (int i = 0; i < FilterParamList.Count; i++)
		{
			ArrayList arrayList = new ArrayList();
			float gain = 0f;
			// A bypassed band contributes 0 dB. Gain is divided by 100 here, not by the
			// LevelDecimalOffset scale.
			gain = (FilterParamList[i].ByPass.Value ? 0f : ((float)FilterParamList[i].Gain.Value / 100f));
			SetInitPoints(_referenceFre, gain, TransferValueToRealValue(FilterParamList[i].QValue.Value, QValueDecimalOffset), FilterParamList[i].ByPass.Value, ref arrayList);
			MoveToTrueFre(FilterParamList[i].Freq.Value, ref arrayList, i);
			_listSegment.Add(arrayList);
		}
		ChangeAll = false;
		BypassAll = false;
		long y = (long)GetY(0.0);
		// Adds up each band's pixel distance from the baseline at every column. For example, bands
		// 10 px and 5 px above the baseline give a point 15 px above it. This needs every segment
		// to share the X grid of segment 0.
		for (int j = 0; j < _listSegment[0].Count; j++)
		{
			long num = 0L;
			for (int k = 0; k < _listSegment.Count; k++)
			{
				if (j < _listSegment[k].Count)
				{
					num += y - (_listSegment[k][j] as EqLinePoint).Y;
				}
			}
			_pointsCur.Add(new EqLinePoint((_listSegment[0][j] as EqLinePoint).X, y - num));
		}
		MergeEqLines();
		g.Clip = new Region(new Rectangle(BgMargin.Left, BgMargin.Top, base.Width, base.Height - BgMargin.Top - BgMargin.Bottom));
		RefreshGraph(g);
	}

	/// <summary>
	/// Builds one band's curve at initFre. Only samples at or above initFre are kept, and they are
	/// mirrored about the centre pixel (X' = 2*centre - X) to make the left half, so the shape is
	/// symmetric. Inserting each mirrored point at index 0 keeps the list in ascending X.
	/// </summary>
	private void SetInitPoints(int initFre, float initGain, float initQValue, bool byPass, ref ArrayList pts)
	{
		int num = 10;
		int num2 = 32000;
		int num3 = 2048;
		double[] array = new double[num3];
		double[] freq = new double[num3];
		int num4 = (int)GetX(num);
		int num5 = (int)GetX(num2);
		int num6 = (int)GetY(0.0);
		for (int i = 0; i < num5 - num4; i++)
		{
			freq[i] = GetF(num4 + i);
		}
		double[] array2 = new double[2];
		int num7 = initFre;
		float num8 = initGain;
		float num9 = initQValue;
		array2[0] = GdCurrentEqIndex;
		array2[1] = num7;
		array2[1] = num8;
		array2[1] = 1f / num9;
		array2[1] = (byPass ? 0 : 1);
		UpdateBiquad(num7, num8, 1f / num9, freq, ref array);
		EqLinePoint eqLinePoint = new EqLinePoint();
		for (int j = 0; j < array.Length; j++)
		{
			if (freq[j] == 0.0)
			{
				break;
			}
			EqLinePoint eqLinePoint2 = new EqLinePoint((int)GetX(freq[j]), (int)GetY(array[j]));
			if (eqLinePoint2.X == eqLinePoint.X)
			{
				if (eqLinePoint2.Y < num6)
				{
					if (eqLinePoint2.Y < eqLinePoint.Y && freq[j] >= (double)initFre)
					{
						if (pts.Count > 0 && ((EqLinePoint)pts[pts.Count - 1]).X == eqLinePoint2.X)
						{
							pts.RemoveAt(pts.Count - 1);
						}
						pts.Add(new EqLinePoint((int)eqLinePoint2.X, (int)eqLinePoint2.Y));
					}
				}
				else if (eqLinePoint2.Y > eqLinePoint.Y && freq[j] >= (double)initFre)
				{
					if (pts.Count > 0 && ((EqLinePoint)pts[pts.Count - 1]).X == eqLinePoint2.X)
					{
						pts.RemoveAt(pts.Count - 1);
					}
					pts.Add(new EqLinePoint((int)eqLinePoint2.X, (int)eqLinePoint2.Y));
				}
			}
			else if (freq[j] >= (double)initFre)
			{
				pts.Add(new EqLinePoint((int)eqLinePoint2.X, (int)eqLinePoint2.Y));
			}
			eqLinePoint = eqLinePoint2;
		}
		EqLinePoint item = new EqLinePoint((long)GetX(initFre), (long)GetY(initGain));
		List<EqLinePoint> list = new List<EqLinePoint>();
		bool flag = false;
		foreach (EqLinePoint pt in pts)
		{
			if (pt.X == item.X)
			{
				flag = true;
			}
			else
			{
				list.Add(new EqLinePoint(pt.X - (pt.X - item.X) * 2, pt.Y));
			}
		}
		if (!flag)
		{
			pts.Insert(0, item);
		}
		foreach (EqLinePoint item2 in list)
		{
			pts.Insert(0, item2);
		}
	}

	/// <summary>
	/// Shifts the curve by the pixel distance between fre and the reference frequency, drops points
	/// outside the 10 Hz..32 kHz span, and pads with 0 dB points so that every band covers the same
	/// columns. It needs at least one point left after trimming.
	/// </summary>
	private void MoveToTrueFre(float fre, ref ArrayList pts, int index)
	{
		int num = (int)GetX(fre);
		int num2 = (int)GetX(_referenceFre);
		int num3 = num - num2;
		float num4 = GetX(10.0);
		float num5 = GetX(32000.0);
		long num6 = (long)GetY(0.0);
		List<EqLinePoint> list = new List<EqLinePoint>();
		foreach (EqLinePoint pt in pts)
		{
			pt.X += num3;
			if (pt.X < num4 || pt.X > num5)
			{
				list.Add(pt);
			}
		}
		for (int i = 0; i < list.Count; i++)
		{
			pts.Remove(list[i]);
		}
		for (long num7 = (pts[0] as EqLinePoint).X - 1; num7 >= (long)num4; num7--)
		{
			pts.Insert(0, new EqLinePoint(num7, num6));
		}
		for (long num8 = (pts[pts.Count - 1] as EqLinePoint).X + 1; num8 <= num5; num8++)
		{
			pts.Add(new EqLinePoint(num8, num6));
		}
	}

	/// <summary>
	/// Adds the baseline's offset from 0 dB, column by column, starting at the curve point whose X
	/// matches the first baseline point.
	/// </summary>
	private void MergeEqLines()
	{
		if (LinePoints == null || LinePoints.Length == 0)
		{
			return;
		}
		int num = (int)GetY(0.0);
		int num2 = 0;
		for (int i = 0; i < _pointsCur.Count; i++)
		{
			if (LinePoints[0].X == (_pointsCur[i] as EqLinePoint).X)
			{
				num2 = i;
				break;
			}
		}
		int count = _pointsCur.Count;
		if (_pointsCur.Count > LinePoints.Length)
		{
			count = LinePoints.Length;
		}
		for (int j = num2; j < count; j++)
		{
			(_pointsCur[j] as EqLinePoint).Y += LinePoints[j - num2].Y - num;
		}
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
		// Editing needs an administrator, unlocked controls and an EQ mode. Mode 0 is the flat
		// display.
		if (Win32.LockControl || !Win32.IsAdmin || SegmentNumber == 0)
		{
			return;
		}
		PointToClient(Control.MousePosition);
		bool flag = false;
		EqCircularPointS[] eqCircularPointList = EqCircularPointList;
		foreach (EqCircularPointS eqCircularPointS in eqCircularPointList)
		{
			new Rectangle(eqCircularPointS.Location, new Size(eqCircularPointS.Diameter, eqCircularPointS.Diameter));
			if (eqCircularPointS.Location.X <= e.X && eqCircularPointS.Location.X + eqCircularPointS.Diameter >= e.X && eqCircularPointS.Location.Y <= e.Y && eqCircularPointS.Location.Y + eqCircularPointS.Diameter >= e.Y)
			{
				if (Cursor != Cursors.SizeWE && eqCircularPointS.Ismidnumber == 0)
				{
					Cursor = Cursors.SizeAll;
				}
				else if (Cursor != Cursors.SizeAll && eqCircularPointS.Band == GdCurrentEqIndex && IsShowSubCtrlPoint)
				{
					Cursor = Cursors.SizeWE;
				}
				flag = true;
				break;
			}
		}
		if (!flag && !_mouseIsDown)
		{
			Cursor = Cursors.Default;
		}
		if (e.Button == MouseButtons.Left && IsDrawingPoint)
		{
			// Drag updates are limited to one per 20 ms. The mask keeps the tick count
			// non-negative after Environment.TickCount wraps.
			if ((((Environment.TickCount & 0x7FFFFFFF) - TickCount) & 0x7FFFFFFF) < 20)
			{
				return;
			}
			TickCount = Environment.TickCount & 0x7FFFFFFF;
			OnLeftMouseMove(e);
		}
	}

	/// <summary>
	/// Hook for subclasses to apply a drag. The base does nothing.
	/// </summary>
	protected virtual bool OnLeftMouseMove(MouseEventArgs e)
	{
		return true;
	}

	protected override void OnMouseHover(EventArgs e)
	{
		if (SegmentNumber != 0)
		{
			base.OnMouseHover(e);
		}
	}

	protected override void OnMouseDown(MouseEventArgs e)
	{
		if (Win32.LockControl || !Win32.IsAdmin || SegmentNumber == 0)
		{
			return;
		}
		if (e.Button == MouseButtons.Left)
		{
			_mouseIsDown = true;
			Point point = new Point(e.Location.X, e.Location.Y);
			UpdateCurrentMidEqAndMouseEq(point, isOnlySetCurrentMidEq: false);
		}
		base.OnMouseDown(e);
		for (int i = 0; i < EqCircularPointList.Length; i++)
		{
			EqCircularPointS eqCircularPointS = EqCircularPointList[i];
			if (eqCircularPointS.Location.X <= e.X && eqCircularPointS.Location.X + eqCircularPointS.Diameter >= e.X && eqCircularPointS.Location.Y <= e.Y && eqCircularPointS.Location.Y + eqCircularPointS.Diameter >= e.Y && eqCircularPointS.Ismidnumber == 0)
			{
				// A centre marker sits at index band*3, so i/3 gives its band.
				GdCurrentEqIndex = i / 3;
				break;
			}
		}
	}

	protected override void OnMouseUp(MouseEventArgs e)
	{
		// Ending a drag clears the shared drawing flag, so other panels stop treating the pointer
		// as dragging.
		if (SegmentNumber != 0)
		{
			IsDrawingPoint = false;
			UFlowLayoutPanel.IsDrawingPoint = IsDrawingPoint;
			_mouseIsDown = false;
			base.OnMouseUp(e);
		}
	}
}
