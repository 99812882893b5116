/*
 * Pivot placement choices: Botttom (0), Center (1) or Top (2).
 */
namespace PrimitivesPro.Primitives
{
    public enum PivotPosition
    {
        Botttom = 0,
        Center = 1,
        Top = 2
    }
}
