/*
 * Each test builds a fresh Scene and drives it by hand, covering flying and landing with their
 * effect on gravity and walking, the land button against ground triggers, and the cockroach
 * heading and count.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
	Scene scene = new();

	[Fact]
	public void FlyingTakesOverUntilLanding()
	{
		var fly = scene.fly;
		var rb = fly.GetComponent<Rigidbody>();
		fly.Activate();
		fly.Up(true);
		scene.walk.moveDirection = new Vector2(1, 1);
		for(int i = 0; i < 60; i++)
			scene.Send("Update");
		Assert.False(rb.useGravity || scene.walk.active || fly.abilitiesToDeactivate[0].active);
		Assert.Equal("(2.95, 3.00, 0.08) (-29.52, 90.00, -29.52)", $"{rb.velocity} {fly.transform.eulerAngles}");
		fly.Deactivate();
		Assert.True(rb.useGravity && scene.walk.active && fly.flyButton.activeSelf);
		scene.Send("Update");
		// This is one walking Act from the 90° yaw asserted above: 1.5° more gives a forward of
		// (sin 91.5°, cos 91.5°) ≈ (1.00, -0.03) at speed 1, with the vertical 3.00 kept from
		// flight.
		Assert.Equal("(1.00, 3.00, -0.03)", $"{rb.velocity}");
	}

	[Fact]
	public void LandButtonShowsOverGround()
	{
		var land = scene.fly.landButton;
		scene.fly.Activate();
		scene.Send("OnTriggerEnter", new GameObject().AddComponent<Collider>());
		Assert.False(land.activeSelf);
		scene.Send("OnTriggerEnter", scene.ground);
		Assert.True(land.activeSelf);
		scene.fly.Deactivate();
		// Leaving ground while landed, then entering and leaving in flight, must end with the
		// button hidden.
		scene.Send("OnTriggerExit", scene.ground);
		scene.fly.Activate();
		scene.Send("OnTriggerEnter", scene.ground);
		scene.Send("OnTriggerExit", scene.ground);
		Assert.False(land.activeSelf);
	}

	[Fact]
	public void CockroachWandersAndIsCounted()
	{
		var heading = scene.roach.GetComponent<MoveAbility>().moveDirection;
		Assert.True(heading.y == 1 && System.Math.Abs(heading.x) <= 0.5f && !scene.roach.GetComponent<PathFindAbility>().active);
		Assert.Equal(2, CockroachesCounter.Instance.Count);
		scene.roach.gameObject.SendMessage("OnDestroy");
		Assert.Equal(1, CockroachesCounter.Instance.Count);
	}
}
