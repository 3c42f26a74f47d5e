// The engine's part: builds the scene, sends Awake, Start and Update, and turns each line typed into input:
// fly, land, up, down, steer X Y, ground, air, frames N, kill.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Scene
{
	/// <summary>
	/// Every object made through Add, in creation order; Send walks only this list, so removing an
	/// object here stops all later messages to it.
	/// </summary>
	List<GameObject> objects = new();
	public FlyAbility fly;
	public MoveAbility walk;
	public RandomMoveAbility roach;
	/// <summary>
	/// Built with new GameObject directly, so it stays out of objects and never receives messages;
	/// the ground and air commands pass it as the trigger argument.
	/// </summary>
	public Collider ground = new GameObject { layer = LayerMask.NameToLayer("Ground") }.AddComponent<Collider>();

	public Scene()
	{
		// The counter object is first in the list, so its Awake sets Instance before any animal
		// gets Awake.
		Add().AddComponent<CockroachesCounter>();
		walk = AddAnimal();
		fly = walk.gameObject.AddComponent<FlyAbility>();
		fly.playerAbility = true;
		fly.trigger = Add().AddComponent<PlayerTriggerCollider>();
		fly.flyButton = Add();
		fly.landButton = Add();
		fly.controls = Add();
		fly.abilitiesToDeactivate = new List<Ability> { walk.GetComponent<PathFindAbility>() };
		// Two roaches are built, but roach keeps only the second, and kill acts on that one.
		for(int i = 0; i < 2; i++)
		{
			roach = AddAnimal().gameObject.AddComponent<RandomMoveAbility>();
			roach.randomTimeRange = new Vector2(1, 3);
		}
		// Awake goes to every object before Start goes to any.
		Send("Awake");
		Send("Start");
	}

	GameObject Add()
	{
		var obj = new GameObject();
		objects.Add(obj);
		return obj;
	}

	MoveAbility AddAnimal()
	{
		var animal = Add();
		animal.AddComponent<Animal>().rb = animal.AddComponent<Rigidbody>();
		animal.AddComponent<PathFindAbility>();
		return animal.AddComponent<MoveAbility>();
	}

	/// <summary>
	/// A null value calls each handler with no arguments; otherwise value is the only argument.
	/// </summary>
	public void Send(string message, object value = null)
	{
		foreach(var obj in objects)
			obj.SendMessage(message, value);
	}

	static void Main()
	{
		var scene = new Scene();
		var fly = scene.fly;
		var rb = fly.GetComponent<Rigidbody>();
		for(string line; (line = Console.ReadLine()) != null;)
		{
			var words = line.Split(' ');
			switch(words[0])
			{
				case "fly": fly.Activate(); break;
				case "land": fly.Deactivate(); break;
				case "up": case "down": fly.Up(words[0] == "up"); break;
				case "steer": scene.walk.moveDirection = new Vector2(float.Parse(words[1]), float.Parse(words[2])); break;
				case "ground": scene.Send("OnTriggerEnter", scene.ground); break;
				case "air": scene.Send("OnTriggerExit", scene.ground); break;
				// Each Update advances timers by one fixed 1/60 s frame; N of zero or less sends
				// nothing.
				case "frames": for(int i = int.Parse(words[1]); i > 0; i--) scene.Send("Update"); break;
				// Remove returns false once the roach is gone, so OnDestroy is sent only on the
				// first kill.
				case "kill": if(scene.objects.Remove(scene.roach.gameObject)) scene.roach.gameObject.SendMessage("OnDestroy"); break;
			}
			Console.WriteLine($"flying {fly.active} gravity {rb.useGravity} velocity {rb.velocity} angles {fly.transform.eulerAngles} "
				+ $"fly {fly.flyButton.activeSelf} land {fly.landButton.activeSelf} cockroaches {CockroachesCounter.Instance.Count}");
		}
	}
}
