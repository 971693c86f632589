using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIChartWarning : UIChart
{
    public WarningStatPlan statPlan;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnRegEvent()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUnregEvent()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
    }
}
