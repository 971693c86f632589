/*
 * Adds a decaying shake to the pose built so far. trauma, raised with InduceStress, is raised to
 * traumaExponent and scales Perlin noise offsets in position and rotation; Calculate then lowers
 * trauma by recoverySpeed per second until it reaches 0.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Serialization;

public class ShakeFXPoser : CameraPoser
{
    public CameraPoser prevPoser;

    [SerializeField]
    [Tooltip("相机在三个轴向进行平移的最大位置； 默认使用旋转方式达到抖动效果； 此参数无效")]
    public Vector3 maximumTranslationShake;

    [SerializeField]
    [Tooltip("相机在三个方向进行旋转的最大角度； 默认使用旋转方式达到抖动效果； 此参数有效")]
    public Vector3 maximumAngularShake;

    [SerializeField]
    [Tooltip("相机抖动频率")]
    public float frequency;

    [SerializeField]
    [Tooltip("相机由抖动状态恢复至平稳状态的速度")]
    public float recoverySpeed;

    [SerializeField]
    [Tooltip("相机抖动强度")]
    public float traumaExponent;

    public float seed;

    public float trauma;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void InduceStress(float stress)
    {
        // Stress adds up and is clamped to 0..1: 0.7 plus 0.5 gives 1.
        trauma = Mathf.Clamp01(trauma + stress);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetTraumaDirect(float _trauma)
    {
        // Not clamped, unlike InduceStress; the next Calculate clamps it only after shaking once
        // with the raw value.
        trauma = _trauma;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShakeTransform()
    {
        if (!(trauma > 0f))
        {
            return;
        }
        // With trauma 0.5 and exponent 2 the scale is 0.25, so each offset stays near a quarter of
        // its maximum at most.
        float num = Mathf.Pow(trauma, traumaExponent);
        // Noise scaled to about −1..1 is sampled at seed, seed + 1 and seed + 2 along time ×
        // frequency, so the three axes move smoothly but independently.
        pose.position += new Vector3(
            maximumTranslationShake.x * (Mathf.PerlinNoise(seed, Time.time * frequency) * 2f - 1f) * num,
            maximumTranslationShake.y * (Mathf.PerlinNoise(seed + 1f, Time.time * frequency) * 2f - 1f) * num,
            maximumTranslationShake.z * (Mathf.PerlinNoise(seed + 2f, Time.time * frequency) * 2f - 1f) * num);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShakeRotate()
    {
        if (!(trauma > 0f))
        {
            return;
        }
        float num = Mathf.Pow(trauma, traumaExponent);
        pose.rotation *= Quaternion.Euler(new Vector3(maximumAngularShake.x * (Mathf.PerlinNoise(seed, Time.time * frequency) * 2f - 1f) * num,
            maximumAngularShake.y * (Mathf.PerlinNoise(seed + 1f, Time.time * frequency) * 2f - 1f) * num,
            maximumAngularShake.z * (Mathf.PerlinNoise(seed + 2f, Time.time * frequency) * 2f - 1f) * num));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Calculate()
    {
        if (trauma > 0f)
        {
            ShakeTransform();
            ShakeRotate();
            // Decay happens after the shake, so trauma 1 with recoverySpeed 2 lasts half a second;
            // Clamp01 keeps it from going negative.
            trauma = Mathf.Clamp01(trauma - recoverySpeed * Time.deltaTime);
        }
    }
}
