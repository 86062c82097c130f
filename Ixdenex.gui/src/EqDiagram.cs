/*
 * Draws an equalizer response chart in a WinForms control and lets the user select and drag
 * per-band markers. Each Draw builds a flat baseline with one point per pixel column. It then
 * rebuilds the curve in _pointsCur from FilterParamList, using one of three paths chosen by
 * _segmentNumber, adds the baseline offsets to it, and strokes it through RefreshGraph; DrawCurve
 * shades the area under it and the markers are painted last. Markers sit in EqCircularPointList as
 * three entries per band (centre, left, right), so a marker index divided by 3 gives its band.
 * Mouse handlers hit-test these markers to set the cursor, the selected band and the static
 * IsDrawingPoint drag flag, and pass throttled drags to OnLeftMouseMove.
 */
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
	/// A round marker on the chart. Location is the top-left corner of its bounding square, not its
	/// centre, because GetCtrlPoints subtracts the radius before storing it.
	/// </summary>
	public class EqCircularPointS
	{
		public int Band;

		public int Diameter;

		/// <summary>
		/// 0 marks a band's centre marker, -1 its left side marker and 1 its right side marker;
		/// drawing and hit-testing branch on this value.
		/// </summary>
		public int Ismidnumber;

		public Point Location;

		public Color MainCtrlColor;

		public Color SubCtrlColor;

		/// <summary>
		/// Sets only MainCtrlColor. DrawEqCircularPoint reads MainCtrlColor for centre markers and
		/// SubCtrlColor for side markers, so each setter fills the colour its kind of marker uses.
		/// </summary>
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
	/// A curve point in pixel coordinates. It is a class, so changing X or Y through a list element
	/// changes the stored point, which MoveToTrueFre and MergeEqLines depend on.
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
		/// Inclusive square hit test of ±PtSize px: with X=100, a=104 is inside and a=105 is
		/// outside.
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
	/// Static, so it is shared by every instance. It is true while a marker is being dragged and is
	/// copied to UFlowLayoutPanel.IsDrawingPoint whenever it changes.
	/// </summary>
	public static bool IsDrawingPoint;

	protected int CenterPointRadius = 5;

	/// <summary>
	/// Colour of each band's centre marker, indexed by band; UpdateCtrlPoints needs at least one
	/// entry per filter.
	/// </summary>
	public List<Color> EqColorList = new List<Color>();

	/// <summary>
	/// Bands to draw. Freq.Value goes straight to GetX, while Gain and QValue are scaled integers
	/// converted through TransferValueToRealValue.
	/// </summary>
	protected List<Filter> FilterParamList = new List<Filter>();

	/// <summary>
	/// Gates the drawing of side markers and the dotted width line, as well as side-marker
	/// hit-testing and the SizeWE cursor.
	/// </summary>
	protected bool IsShowSubCtrlPoint = true;

	/// <summary>
	/// Selected centre marker; only this band's side markers are drawn.
	/// </summary>
	protected EqCircularPointS CurrentMidEq;

	/// <summary>
	/// Three entries per band at i*3 (centre), i*3+1 (left) and i*3+2 (right); UpdateCtrlPoints,
	/// DrawCtrlPoint and OnMouseDown all rely on this layout.
	/// </summary>
	protected EqCircularPointS[] EqCircularPointList;

	protected int LevelDecimalOffset = 2;

	/// <summary>
	/// One point per grid column; MergeEqLines adds each point's distance from the 0 dB line onto
	/// the curve.
	/// </summary>
	protected Point[] LinePoints;

	protected int QValueDecimalOffset = 2;

	protected int SidePointRadius = 4;

	/// <summary>
	/// The curve being drawn, as EqLinePoint objects in increasing X. It is rebuilt on every Draw
	/// and read by DrawCurve and RefreshGraph.
	/// </summary>
	private readonly ArrayList _pointsCur = new ArrayList();

	/// <summary>
	/// Sub-steps per point interval in RefreshGraph.
	/// </summary>
	private readonly int _precision = 1;

	/// <summary>
	/// Selects the curve path in Draw: zero or less gives a flat line, 31 uses DrawEqLineNew, and
	/// any other value uses GetEqLines. Zero also disables the mouse handlers.
	/// </summary>
	private int _segmentNumber = 8;

	/// <summary>
	/// Per-band point lists built by GetEqLines before they are summed.
	/// </summary>
	private readonly List<ArrayList> _listSegment = new List<ArrayList>();

	/// <summary>
	/// Frequency at which SetInitPoints computes every band's shape before MoveToTrueFre shifts it
	/// sideways.
	/// </summary>
	private readonly int _referenceFre = 200;

	/// <summary>
	/// Marker picked by the last left mouse-down, either a centre marker or a side marker of the
	/// selected band.
	/// </summary>
	protected EqCircularPointS MouseEq;

	private readonly int _eqAdress;

	private int _gdCurrentEqIndex;

	/// <summary>
	/// ChangeAll and BypassAll are reset to false after every curve rebuild; GetCtrlPoints copies
	/// ParamByPassAll into BypassAll.
	/// </summary>
	protected bool ChangeAll;

	protected bool BypassAll;

	protected bas.NetData.NotifyValue<bool> ParamByPassAll;

	/// <summary>
	/// Time of the last handled drag step, kept to 31 bits so the throttle in OnMouseMove can
	/// subtract across wrap-around.
	/// </summary>
	protected int TickCount;

	/// <summary>
	/// Keeps the drag cursor while the pointer moves off a marker during a drag.
	/// </summary>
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

	/// <summary>
	/// Index of the selected band. Setting it also runs a selection-only hit test, so CurrentMidEq
	/// follows the new value.
	/// </summary>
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
				// Uses the location of the marker at this index in EqCircularPointList; only a
				// centre marker found there becomes CurrentMidEq.
				UpdateCurrentMidEqAndMouseEq(EqCircularPointList[value].Location, isOnlySetCurrentMidEq: true);
			}
		}
	}

	/// <summary>
	/// InitializeComponent sets the grid padding and the default 624x188 size, and SetdefautSize
	/// runs after it.
	/// </summary>
	public EqDiagram()
	{
		InitializeComponent();
		SetdefautSize();
	}

	/// <summary>
	/// Divides the stored integer by GetMultiple(decimalOffset); gain and Q both use an offset of 2
	/// by default.
	/// </summary>
	protected float TransferValueToRealValue(int transfer, int decimalOffset)
	{
		float multiple = GetMultiple(decimalOffset);
		return (float)transfer / multiple;
	}

	/// <summary>
	/// Allocates three markers per filter, so it must run after FilterParamList is filled and
	/// before UpdateCtrlPoints or Draw.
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
	/// Allocates one marker per filter, whereas UpdateCtrlPoints writes to indexes up to i*3+2.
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
	/// Inserts pt into a list kept in ascending X and drops it when its X is already present. For X
	/// values [10,20,30], 25 goes in at index 2 and 30 is not added; an empty list gets pt at index
	/// 0.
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
		// When no larger X is found, index keeps its starting value Count and pt is appended.
		pointList.Insert(index, pt);
	}

	/// <summary>
	/// Shades the area under the curve in _pointsCur with a translucent fill, and does nothing when
	/// the curve is empty.
	/// </summary>
	protected void DrawCurve(Graphics g)
	{
		if (_pointsCur.Count != 0)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle gridValueRect = GridValueRect;
			GraphicsPath areaPath = new GraphicsPath();
			Point firstPoint = new Point((int)((EqLinePoint)_pointsCur[0]).X, (int)((EqLinePoint)_pointsCur[0]).Y);
			Point lastPoint = new Point((int)((EqLinePoint)_pointsCur[_pointsCur.Count - 1]).X, (int)((EqLinePoint)_pointsCur[_pointsCur.Count - 1]).Y);
			// The path runs from the first curve point down to the grid's bottom-left corner,
			// along the bottom to below the last point, up to that point, and then back along the
			// curve, which closes the shape.
			areaPath.AddLine(firstPoint, new Point(gridValueRect.Left, gridValueRect.Bottom));
			areaPath.AddLine(new Point(gridValueRect.Left, gridValueRect.Bottom), new Point(lastPoint.X, gridValueRect.Bottom));
			areaPath.AddLine(new Point(lastPoint.X, gridValueRect.Bottom), lastPoint);
			Point[] curvePoints = new Point[_pointsCur.Count];
			for (int i = 0; i < _pointsCur.Count; i++)
			{
				curvePoints[i] = new Point((int)((EqLinePoint)_pointsCur[i]).X, (int)((EqLinePoint)_pointsCur[i]).Y);
			}
			areaPath.AddCurve(curvePoints);
			Region areaRegion = new Region(areaPath);
			g.FillRegion(new SolidBrush(Color.FromArgb(125, 0, 95, 130)), areaRegion);
		}
	}

	/// <summary>
	/// The order matters: the curve is rebuilt before the markers, the fill is drawn over the
	/// curve, and the markers are drawn last so they stay on top.
	/// </summary>
	protected override void Draw(Graphics g)
	{
		UpdateLinePoints();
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
	/// Builds a flat line at the 0 dB height with one point per column from the grid's left edge to
	/// its right edge, both included. It is virtual so a subclass can supply a shaped baseline.
	/// </summary>
	protected virtual void UpdateLinePoints()
	{
		Point baselinePoint = new Point((int)GetX(20.0), (int)GetY(0.0));
		Rectangle gridValueRect = GridValueRect;
		List<Point> baselinePoints = new List<Point>(gridValueRect.Right - gridValueRect.Left);
		for (int i = gridValueRect.Left; i <= gridValueRect.Right; i++)
		{
			baselinePoints.Add(new Point(i, baselinePoint.Y));
		}
		LinePoints = baselinePoints.ToArray();
	}

	/// <summary>
	/// Bends each point of pointList near every non-bypassed band into a parabolic bump of that
	/// band's gain height. Offsets build up across bands because each band works on points already
	/// moved by the bands before it.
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
			int frequency = filterParam.Freq.Value;
			float gainDb = TransferValueToRealValue(filterParam.Gain.Value, LevelDecimalOffset);
			float qValue = TransferValueToRealValue(filterParam.QValue.Value, QValueDecimalOffset);
			Point baselinePoint = new Point((int)GetX(20.0), (int)GetY(0.0));
			Point peakPoint = new Point((int)GetX(frequency), (int)GetY(gainDb));
			int halfGainY = baselinePoint.Y - (baselinePoint.Y - peakPoint.Y) / 2;
			Point leftWidthPoint = new Point(peakPoint.X - (int)(qValue * 10f), halfGainY);
			Point rightWidthPoint = new Point(peakPoint.X + (int)(qValue * 10f), halfGainY);
			int peakHeight = Math.Abs(baselinePoint.Y - peakPoint.Y);
			double qWidth = (double)qValue * 10.0;
			// A Q of zero would make the width zero and cause a divide by zero in parabolaFactor.
			if (qWidth == 0.0)
			{
				qWidth = 1.0;
			}
			// Beyond 3.414 times the width in pixels the bump reaches zero.
			double falloffDistance = 3.414 * qWidth;
			int rangeHalfWidth = (int)(falloffDistance + 1.0);
			// Chosen so that parabolaFactor*falloffDistance*falloffDistance == peakHeight, which makes the parabola equal the full
			// height at distance 0. For example, Q 1 gives falloffDistance 34.14; with a height of 40 px, a
			// point 10 px away gets 40/1165.5*24.14^2, which is about 20 px.
			double parabolaFactor = (double)peakHeight / falloffDistance / falloffDistance;
			int rangeLeft = peakPoint.X - rangeHalfWidth;
			int rangeRight = peakPoint.X + rangeHalfWidth;
			for (int i = 0; i < pointList.Count; i++)
			{
				Point p = new Point(pointList[i].X, pointList[i].Y);
				int yOffset = 0;
				if (p.X >= rangeLeft && p.X <= rangeRight)
				{
					// The peak column gets the full height, and the two columns at exactly ±Q*10
					// px get half of it.
					if (p.X == peakPoint.X)
					{
						yOffset = peakHeight;
					}
					else if (p.X == leftWidthPoint.X || p.X == rightWidthPoint.X)
					{
						yOffset = peakHeight / 2;
					}
					else
					{
						int distanceFromPeak = peakPoint.X - p.X;
						distanceFromPeak = ((distanceFromPeak <= 0) ? (distanceFromPeak * -1) : distanceFromPeak);
						yOffset = (int)(parabolaFactor * (distanceFromPeak - falloffDistance) * (distanceFromPeak - falloffDistance));
						if (yOffset > peakHeight)
						{
							yOffset = peakHeight;
						}
						if (yOffset < 0)
						{
							yOffset = 0;
						}
					}
				}
				if (yOffset == 0)
				{
					continue;
				}
				// Decides the direction from the gain scaled by 5 and truncated, so gains above
				// -0.2 dB truncate to 0 and raise the points as a boost would.
				if ((int)(gainDb * 10f / 2f) >= 0)
				{
					p.Y -= yOffset;
				}
				else
				{
					p.Y += yOffset;
				}
				// Limits the moved point to the vertical extent of GridRect.
				p.Y = Math.Max(gridRect.Y, Math.Min(p.Y, gridRect.Bottom));
				// Point is a struct and the list indexer returns a copy, so the element is
				// replaced rather than edited in place.
				pointList.RemoveAt(i);
				pointList.Insert(i, p);
			}
		}
	}

	/// <summary>
	/// Computes the centre marker at (freq, gain) and the side markers at ±Q*10 px, at half the
	/// gain height.
	/// </summary>
	private Point[] GetCtrlPoints(Filter filterParam)
	{
		Point baselinePoint = new Point((int)GetX(20.0), (int)GetY(0.0));
		Rectangle gridValueRect = GridValueRect;
		Point[] ctrlPoints = new Point[3];
		int frequency = filterParam.Freq.Value;
		float gainDb = TransferValueToRealValue(filterParam.Gain.Value, LevelDecimalOffset);
		float qValue = TransferValueToRealValue(filterParam.QValue.Value, QValueDecimalOffset);
		ctrlPoints[0] = new Point((int)GetX(frequency), (int)GetY(gainDb));
		int halfGainY = baselinePoint.Y - (baselinePoint.Y - ctrlPoints[0].Y) / 2;
		ctrlPoints[1] = new Point(ctrlPoints[0].X - (int)(qValue * 10f), halfGainY);
		ctrlPoints[2] = new Point(ctrlPoints[0].X + (int)(qValue * 10f), halfGainY);
		ctrlPoints[0] = new Point(ctrlPoints[0].X - CenterPointRadius, ctrlPoints[0].Y - CenterPointRadius);
		// A bypassed band keeps its centre at its gain level but drops its side markers onto the 0
		// dB line.
		if (filterParam.ByPass.Value)
		{
			ctrlPoints[1] = new Point(ctrlPoints[1].X - SidePointRadius, baselinePoint.Y - SidePointRadius);
			ctrlPoints[2] = new Point(ctrlPoints[2].X - SidePointRadius, baselinePoint.Y - SidePointRadius);
		}
		else
		{
			ctrlPoints[1] = new Point(ctrlPoints[1].X - SidePointRadius, ctrlPoints[1].Y - SidePointRadius);
			ctrlPoints[2] = new Point(ctrlPoints[2].X - SidePointRadius, ctrlPoints[2].Y - SidePointRadius);
		}
		// Side markers that fall outside the grid get X = -10, which places them left of the
		// visible area.
		ctrlPoints[1].X = ((ctrlPoints[1].X < gridValueRect.Left) ? (-10) : ctrlPoints[1].X);
		ctrlPoints[2].X = ((ctrlPoints[2].X > gridValueRect.Right) ? (-10) : ctrlPoints[2].X);
		return ctrlPoints;
	}

	/// <summary>
	/// Recomputes the marker positions and then requests a repaint.
	/// </summary>
	protected void UpdateControl()
	{
		UpdateCtrlPoints();
		Invalidate();
	}

	/// <summary>
	/// Draws centre markers in list order. The selected band also gets a dotted line between the
	/// centres of its two side markers, and those side markers, read at i+1 and i+2, are drawn
	/// before its centre marker.
	/// </summary>
	protected void DrawCtrlPoint(Graphics g)
	{
		if (EqCircularPointList == null)
		{
			return;
		}
		Pen widthLinePen = new Pen(new SolidBrush(Color.White), 1f)
		{
			DashStyle = DashStyle.Dot
		};
		for (int i = 0; i < EqCircularPointList.Length; i++)
		{
			EqCircularPointS marker = EqCircularPointList[i];
			// Side markers are skipped here because they are drawn only as part of the selected
			// band.
			if (marker.Ismidnumber != 0)
			{
				continue;
			}
			if (marker == CurrentMidEq && IsShowSubCtrlPoint)
			{
				int halfDiameter = EqCircularPointList[i + 1].Diameter / 2;
				g.DrawLine(widthLinePen, new Point(EqCircularPointList[i + 1].Location.X + halfDiameter, EqCircularPointList[i + 1].Location.Y + halfDiameter), new Point(EqCircularPointList[i + 2].Location.X + halfDiameter, EqCircularPointList[i + 2].Location.Y + halfDiameter));
				DrawEqCircularPoint(g, EqCircularPointList[i + 1]);
				DrawEqCircularPoint(g, EqCircularPointList[i + 2]);
			}
			DrawEqCircularPoint(g, marker);
		}
	}

	/// <summary>
	/// Fills the marker circle with a radial gradient from its own colour to a light grey edge.
	/// </summary>
	private void DrawEqCircularPoint(Graphics g, EqCircularPointS marker)
	{
		GraphicsPath circlePath = new GraphicsPath();
		circlePath.AddEllipse(marker.Location.X, marker.Location.Y, marker.Diameter, marker.Diameter);
		PathGradientBrush fillBrush = new PathGradientBrush(circlePath)
		{
			CenterColor = ((marker.Ismidnumber == 0) ? marker.MainCtrlColor : marker.SubCtrlColor),
			SurroundColors = new Color[1] { Color.FromArgb(219, 223, 230) }
		};
		// Clips to the grid so that markers at an edge are cut off. The clip stays set on g after
		// this call.
		g.Clip = new Region(GridValueRect);
		DrawHelper.FillPath(g, fillBrush, circlePath);
	}

	/// <summary>
	/// Refreshes all three markers of every band from its current parameters; centre markers use
	/// the band colour and side markers are orange.
	/// </summary>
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
	/// Variant used for the markers: the side markers sit at the peak height, Q*10+20 px left and
	/// right of the centre, and are not pushed off-grid. ParamByPassAll must be assigned before
	/// this runs.
	/// </summary>
	private Point[] GetCtrlPoints(Filter filterParam, int index)
	{
		Point baselinePoint = new Point((int)GetX(20.0), (int)GetY(0.0));
		_ = GridValueRect;
		Point[] ctrlPoints = new Point[3];
		int frequency = filterParam.Freq.Value;
		float gainDb = TransferValueToRealValue(filterParam.Gain.Value, LevelDecimalOffset);
		float qValue = TransferValueToRealValue(filterParam.QValue.Value, QValueDecimalOffset);
		ctrlPoints[0] = new Point((int)GetX(frequency), (int)GetY(gainDb));
		int baselineY = baselinePoint.Y;
		int halfGainOffset = (baselinePoint.Y - ctrlPoints[0].Y) / 2;
		ctrlPoints[1] = new Point(ctrlPoints[0].X - (int)(qValue * 10f) - 20, ctrlPoints[0].Y);
		ctrlPoints[2] = new Point(ctrlPoints[0].X + (int)(qValue * 10f) + 20, ctrlPoints[0].Y);
		ctrlPoints[0] = new Point(ctrlPoints[0].X - CenterPointRadius, ctrlPoints[0].Y - CenterPointRadius);
		BypassAll = ParamByPassAll.Value;
		if (filterParam.ByPass.Value)
		{
			ctrlPoints[1] = new Point(ctrlPoints[1].X - SidePointRadius, baselinePoint.Y - SidePointRadius);
			ctrlPoints[2] = new Point(ctrlPoints[2].X - SidePointRadius, baselinePoint.Y - SidePointRadius);
		}
		else
		{
			ctrlPoints[1] = new Point(ctrlPoints[1].X - SidePointRadius, ctrlPoints[1].Y - SidePointRadius);
			ctrlPoints[2] = new Point(ctrlPoints[2].X - SidePointRadius, ctrlPoints[2].Y - SidePointRadius);
		}
		return ctrlPoints;
	}

	/// <summary>
	/// Paints the band's centre marker red and makes it the current one by hit-testing at its own
	/// top-left corner. The next UpdateCtrlPoints restores the colour from EqColorList.
	/// </summary>
	protected void ResetCurrentMidEq(Filter filterParam, int index)
	{
		Point[] ctrlPoints = GetCtrlPoints(filterParam, index);
		EqCircularPointList[index * 3].SetMainCtrlPoint(CenterPointRadius * 2, Color.Red, index, 0, ctrlPoints[0]);
		UpdateCurrentMidEqAndMouseEq(new Point(ctrlPoints[0].X, ctrlPoints[0].Y), isOnlySetCurrentMidEq: true);
	}

	/// <summary>
	/// Hit-tests p against each marker's bounding square, edges included, and acts on the first
	/// match in list order.
	/// </summary>
	private void UpdateCurrentMidEqAndMouseEq(Point p, bool isOnlySetCurrentMidEq)
	{
		if (EqCircularPointList == null)
		{
			return;
		}
		PointToClient(Control.MousePosition);
		EqCircularPointS[] markers = EqCircularPointList;
		foreach (EqCircularPointS marker in markers)
		{
			new Rectangle(marker.Location, new Size(marker.Diameter, marker.Diameter));
			if (marker.Location.X <= p.X && marker.Location.X + marker.Diameter >= p.X && marker.Location.Y <= p.Y && marker.Location.Y + marker.Diameter >= p.Y)
			{
				// In drag mode a centre marker starts a drag and also becomes CurrentMidEq. A side
				// marker starts a drag only when it belongs to the selected band and side markers
				// are shown.
				if (!isOnlySetCurrentMidEq)
				{
					if (marker.Ismidnumber == 0)
					{
						IsDrawingPoint = true;
						UFlowLayoutPanel.IsDrawingPoint = IsDrawingPoint;
						MouseEq = marker;
						CurrentMidEq = marker;
						break;
					}
					if (IsShowSubCtrlPoint && marker.Band == _gdCurrentEqIndex)
					{
						IsDrawingPoint = true;
						UFlowLayoutPanel.IsDrawingPoint = IsDrawingPoint;
						MouseEq = marker;
						break;
					}
				}
				else if (marker.Ismidnumber == 0)
				{
					CurrentMidEq = marker;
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
	/// Solves a tridiagonal system with rows 1..n using forward elimination and back substitution.
	/// The solution is written into b, and sub and diag are overwritten, so every array needs at
	/// least n+1 entries.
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
		for (int row = n - 1; row >= 1; row--)
		{
			b[row] = (b[row] - sup[row] * b[row + 1]) / diag[row];
		}
	}

	/// <summary>
	/// Strokes _pointsCur as a natural cubic spline. The end second derivatives stay 0, and the
	/// inner ones are solved by SolveTridiag when there are more than two points. An empty list
	/// draws nothing; a single point draws only the initial zero-length line.
	/// </summary>
	private void RefreshGraph(Graphics g)
	{
		g.SmoothingMode = SmoothingMode.AntiAlias;
		new Pen(Color.YellowGreen);
		Pen firstPen = new Pen(Color.YellowGreen, 2f);
		Pen secondPen = new Pen(Color.YellowGreen, 2f);
		Pen previousPen = null;
		Pen currentPen = firstPen;
		int count = _pointsCur.Count;
		float[] pointYs = new float[count];
		float[] pointXs = new float[count];
		float y = 0f;
		float x = 0f;
		_ = _precision;
		if (count <= 0)
		{
			return;
		}
		for (int i = 0; i < count; i++)
		{
			pointXs[i] = ((EqLinePoint)_pointsCur[i]).X;
			pointYs[i] = ((EqLinePoint)_pointsCur[i]).Y;
		}
		if (count <= 1)
		{
			return;
		}
		float[] secondDerivatives = new float[count];
		float[] xSteps = new float[count];
		for (int j = 1; j <= count - 1; j++)
		{
			// xSteps[j] is the X step between neighbouring points, which is 1 px for adjacent
			// columns. A repeated X would make it 0 and the slope divisions below would fail.
			xSteps[j] = pointXs[j] - pointXs[j - 1];
		}
		if (count > 2)
		{
			float[] subDiag = new float[count - 1];
			float[] mainDiag = new float[count - 1];
			float[] superDiag = new float[count - 1];
			for (int k = 1; k <= count - 2; k++)
			{
				mainDiag[k] = (xSteps[k] + xSteps[k + 1]) / 3f;
				superDiag[k] = xSteps[k + 1] / 6f;
				subDiag[k] = xSteps[k] / 6f;
				secondDerivatives[k] = (pointYs[k + 1] - pointYs[k]) / xSteps[k + 1] - (pointYs[k] - pointYs[k - 1]) / xSteps[k];
			}
			SolveTridiag(subDiag, mainDiag, superDiag, ref secondDerivatives, count - 2);
		}
		// Draws a zero-length line at the first point; errors from this and every later DrawLine
		// call are written to the console, so drawing continues with the next segment.
		x = pointXs[0];
		y = pointYs[0];
		try
		{
			g.DrawLine(currentPen, (int)x, (int)y, (int)x, (int)y);
		}
		catch (Exception startPointError)
		{
			Console.WriteLine(startPointError.Message + " x1={0} y1={1} x2={0} y2={1}", x, y);
		}
		for (int l = 1; l <= count - 1; l++)
		{
			// With _precision at 1, stepOffset equals xSteps[l] and stepRemainder is 0, so splineY
			// reduces to pointYs[l]. Each interval is then drawn as a straight segment.
			for (int m = 1; m <= _precision; m++)
			{
				float stepOffset = xSteps[l] * (float)m / (float)_precision;
				float stepRemainder = xSteps[l] - stepOffset;
				// Spline value at offset stepOffset inside interval l, built from the end values and the
				// second derivatives in secondDerivatives.
				float splineY = ((0f - secondDerivatives[l - 1]) / 6f * (stepRemainder + xSteps[l]) * stepOffset + pointYs[l - 1]) * stepRemainder + ((0f - secondDerivatives[l]) / 6f * (stepOffset + xSteps[l]) * stepRemainder + pointYs[l]) * stepOffset;
				splineY /= xSteps[l];
				float splineX = pointXs[l - 1] + stepOffset;
				// Alternates between two pens from one segment to the next; both are currently the
				// same colour and width.
				currentPen = ((previousPen == null || previousPen == secondPen) ? firstPen : secondPen);
				previousPen = currentPen;
				try
				{
					g.DrawLine(currentPen, (int)x, (int)y, (int)splineX, (int)splineY);
				}
				catch (Exception segmentError)
				{
					Console.WriteLine(segmentError.Message + " x1={0} y1={1} x2={2} y2={3}", x, y, splineX, splineY);
				}
				x = splineX;
				y = splineY;
			}
		}
	}

	private void InitEq()
	{
	}

	/// <summary>
	/// Builds the combined response of all bands with one frequency per grid column and reduces it
	/// to one point per column. The baseline offsets are then added and the result is stroked.
	/// </summary>
	public void DrawEqLineNew(Graphics g)
	{
		if (_eqAdress == 0)
		{
			InitEq();
		}
		int lowestFreq = 10;
		int highestFreq = 32000;
		int bufferSize = 2048;
		double[] response = new double[bufferSize];
		double[] freq = new double[bufferSize];
		int startX = (int)GetX(lowestFreq);
		int endX = (int)GetX(highestFreq);
		int baselineY = (int)GetY(0.0);
		// Fills one GetF value per pixel column from 10 Hz to 32 kHz. Unused entries stay 0 and
		// end the conversion loop below. The grid span must not exceed the 2048-entry buffers.
		for (int i = 0; i < endX - startX; i++)
		{
			freq[i] = GetF(startX + i);
		}
		double[] bandParams = new double[2];
		_ = FilterParamList[GdCurrentEqIndex].Freq.Value;
		TransferValueToRealValue(FilterParamList[GdCurrentEqIndex].Gain.Value, LevelDecimalOffset);
		float qValue = TransferValueToRealValue(FilterParamList[GdCurrentEqIndex].QValue.Value, QValueDecimalOffset);
		// In this mode the integer part of Q is mapped to fixed values: 0 gives 0.2, 1 gives 0.4,
		// 2 gives 0.6, and anything else stays as it is, so 1.5 becomes 0.4 while 3.2 stays 3.2.
		if (_segmentNumber == 31)
		{
			qValue = (int)qValue switch
			{
				0 => 0.2f, 
				1 => 0.4f, 
				2 => 0.6f, 
				_ => qValue, 
			};
		}
		_ = FilterParamList[GdCurrentEqIndex].ByPass.Value;
		for (int j = 0; j < FilterParamList.Count; j++)
		{
			bandParams[0] = j;
			bandParams[1] = FilterParamList[j].Freq.Value;
			bandParams[1] = TransferValueToRealValue(FilterParamList[j].Gain.Value, LevelDecimalOffset);
			float gainDb = TransferValueToRealValue(FilterParamList[j].Gain.Value, LevelDecimalOffset);
			qValue = TransferValueToRealValue(FilterParamList[j].QValue.Value, QValueDecimalOffset);
			if (_segmentNumber == 31)
			{
				qValue = (int)qValue switch
				{
					0 => 0.2f, 
					1 => 0.4f, 
					2 => 0.6f, 
					_ => qValue, 
				};
			}
			bandParams[1] = 1f / qValue;
			bandParams[1] = (FilterParamList[j].ByPass.Value ? 0 : 1);
			// UpdateBiquad is given 1/Q and adds this band into response, so the result is the summed
			// response of all bands.
			UpdateBiquad(FilterParamList[j].Freq.Value, gainDb, 1f / qValue, freq, ref response);
		}
		ChangeAll = false;
		BypassAll = false;
		_pointsCur.Clear();
		List<Point> curvePoints = new List<Point>();
		EqLinePoint previousPoint = new EqLinePoint();
		for (int k = 0; k < response.Length; k++)
		{
			if (freq[k] == 0.0)
			{
				break;
			}
			EqLinePoint currentPoint = new EqLinePoint((int)GetX(freq[k]), (int)GetY(response[k]));
			// When two frequencies round to the same column, only the point furthest from 0 dB is
			// kept. Above the line that is the smaller Y and at or below it the larger Y, and the
			// kept point replaces the last entry.
			if (currentPoint.X == previousPoint.X)
			{
				if (currentPoint.Y < baselineY)
				{
					if (currentPoint.Y < previousPoint.Y)
					{
						_pointsCur.RemoveAt(_pointsCur.Count - 1);
						_pointsCur.Add(currentPoint);
						curvePoints.Add(new Point((int)currentPoint.X, (int)currentPoint.Y));
					}
				}
				else if (currentPoint.Y > previousPoint.Y)
				{
					_pointsCur.RemoveAt(_pointsCur.Count - 1);
					_pointsCur.Add(currentPoint);
					curvePoints.Add(new Point((int)currentPoint.X, (int)currentPoint.Y));
				}
			}
			else
			{
				_pointsCur.Add(currentPoint);
				curvePoints.Add(new Point((int)currentPoint.X, (int)currentPoint.Y));
			}
			previousPoint = currentPoint;
		}
		MergeEqLines();
		// Clips drawing to the area inside the top and bottom background margins, starting at the
		// left margin.
		g.Clip = new Region(new Rectangle(BgMargin.Left, BgMargin.Top, base.Width, base.Height - BgMargin.Top - BgMargin.Bottom));
		RefreshGraph(g);
	}

	/// <summary>
	/// Draws the baseline itself as the curve, for segment numbers of zero or less.
	/// </summary>
	private void GetXoverLines(Graphics g)
	{
		_pointsCur.Clear();
		EqLinePoint linePoint = new EqLinePoint();
		for (int i = 0; i < LinePoints.Length; i++)
		{
			linePoint = new EqLinePoint(LinePoints[i].X, LinePoints[i].Y);
			_pointsCur.Add(linePoint);
		}
		g.Clip = new Region(new Rectangle(BgMargin.Left, BgMargin.Top, base.Width, base.Height - BgMargin.Top - BgMargin.Bottom));
		RefreshGraph(g);
	}

	/// <summary>
	/// Gets each band's shape at _referenceFre, shifts it to the band's frequency, and then sums
	/// the bands' distances from the 0 dB line column by column.
	/// </summary>
	private void GetEqLines(Graphics g)
	{
		_pointsCur.Clear();
		_listSegment.Clear();
		for (int i = 0; i < FilterParamList.Count; i++)
		{
			ArrayList bandPoints = new ArrayList();
			float gain = 0f;
			// A bypassed band is given 0 dB so that it adds nothing to the sum.
			gain = (FilterParamList[i].ByPass.Value ? 0f : ((float)FilterParamList[i].Gain.Value / 100f));
			SetInitPoints(_referenceFre, gain, TransferValueToRealValue(FilterParamList[i].QValue.Value, QValueDecimalOffset), FilterParamList[i].ByPass.Value, ref bandPoints);
			MoveToTrueFre(FilterParamList[i].Freq.Value, ref bandPoints, i);
			_listSegment.Add(bandPoints);
		}
		ChangeAll = false;
		BypassAll = false;
		long baselineY = (long)GetY(0.0);
		// Walks band 0's points and takes X from band 0. Other bands are matched by position,
		// which lines up because MoveToTrueFre pads every band to the full column range; a band
		// with fewer points than j is skipped.
		for (int j = 0; j < _listSegment[0].Count; j++)
		{
			long totalOffset = 0L;
			for (int k = 0; k < _listSegment.Count; k++)
			{
				if (j < _listSegment[k].Count)
				{
					totalOffset += baselineY - (_listSegment[k][j] as EqLinePoint).Y;
				}
			}
			_pointsCur.Add(new EqLinePoint((_listSegment[0][j] as EqLinePoint).X, baselineY - totalOffset));
		}
		MergeEqLines();
		g.Clip = new Region(new Rectangle(BgMargin.Left, BgMargin.Top, base.Width, base.Height - BgMargin.Top - BgMargin.Bottom));
		RefreshGraph(g);
	}

	/// <summary>
	/// Computes one band's response at initFre and keeps only the points at or above initFre, with
	/// one extreme point per column. It then builds the left half by mirroring those points around
	/// the centre column, which treats the shape as symmetric.
	/// </summary>
	private void SetInitPoints(int initFre, float initGain, float initQValue, bool byPass, ref ArrayList pts)
	{
		int lowestFreq = 10;
		int highestFreq = 32000;
		int bufferSize = 2048;
		double[] response = new double[bufferSize];
		double[] freq = new double[bufferSize];
		int startX = (int)GetX(lowestFreq);
		int endX = (int)GetX(highestFreq);
		int baselineY = (int)GetY(0.0);
		for (int i = 0; i < endX - startX; i++)
		{
			freq[i] = GetF(startX + i);
		}
		double[] bandParams = new double[2];
		int frequency = initFre;
		float gainDb = initGain;
		float qValue = initQValue;
		bandParams[0] = GdCurrentEqIndex;
		bandParams[1] = frequency;
		bandParams[1] = gainDb;
		bandParams[1] = 1f / qValue;
		bandParams[1] = (byPass ? 0 : 1);
		UpdateBiquad(frequency, gainDb, 1f / qValue, freq, ref response);
		EqLinePoint previousPoint = new EqLinePoint();
		for (int j = 0; j < response.Length; j++)
		{
			if (freq[j] == 0.0)
			{
				break;
			}
			EqLinePoint currentPoint = new EqLinePoint((int)GetX(freq[j]), (int)GetY(response[j]));
			if (currentPoint.X == previousPoint.X)
			{
				if (currentPoint.Y < baselineY)
				{
					// Within a column, the same keep-the-extreme rule as in DrawEqLineNew applies,
					// and a kept point replaces an earlier entry in the same column.
					if (currentPoint.Y < previousPoint.Y && freq[j] >= (double)initFre)
					{
						if (pts.Count > 0 && ((EqLinePoint)pts[pts.Count - 1]).X == currentPoint.X)
						{
							pts.RemoveAt(pts.Count - 1);
						}
						pts.Add(new EqLinePoint((int)currentPoint.X, (int)currentPoint.Y));
					}
				}
				else if (currentPoint.Y > previousPoint.Y && freq[j] >= (double)initFre)
				{
					if (pts.Count > 0 && ((EqLinePoint)pts[pts.Count - 1]).X == currentPoint.X)
					{
						pts.RemoveAt(pts.Count - 1);
					}
					pts.Add(new EqLinePoint((int)currentPoint.X, (int)currentPoint.Y));
				}
			}
			else if (freq[j] >= (double)initFre)
			{
				pts.Add(new EqLinePoint((int)currentPoint.X, (int)currentPoint.Y));
			}
			previousPoint = currentPoint;
		}
		EqLinePoint centrePoint = new EqLinePoint((long)GetX(initFre), (long)GetY(initGain));
		List<EqLinePoint> mirroredPoints = new List<EqLinePoint>();
		bool hasCentreColumn = false;
		foreach (EqLinePoint pt in pts)
		{
			if (pt.X == centrePoint.X)
			{
				hasCentreColumn = true;
			}
			else
			{
				// Reflects X around the centre: with the centre at X=100, a point at X=103 becomes
				// 97.
				mirroredPoints.Add(new EqLinePoint(pt.X - (pt.X - centrePoint.X) * 2, pt.Y));
			}
		}
		if (!hasCentreColumn)
		{
			pts.Insert(0, centrePoint);
		}
		// The right-half points are in ascending X, so inserting each mirror at index 0 reverses
		// them. For example, 99 and then 98 leaves 98, 99 in front of the centre point.
		foreach (EqLinePoint mirroredPoint in mirroredPoints)
		{
			pts.Insert(0, mirroredPoint);
		}
	}

	/// <summary>
	/// Moves every point sideways by the pixel distance from _referenceFre to fre, so a point at
	/// the reference X lands at GetX(fre). It then drops points outside 10 Hz–32 kHz and pads with
	/// 0 dB points so the list covers every column in that range. At least one point must survive
	/// the cut.
	/// </summary>
	private void MoveToTrueFre(float fre, ref ArrayList pts, int index)
	{
		int targetX = (int)GetX(fre);
		int referenceX = (int)GetX(_referenceFre);
		int xShift = targetX - referenceX;
		float minX = GetX(10.0);
		float maxX = GetX(32000.0);
		long baselineY = (long)GetY(0.0);
		List<EqLinePoint> outsidePoints = new List<EqLinePoint>();
		foreach (EqLinePoint pt in pts)
		{
			pt.X += xShift;
			if (pt.X < minX || pt.X > maxX)
			{
				outsidePoints.Add(pt);
			}
		}
		for (int i = 0; i < outsidePoints.Count; i++)
		{
			pts.Remove(outsidePoints[i]);
		}
		for (long leftPadX = (pts[0] as EqLinePoint).X - 1; leftPadX >= (long)minX; leftPadX--)
		{
			pts.Insert(0, new EqLinePoint(leftPadX, baselineY));
		}
		for (long rightPadX = (pts[pts.Count - 1] as EqLinePoint).X + 1; rightPadX <= maxX; rightPadX++)
		{
			pts.Add(new EqLinePoint(rightPadX, baselineY));
		}
	}

	/// <summary>
	/// Adds the baseline's distance from 0 dB to the curve, column by column, starting at the curve
	/// point whose X equals the baseline's first X. If no point matches, it starts at index 0. With
	/// the default flat baseline every addition is 0.
	/// </summary>
	private void MergeEqLines()
	{
		if (LinePoints == null || LinePoints.Length == 0)
		{
			return;
		}
		int baselineY = (int)GetY(0.0);
		int startIndex = 0;
		for (int i = 0; i < _pointsCur.Count; i++)
		{
			if (LinePoints[0].X == (_pointsCur[i] as EqLinePoint).X)
			{
				startIndex = i;
				break;
			}
		}
		int count = _pointsCur.Count;
		// Caps the end index at the baseline's length, so j - startIndex always stays inside
		// LinePoints.
		if (_pointsCur.Count > LinePoints.Length)
		{
			count = LinePoints.Length;
		}
		for (int j = startIndex; j < count; j++)
		{
			(_pointsCur[j] as EqLinePoint).Y += LinePoints[j - startIndex].Y - baselineY;
		}
	}

	/// <summary>
	/// Mouse input is ignored while the control is locked, the user is not an admin, or
	/// SegmentNumber is 0.
	/// </summary>
	protected override void OnMouseMove(MouseEventArgs e)
	{
		if (Win32.LockControl || !Win32.IsAdmin || SegmentNumber == 0)
		{
			return;
		}
		PointToClient(Control.MousePosition);
		bool isOverMarker = false;
		EqCircularPointS[] markers = EqCircularPointList;
		foreach (EqCircularPointS marker in markers)
		{
			new Rectangle(marker.Location, new Size(marker.Diameter, marker.Diameter));
			if (marker.Location.X <= e.X && marker.Location.X + marker.Diameter >= e.X && marker.Location.Y <= e.Y && marker.Location.Y + marker.Diameter >= e.Y)
			{
				// Each cursor is set only when the other drag cursor is not already showing, so a
				// cursor chosen for a drag does not switch while it crosses other markers.
				if (Cursor != Cursors.SizeWE && marker.Ismidnumber == 0)
				{
					Cursor = Cursors.SizeAll;
				}
				else if (Cursor != Cursors.SizeAll && marker.Band == GdCurrentEqIndex && IsShowSubCtrlPoint)
				{
					Cursor = Cursors.SizeWE;
				}
				isOverMarker = true;
				break;
			}
		}
		if (!isOverMarker && !_mouseIsDown)
		{
			Cursor = Cursors.Default;
		}
		if (e.Button == MouseButtons.Left && IsDrawingPoint)
		{
			// Passes at most one drag step every 20 ms. The mask makes the subtraction wrap
			// correctly: if the stored time is 0x7FFFFFF0 and the clock has wrapped to 4, the
			// result is 20 and the step runs.
			if ((((Environment.TickCount & 0x7FFFFFFF) - TickCount) & 0x7FFFFFFF) < 20)
			{
				return;
			}
			TickCount = Environment.TickCount & 0x7FFFFFFF;
			OnLeftMouseMove(e);
		}
	}

	/// <summary>
	/// Hook that subclasses override to apply a drag step; the return value is not used here.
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

	/// <summary>
	/// A left press records the drag and hit-tests the point. Then, for any button, the first
	/// centre marker under the pointer selects its band.
	/// </summary>
	protected override void OnMouseDown(MouseEventArgs e)
	{
		if (Win32.LockControl || !Win32.IsAdmin || SegmentNumber == 0)
		{
			return;
		}
		if (e.Button == MouseButtons.Left)
		{
			_mouseIsDown = true;
			Point clickPoint = new Point(e.Location.X, e.Location.Y);
			UpdateCurrentMidEqAndMouseEq(clickPoint, isOnlySetCurrentMidEq: false);
		}
		base.OnMouseDown(e);
		for (int i = 0; i < EqCircularPointList.Length; i++)
		{
			EqCircularPointS marker = EqCircularPointList[i];
			if (marker.Location.X <= e.X && marker.Location.X + marker.Diameter >= e.X && marker.Location.Y <= e.Y && marker.Location.Y + marker.Diameter >= e.Y && marker.Ismidnumber == 0)
			{
				// Three markers per band, so centre marker 6 selects band 2; the GdCurrentEqIndex
				// setter runs its own hit test as well.
				GdCurrentEqIndex = i / 3;
				break;
			}
		}
	}

	/// <summary>
	/// Ends any drag and clears the shared flags whenever SegmentNumber is not 0, without the lock
	/// and admin checks used on mouse-down.
	/// </summary>
	protected override void OnMouseUp(MouseEventArgs e)
	{
		if (SegmentNumber != 0)
		{
			IsDrawingPoint = false;
			UFlowLayoutPanel.IsDrawingPoint = IsDrawingPoint;
			_mouseIsDown = false;
			base.OnMouseUp(e);
		}
	}
}
