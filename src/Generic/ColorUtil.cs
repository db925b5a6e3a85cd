/*
 * Shared opaque color constants: white and dim gray.
 */
using UnityEngine;

public class ColorUtil
{
    public static readonly Color White = new Color(1f, 1f, 1f, 1f);

    // 105/255
    public static readonly Color DimGray = new Color(0.4117647f, 0.4117647f, 0.4117647f, 1f);
}
