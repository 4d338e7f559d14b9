/// <summary>
/// Video zone kinds; None is zero, so it is the default value.
/// </summary>
public enum ADCVideoZoneType
{
    None,
    Interstitial,
    V4VC
}
