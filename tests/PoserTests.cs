// Jobs of the camera posers (offset, fixed, shake): poses computed from their inputs, applied to a camera.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class PoserTests
{
	/// <summary>
	/// Passes when the two points are within 1e-4 of each other; the message shows both.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 1e-4f, expected + " != " + actual);
	}

	[Fact]
	public void AnOffsetPoserPlacesItsPoseInItsParentFrameAndAFixedPoserCarriesItToTheCamera()
	{
		GameObject planet = new GameObject("planet");
		planet.transform.position = new Vector3(0f, 10f, 0f);
		// The parent sits at (0, 10, 0) and is turned 90° about y.
		planet.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		GameObject targetObj = new GameObject("target");
		targetObj.transform.SetParent(planet.transform, false);
		OffsetPoser target = targetObj.AddComponent<OffsetPoser>();
		target._trans = targetObj.transform;
		target.zOffset = 5f;
		target.pitch = 30f;
		target.fieldOfView = 45f;
		target.nearClip = 0.5f;
		target.farClip = 2000f;
		target.Calculate();
		// The local offset (0, 0, 5), turned 90° about y, becomes (5, 0, 0), and adding the
		// parent's (0, 10, 0) gives (5, 10, 0).
		Near(new Vector3(5f, 10f, 0f), target.pose.position);
		// The pose turns like the parent and then pitches 30° about x.
		Assert.True(Quaternion.Angle(Quaternion.Euler(0f, 90f, 0f) * Quaternion.Euler(30f, 0f, 0f), target.pose.rotation) < 0.01f);

		GameObject camObj = new GameObject("camera");
		Camera cam = camObj.AddComponent<Camera>();
		FixedPoser final = camObj.AddComponent<FixedPoser>();
		final._trans = camObj.transform;
		final.fix = target;
		final.Calculate();
		final.ApplyPose();
		// The camera takes the target's pose without the planet's move and turn: (0, 0, 5) and the
		// 30° pitch alone, while target.pose holds (5, 10, 0).
		Near(new Vector3(0f, 0f, 5f), cam.transform.position);
		Assert.True(Quaternion.Angle(Quaternion.Euler(30f, 0f, 0f), cam.transform.rotation) < 0.01f);
		Assert.Equal(45f, cam.fieldOfView);
		Assert.Equal(0.5f, cam.nearClipPlane);
		Assert.Equal(2000f, cam.farClipPlane);
	}

	[Fact]
	public void AShakePoserTurnsThePoseWithinItsLimitsWhileStressed()
	{
		ShakeFXPoser shake = new GameObject("shake").AddComponent<ShakeFXPoser>();
		shake.maximumAngularShake = new Vector3(4f, 6f, 2f);
		shake.frequency = 7.3f;
		shake.traumaExponent = 2f;
		shake.seed = 0.37f;
		shake.position = new Vector3(1f, 2f, 3f);
		shake.Calculate();
		// With no trauma the pose is not turned.
		Assert.Equal(Quaternion.identity, shake.pose.rotation);

		shake.InduceStress(0.7f);
		shake.InduceStress(0.7f);
		// Two stresses of 0.7 add up to 1.4, which is kept to 1.
		Assert.Equal(1f, shake.trauma);
		shake.Calculate();
		float angle = Quaternion.Angle(Quaternion.identity, shake.pose.rotation);
		// At trauma 1 with exponent 2 the factor is 1, so the turn can reach the length of (4, 6,
		// 2), √56 ≈ 7.48°, which 7.5 bounds.
		Assert.True(angle > 0f && angle <= 7.5f, "angle " + angle);
		// Shaking turns the pose but keeps its position.
		Near(new Vector3(1f, 2f, 3f), shake.pose.position);
	}
}
