// The post effects a cutscene sets each frame: the role factor, exposure, noise, flash and chromatic aberration.
public class PostSystem
{
	public float cutsceneRoleFactor;

	public float cutsceneExposure;

	public float cutsceneNoiseIntensity;

	public float cutsceneFlashFactor;

	public float cutsceneCAIntensity;
}
