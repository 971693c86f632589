/*
 * A serializable pairing of a name with an array of style declarations.
 */
using System;

[Serializable]
public class ChartStyleSelector
{
    public string name;
    public ChartStyleDeclaration[] declarations;
}
