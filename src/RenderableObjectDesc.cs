public class RenderableObjectDesc {}
