using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ixdenex.gui.Lib
{
    /// <summary>Side of a control on which its scale marks are drawn.</summary>
    public enum MarkAlign
    {
        None,
        Left,
        Right,
        Top,
        Bottom,
        Center
    }

    public enum EnumSlideOrient
    {
        Horizontal,
        Vertical
    }

    /// <summary>What SmartPanel.SmoothSlide needs to glide on after a flick.</summary>
    public class SmoothSlideData
    {
        public SmoothSlideData(int sPos, int ePos, int time, double speed, Point ePoint, Point sPoint, EnumSlideOrient slideOrient)
        {
            SPotisionXy = sPos;
            EPotisionXy = ePos;
            SildeTime = time;
            SildeSpeed = speed;
            EPoint = ePoint;
            SPoint = sPoint;
            SlideOrient = slideOrient;
        }

        public int SPotisionXy { get; }
        public int EPotisionXy { get; }
        public int SildeTime { get; }
        public double SildeSpeed { get; }
        public Point EPoint { get; }
        public Point SPoint { get; }
        public EnumSlideOrient SlideOrient { get; }
    }

    /// <summary>A control that UFlowLayoutPanel lets the user drag to another place.</summary>
    public interface IDragDrop
    {
        bool IsAllowDrop { get; }
        event DragEventHandler PanelDragEnter;
        event DragEventHandler PanelDragDrop;
        event MouseEventHandler PanelMouseDown;
    }

    /// <summary>Marks a property that the user changes at run time (not a design setting).</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class UserDisControlAttribute : Attribute
    {
    }

    public class SelectedChangedEventArgs : EventArgs
    {
    }
}
