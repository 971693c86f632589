// One batch of a model's instances drawn at one level of detail.
public class BatchRenderer
{
}
