// Draws the live elements of a data pool with the material and mesh that its description names.
public class DataPoolRenderer<T> where T : struct, IPoolElement
{
	public virtual void InitRenderer(RenderableObjectDesc desc)
	{
	}

	public virtual void Render()
	{
	}
}
