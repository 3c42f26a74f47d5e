/*
 * Each Act turns the animal by moveDirection.x times rotateSpeed degrees per second and sets
 * horizontal velocity along its facing to moveDirection.y times speed, keeping vertical velocity.
 */
using UnityEngine;

public class MoveAbility : Ability
{
	[Header("Move")]
	public float moveSpeed = 1;
	public float rotateSpeed = 90;
	public float speedMultiplyer = 1;
	public Vector2 moveDirection;

	public override void Act()
	{
		Move();
		UpdateAnimator();
	}

	protected virtual void Move()
	{
		// At x 1, rotateSpeed 90 and refreshTime 1/60 s this turns 1.5° per Act.
		animal.transform.eulerAngles += Vector3.up * moveDirection.x * rotateSpeed * refreshTime;
		animal.rb.velocity = animal.transform.forward.XZ().normalized * moveDirection.y * moveSpeed * speedMultiplyer + animal.rb.velocity.Y();
	}

	protected virtual void UpdateAnimator() { }
}
