using System.Windows.Forms.Design;

namespace Ixdenex.gui.UserControls.Designers
{
    /// <summary>Design-time designer of LevelDisplay (the standard control designer).</summary>
    public class LevelDisplayDesigner : ControlDesigner
    {
    }
}
