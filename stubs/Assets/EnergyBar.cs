// Stand-in for the Energy Bar Toolkit asset (no renderer): EnergyBar keeps its value and tells when it has shown a new one, EnergyBarToolkit.EnergyBarFollowObject keeps what it follows; namespace Mad2D.
using System;
using UnityEngine;
using UnityEngine.Events;

public class EnergyBar : MonoBehaviour
{
    public int valueMin = 0;
    public int valueMax = 100;
    public int valueCurrent = 100;
    // Called once the bar has shown a new value (nothing is drawn, so at once).
    public UnityEvent onValueShown = new UnityEvent();

    public void SetValueCurrent(int value)
    {
        int shown = valueCurrent;
        valueCurrent = Math.Max(valueMin, Math.Min(valueMax, value));
        if (valueCurrent != shown)
        {
            onValueShown.Invoke();
        }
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
