/*
 * Wraps a number into the range from min up to max by removing whole multiples of the range
 * length.
 */
using UnityEngine;

public static class NumberWrapExtensions
{
    public static float Wrap(this float value, float minValue, float maxValue)
    {
        float range = maxValue - minValue;
        float min = minValue;
        float offset = value - min;
        offset -= range * (int)(offset / range);
        // Truncating division leaves a negative remainder below min; for example, -0.5 in 0 to 2
        // gives offset -0.5, which is shifted to 1.5.
        if (offset < 0f)
        {
            offset = range + offset;
        }
        return (offset + min);
    }

    public static int Wrap(this int value, int minValue, int maxValue)
    {
        int range = maxValue - minValue;
        int min = minValue;
        int offset = value - min;
        offset -= range * (offset / range);
        if (offset < 0f)
        {
            offset = range + offset;
        }
        return (offset + min);
    }
}
