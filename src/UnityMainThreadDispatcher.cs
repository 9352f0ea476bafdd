using System;
using System.Collections.Generic;

/// <summary>
/// Runs actions queued from any thread on the main loop, in queue order, from its Update.
/// Take the Instance on the main thread first: it creates a GameObject.
/// </summary>
public class UnityMainThreadDispatcher : MonoSingleton<UnityMainThreadDispatcher>
{
	private readonly Queue<Action> actions = new Queue<Action>();

	public void Enqueue(Action action)
	{
		lock (actions)
		{
			actions.Enqueue(action);
		}
	}

	void Update()
	{
		// One at a time, so an action that throws leaves the rest for the next frame.
		while (true)
		{
			Action action;
			lock (actions)
			{
				if (actions.Count == 0)
				{
					return;
				}
				action = actions.Dequeue();
			}
			action();
		}
	}
}
