/*
 * A value type holds one pointer sample: its phase, finger id, position, movement since the last
 * sample, and elapsed time. It is filled either from five separate arguments or by copying those
 * same five members from a UnityEngine.Touch. The private setters mean the values can only change
 * inside the struct.
 */
using UnityEngine;

/// <summary>
/// Abstract structure to represent either iOS Touch or PC mouse input events
/// </summary>
public struct tk2dUITouch
{
    /// <summary>
    /// This is a constant that callers may pass as _fingerId; nothing in this struct checks for it
    /// or assigns it.
    /// </summary>
    public const int MOUSE_POINTER_FINGER_ID = 9999;
    
    /// <summary>
    /// The constructor assigns all five auto-properties, which a struct constructor must do before
    /// it returns.
    /// </summary>
    public tk2dUITouch(TouchPhase _phase, int _fingerId, Vector2 _position, Vector2 _deltaPosition, float _deltaTime)
    {
        phase = _phase;
        fingerId = _fingerId;
    	position = _position;
    	deltaPosition = _deltaPosition;
        deltaTime = _deltaTime;
    }
    
    public tk2dUITouch( UnityEngine.Touch touch)
    {
        phase = touch.phase;
        fingerId = touch.fingerId;	
    	position = touch.position;
    	deltaPosition = touch.deltaPosition;
        deltaTime = touch.deltaTime;
    }
    
    public TouchPhase phase { get; private set; }
    
    public int fingerId { get; private set; }
	
    public Vector2 position { get; private set; }
	
    public Vector2 deltaPosition { get; private set; }
    
    public float deltaTime { get; private set; }
    
    public override string ToString()
    {
        // The five values are joined with commas in declaration order, each formatted by its own
        // ToString.
        return phase.ToString()+","+fingerId+","+position+","+deltaPosition+","+deltaTime;
    }
}
