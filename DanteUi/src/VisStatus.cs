/*
 * Declares a four-member enumeration of expand and collapse states.
 */
namespace DanteUi
{
    public enum VisStatus
    {
        AllExpand,
        RightExpand,
        DownExpand,
        Collapsed,
    }
}
