// Stand-in for the Energy Bar Toolkit asset (no renderer): EnergyBar keeps its value, EnergyBarToolkit.EnergyBarFollowObject keeps what it follows; namespace Mad2D.
using System;
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
    public int valueMin = 0;
    public int valueMax = 100;
    public int valueCurrent = 100;

    // The value as a fraction of the range, 0 to 1.
    public float ValueF
    {
        get { return valueMax == valueMin ? 0f : (valueCurrent - valueMin) / (float)(valueMax - valueMin); }
    }

    public void SetValueCurrent(int value)
    {
        valueCurrent = Math.Max(valueMin, Math.Min(valueMax, value));
    }

    public void SetValueF(float value)
    {
        float f = Math.Max(0f, Math.Min(1f, value));
        SetValueCurrent(valueMin + (int)Math.Round((valueMax - valueMin) * f));
    }
}

namespace EnergyBarToolkit
{
    // Keeps the bar over a world object, offset in screen pixels (nothing is drawn here).
    public class EnergyBarFollowObject : MonoBehaviour
    {
        public GameObject followObject;
        public Vector3 offset;
    }
}

namespace Mad2D
{
    // The game imports this namespace; nothing in it is called.
    internal static class Mad2DNamespace
    {
    }
}
