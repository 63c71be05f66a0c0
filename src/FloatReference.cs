using System;

/// <summary>
/// Gives the value of a shared FloatVariable asset, so every holder of the same asset reads the
/// same number.
/// </summary>
[Serializable]
public class FloatReference
{
    public FloatVariable Variable;

    public float value
    {
        get
        {
            return Variable.value;
        }
    }
}
