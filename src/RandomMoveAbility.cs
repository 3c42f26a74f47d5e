/*
 * Makes an animal wander at random. On each Act it sets a forward moveDirection with a random
 * sideways component between -0.5 and 0.5, then schedules the next Act after a random delay taken
 * from randomTimeRange. Pathfinding is suspended, and each instance adds itself to a shared
 * counter, which OnDestroy decrements.
 */
using UnityEngine;

public class RandomMoveAbility : PassiveAbility
{
    public Vector2 randomTimeRange;
	MoveAbility moveAbility;
	PathFindAbility pathFind;

    public override void AbilityStart()
    {
        base.AbilityStart();
		moveAbility = GetAbility<MoveAbility>();
        pathFind = GetAbility<PathFindAbility>();
		if(pathFind != null)
		{
			pathFind.AddDeactivator(this);
		}
		Act ();
        CockroachesCounter.Instance.Count++;
	}

    public void OnDestroy()
    {
        if (CockroachesCounter.Instance != null)
        {
            CockroachesCounter.Instance.Count--;
        }
    }

	void SetRandomTime()
	{
		// The next Act follows after a delay rather than on a fixed interval.
		type = RefreshType.TimedDelay;	
		refreshTime = Random.Range(randomTimeRange.x, randomTimeRange.y);
	}

	public override void Act ()
	{
		base.Act();
		float x = Random.Range(-0.5f, 0.5f);
        float y = 1;
		moveAbility.moveDirection = new Vector2(x, y);

		SetRandomTime();
	}

}
