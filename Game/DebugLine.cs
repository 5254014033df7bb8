/*
 * Describes one line segment between two world-space points, with a colour and a pixel width at
 * each end and a duration. Each constructor fills whatever the caller leaves out with white, 2
 * pixels and zero duration.
 */
using UnityEngine;
using UnityEngine.Events;

public struct DebugLine
{
    public Vector3 startWorld;
    public Vector3 endWorld;
    public Color startColor;
    public Color endColor;
    public float startWidthPx;
    public float endWidthPx;
    public float duration;

    /// <summary>
    /// Both ends start at the world origin, so the segment has zero length until its positions are
    /// assigned.
    /// </summary>
    public DebugLine( int i = 0 )
    {
        startWorld = Vector3.zero;
        endWorld = Vector3.zero;
        startColor = Color.white;
        endColor = Color.white;
        startWidthPx = 2f;
        endWidthPx = 2f;
        duration = 0f;
    }

    public DebugLine( Vector3 _startWorld, Vector3 _endWorld )
    {
        startWorld = _startWorld;
        endWorld = _endWorld;
        startColor = Color.white;
        endColor = Color.white;
        startWidthPx = 2f;
        endWidthPx = 2f;
        duration = 0f;
    }

    /// <summary>
    /// The one colour and width are copied to both ends, giving a uniform line.
    /// </summary>
    public DebugLine( Vector3 _startWorld, Vector3 _endWorld, Color color, float widthPx )
    {
        startWorld = _startWorld;
        endWorld = _endWorld;
        startColor = color;
        endColor = color;
        startWidthPx = widthPx;
        endWidthPx = widthPx;
        duration = 0f;
    }

    /// <summary>
    /// The colour can blend from start to end, but the single width goes to both ends, and the
    /// duration is 0 when omitted.
    /// </summary>
    public DebugLine( Vector3 _startWorld, Vector3 _endWorld, Color _startColor, Color _endColor, float widthPx, float _duration = 0f )
    {
        startWorld = _startWorld;
        endWorld = _endWorld;
        startColor = _startColor;
        endColor = _endColor;
        startWidthPx = widthPx;
        endWidthPx = widthPx;
        duration = _duration;
    }
}
