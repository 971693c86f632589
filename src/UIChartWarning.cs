/*
 * Builds the warning tile's text from the game's warning pool on each update. Live warnings are
 * copied into the chart's warnings map under their ids and joined, one per line, into the text
 * passed to SetWarningText.
 */
using System.Runtime.CompilerServices;
using System.Text;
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

    // The warnings that the game's warning system holds, a line each: the signal and the building.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
        statPlan = basePlan as WarningStatPlan;
        WarningSystem system = GameMain.data.warningSystem;
        // Cleared first, so the map holds only the warnings found live in this pass.
        warnings.Clear();
        StringBuilder sb = new StringBuilder();
        // Slot 0 is skipped, and the scan stops before warningCursor.
        for (int i = 1; i < system.warningCursor; i++)
        {
            WarningData w = system.warningPool[i];
            // A slot whose stored id differs from its index is not a live warning.
            if (w.id != i)
                continue;
            PlanetFactory factory = GameMain.data.factories[w.factoryId];
            // Each null-conditional gives null when the signal or item is not found, and
            // concatenation treats null as empty, so the line keeps the space and just the other
            // name.
            string content = LDB.signals.Select(w.signalId)?.name.Translate() + " " + LDB.items.Select(factory.entityPool[w.objectId].protoId)?.name.Translate();
            warnings[(EWarningKey)w.id] = new UIChart.Warning { active = true, content = content };
            sb.AppendLine(content);
        }
        // TrimEnd drops the newline that AppendLine adds after the last line; with no warnings the
        // text is empty.
        SetWarningText(sb.ToString().TrimEnd());
    }
}
