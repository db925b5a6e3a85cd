// Stand-in for the Input.Touches (IT_Gesture) asset's drag events; the host raises them from its drag command.
using UnityEngine;

public class DragInfo
{
    public Vector2 pos;

    public DragInfo(Vector2 pos)
    {
        this.pos = pos;
    }
}

public class IT_Gesture : MonoBehaviour
{
    public delegate void DraggingHandler(DragInfo dragInfo);

    public static event DraggingHandler onDraggingStartE;
    public static event DraggingHandler onDraggingE;
    public static event DraggingHandler onDraggingEndE;

    // Stand-in: the host's drag input.
    public static void RaiseDraggingStart(DragInfo dragInfo)
    {
        if (onDraggingStartE != null) onDraggingStartE(dragInfo);
    }

    public static void RaiseDragging(DragInfo dragInfo)
    {
        if (onDraggingE != null) onDraggingE(dragInfo);
    }

    public static void RaiseDraggingEnd(DragInfo dragInfo)
    {
        if (onDraggingEndE != null) onDraggingEndE(dragInfo);
    }
}
