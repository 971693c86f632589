/// <summary>
/// A data-pool renderer whose initialisation and rendering both do nothing.
/// </summary>
public class DataPoolRendererMultiMat<T> : DataPoolRenderer<T> where T : struct, IPoolElement
{
	public override void InitRenderer(RenderableObjectDesc desc)
	{
	}

	public override void Render()
	{
	}
}
