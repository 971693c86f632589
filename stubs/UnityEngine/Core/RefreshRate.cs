// Part of the stand-in for the Unity engine: UnityEngine.RefreshRate (a display refresh rate as a fraction in hertz).
namespace UnityEngine
{
    public struct RefreshRate
    {
        public uint numerator;
        public uint denominator;
    }
}
