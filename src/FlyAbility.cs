/*
 * Lets an animal fly. While the ability is active, it turns off gravity, suspends the regular
 * MoveAbility and the listed abilities through deactivators, and drives the rigidbody velocity and
 * tilt on each move tick. Activation is controlled by deactivators: Activate and Deactivate remove
 * or add this ability's own entry. The player trigger reports objects on the Ground layer through
 * CheckItem and UncheckItem, which decides whether the land button is shown. Up switches forward
 * flight on or off.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlyAbility : MoveAbility
{
	[Header("Fly")]
	public bool activeAtStart = false;
	public float flySpeed = 3;
	public float rotateAngles = 30;
	public PlayerTriggerCollider trigger;
	public GameObject flyButton;
	public GameObject landButton;
	public GameObject controls;
	public List<Ability> abilitiesToDeactivate;

	/// <summary>
	/// Ability that supplies moveDirection input; it may be this same instance.
	/// </summary>
	MoveAbility move;
	int groundLayer;
    /// <summary>
    /// Ground-layer objects currently reported by the trigger.
    /// </summary>
    List<GameObject> grounds;
    float currentFlySpeed;
    bool flyForward;

    public override void AbilityAwake()
    {
        base.AbilityAwake();
        grounds = new List<GameObject>();
    }
    public override void AbilityStart()
	{
		move = GetAbility<MoveAbility>();

		// Adding itself as a deactivator keeps the ability inactive until Activate is called.
		if(!activeAtStart)
			AddDeactivator(this);

		base.AbilityStart();

		groundLayer = LayerMask.NameToLayer("Ground");
	}

	protected override void OnActivate()
	{
		base.OnActivate();
		trigger.itemCheckers.Add(this);
		animal.rb.useGravity = false;
		if(move != this)
			move.AddDeactivator(this);

		foreach(var p in abilitiesToDeactivate)
			p.AddDeactivator(this);

		CheckLandButtons();
	}

	protected override void Move()
	{
        // Eases toward flySpeed or 0 at a rate of deltaTime times 4, so thrust builds up and fades
        // out gradually.
        currentFlySpeed = Mathf.Lerp(currentFlySpeed, flyForward ? flySpeed : 0, Time.deltaTime * 4);

        Vector3 forwardVelocity = animal.transform.forward.XZ().normalized * currentFlySpeed * moveSpeed;
		Vector3 flyVelocity = Vector3.up * move.moveDirection.y * flySpeed;
		Vector3 v = (forwardVelocity + flyVelocity) * speedMultiplyer;


		animal.transform.eulerAngles += Vector3.up * move.moveDirection.x * rotateSpeed * refreshTime;

		Vector3 eulerAngles = animal.transform.eulerAngles;

		// Maps angles from 0..360 to -180..180, so 350 becomes -10 and the lerp tilts back through
		// 0 instead of swinging through 180.
		if(eulerAngles.x > 180)
			eulerAngles.x = eulerAngles.x - 360;
		
		if(eulerAngles.z > 180)
			eulerAngles.z = eulerAngles.z - 360;

		// The target keeps the yaw and tilts against the input: with moveDirection.y of 1 and
		// rotateAngles of 30, the pitch target is -30.
		Vector3 angles = Vector3.Lerp(eulerAngles,  
			animal.transform.eulerAngles.Y() 
			- Vector3.right * move.moveDirection.y * rotateAngles 
			- Vector3.forward * move.moveDirection.x * rotateAngles, refreshTime * 4);

		animal.transform.eulerAngles = angles;
		animal.rb.velocity = v;
	}

	protected override void OnDeactivate()
	{
		base.OnDeactivate();
		trigger.itemCheckers.Remove(this);
		// Resets the tracked ground and the speed so the next flight starts from rest.
		grounds.Clear();
		animal.rb.useGravity = true;
        flyForward = false;
        currentFlySpeed = 0;
        if (move != this)
			move.RemoveDeactivator(this);

		foreach(var p in abilitiesToDeactivate)
			p.RemoveDeactivator(this);

		CheckLandButtons();
	}

	void CheckLandButtons()
	{
		// Buttons change only for the player-controlled animal.
		if(playerAbility)
		{
			controls.SetActive( active);
			if(active)
			{
				// While flying, the land button appears only when at least one ground object
				// overlaps.
				if(grounds.Count > 0)
				{
					landButton.SetActive(true);
					flyButton.SetActive(false);
				}
				else
				{	
					landButton.SetActive(false);
					flyButton.SetActive(false);
				}
			}
			else
			{
				flyButton.SetActive(true);
				landButton.SetActive(false);
			}
		}
	}

	public override bool CheckItem (GameObject item)
	{
		// Claims only Ground-layer objects; every other object returns false.
		if(item.layer == groundLayer)
		{
            grounds.Add(item);
			CheckLandButtons();
			return true;
		}
		return false;
	}

	public override void UncheckItem (GameObject item)
	{
		base.UncheckItem (item);

		if(item.layer == groundLayer)
		{
            grounds.Remove(item);
			CheckLandButtons();
		}
	}


	protected override void UpdateAnimator()
	{
		base.UpdateAnimator();
	}

    public void Up(bool up)
    {
        flyForward = up;
    }
	
	public void Activate ()
	{
		RemoveDeactivator(this);
	}
	
	public void Deactivate ()
	{
		AddDeactivator(this);
	}
}
