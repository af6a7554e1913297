// Stand-in for 2D Toolkit's tk2dCameraResolutionOverride: how a tk2dCamera scales to the screen (held only).
public class tk2dCameraResolutionOverride
{
    public enum AutoScaleMode
    {
        None,
        StretchToFit,
        FitVisible
    }

    public AutoScaleMode autoScaleMode = AutoScaleMode.None;
}
