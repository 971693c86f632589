/*
 * A serializable pairing of a name with an array of style declarations.
 */
using System;

[Serializable]
public class ChartStyleSelector
{
    public string name;
    // The name that a painter's selectorName is matched against.
    public string selectorName => name;
    public ChartStyleDeclaration[] declarations;
}
