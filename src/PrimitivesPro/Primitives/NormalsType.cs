/*
 * Chooses whether normals are vertex normals (0) or face normals (1).
 */
namespace PrimitivesPro.Primitives
{
    public enum NormalsType
    {
        Vertex = 0,
        Face = 1
    }
}
