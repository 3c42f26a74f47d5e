/*
 * Base for animal behaviours: each Update adds the frame time to a timer and, while no deactivator
 * is registered, calls Act once the timer reaches refreshTime. Any object can block the ability,
 * and OnDeactivate and OnActivate fire only when the set of blockers goes from empty to non-empty
 * and back.
 */
using UnityEngine;
using System.Collections.Generic;

public enum RefreshType { EveryFrame, TimedDelay }

public class Ability : MonoBehaviour
{
	public RefreshType type;
	public float refreshTime;
	public bool playerAbility;

	protected Animal animal;
	HashSet<object> deactivators = new();
	float timer;

	public bool active => deactivators.Count == 0;

	void Awake() => AbilityAwake();
	void Start() => AbilityStart();

	void Update()
	{
		if(type == RefreshType.EveryFrame)
			refreshTime = Time.deltaTime;
		// The timer grows while the ability is blocked too, so Act runs on the first Update after
		// reactivation if refreshTime has already passed.
		timer += Time.deltaTime;
		if(active && timer >= refreshTime)
		{
			timer = 0;
			Act();
		}
	}

	public virtual void AbilityAwake()
	{
		animal = GetComponent<Animal>();
	}

	public virtual void AbilityStart()
	{
		if(active)
			OnActivate();
	}

	public virtual void Act() { }
	protected virtual void OnActivate() { }
	protected virtual void OnDeactivate() { }
	public virtual bool CheckItem(GameObject item) => false;
	public virtual void UncheckItem(GameObject item) { }

	public T GetAbility<T>() => animal.GetComponent<T>();

	public void AddDeactivator(object deactivator)
	{
		if(deactivators.Add(deactivator) && deactivators.Count == 1)
			OnDeactivate();
	}

	public void RemoveDeactivator(object deactivator)
	{
		if(deactivators.Remove(deactivator) && active)
			OnActivate();
	}
}
