using UnityEngine;

/// Timing that works inside timeScale=0 as well as when the Time.timeScale is changed. Might be useful for games that slow down during
/// particular effects for instance.
public static class tk2dUITime  {
	private static double lastRealTime = 0.0;
	
	private static float _deltaTime = 1.0f / 60.0f;
	
	/// <summary>
	/// The global deltatime. Use this instead of Time.deltaTime
	/// </summary>
	public static float deltaTime {
		get { return _deltaTime; }
	}

	/// <summary>
	/// Initialize this instance
	/// </summary>
	public static void Init() {
		lastRealTime = Time.realtimeSinceStartup;
		_deltaTime = Time.maximumDeltaTime;
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	public static void Update() {
		float currentRealTime = Time.realtimeSinceStartup;
		// When timeScale is near zero, use real elapsed time, capped at 1/15 s (about 0.067) so a
		// long stall causes no jump.
		if (Time.timeScale < 0.001f) {
			_deltaTime = Mathf.Min(1.0f / 15.0f,(float)(currentRealTime - lastRealTime));
		} else {
			// This undoes the scaling: a 0.008 step at timeScale 0.5 gives 0.016.
			_deltaTime = Time.deltaTime / Time.timeScale;
		}
		lastRealTime = currentRealTime;
	}
}
