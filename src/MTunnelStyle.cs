/// <summary>
/// It has three styles: MTunnel is 0 and the default, followed by MidBridge and SizesBridge.
/// </summary>
public enum MTunnelStyle
{
	MTunnel,
	MidBridge,
	SizesBridge,
}
