// Stand-in for Unity's LineRenderer.
namespace UnityEngine;

/// <summary>
/// A line between two points, shown while enabled.
/// </summary>
public class LineRenderer : Behaviour
{
    private readonly Vector3[] positions = new Vector3[2];

    public void SetPosition(int index, Vector3 position)
    {
        positions[index] = position;
    }

    public Vector3 GetPosition(int index)
    {
        return positions[index];
    }
}
