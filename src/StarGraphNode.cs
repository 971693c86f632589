/*
 * Node with no constructor, so conns and lines start null.
 */
using System.Collections.Generic;

public class StarGraphNode
{
    public int index;
    public VectorLF3 pos;
    public List<StarGraphNode> conns;
    public List<StarGraphNode> lines;
}
