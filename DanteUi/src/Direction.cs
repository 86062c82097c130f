/*
 * Declares a two-member enumeration, H and V, in DanteUi.
 */
namespace DanteUi
{
    public enum Direction { H, V }
}
