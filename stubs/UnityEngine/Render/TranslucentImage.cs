// Part of the stand-in for the translucent-image asset (blurred UI backgrounds): TranslucentImage and TranslucentImageSource keep their settings; nothing is blurred.
using UnityEngine;
using UnityEngine.UI;

public class TranslucentImage : Image
{
    public TranslucentImageSource source;
    public float vibrancy = 1f;
    public float brightness = 0f;
    public float flatten = 0.1f;
    public float spriteBlending = 0.65f;

    // Tint values the owner sets for the blurred background and for text drawn over it.
    public float colorStrength = 1f;
    public Color imageColor = Color.white;
    public Color textColor = Color.white;

    public void SetColorStrength(float strength) { colorStrength = strength; }
    public void SetImageColor(Color color) { imageColor = color; }
    public void SetTextColor(Color color) { textColor = color; }
}

public class TranslucentImageSource : MonoBehaviour
{
    public float strength = 5f;
    public int iteration = 4;
    public int downsample;
    public Rect blurRegion = new Rect(0f, 0f, 1f, 1f);
    public float maxUpdateRate = float.PositiveInfinity;
    public bool preview;

    public float Strength { get => strength; set => strength = Mathf.Max(0f, value); }
    public int Downsample { get => downsample; set => downsample = value; }
    public Rect BlurRegion { get => blurRegion; set => blurRegion = value; }
    public float MaxUpdateRate { get => maxUpdateRate; set => maxUpdateRate = value; }
}
