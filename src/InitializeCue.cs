/*
 * Runs a list of IInitialize steps, either one after another or all at once. In waiting mode it
 * starts a step, listens for its "complete" and "error" events, and moves index forward only on
 * "complete". When the list runs out it dispatches its own "complete". A step's "error" is passed
 * on as "error", and the sequence does not advance. In non-waiting mode each step is started in
 * list order, and this object dispatches no event.
 */
using System;
using System.Collections.Generic;

using Generic.Events;

public class InitializeCue : EventDispatcher
{
	private List<IInitialize> list;
	private IInitialize current;
	private int index;
	private bool completeWait;

	public InitializeCue (
		bool completeWait = true
	)
	{
		this.completeWait = completeWait;
		list = new List<IInitialize>();
	}

	public void Add (IInitialize value)
	{
		list.Add(value);
	}

	public void Remove (IInitialize value)
	{
		list.Remove(value);
	}

	public void Start ()
	{
		if (completeWait) {
			index = 0;
			ExecuteNext();
		}
		else {
			// No listeners are attached here, so no "complete" or "error" event comes from this
			// path.
			for (int i=0, l=list.Count; i<l; i++) {
				list[i].Initialize();
			}
		}
	}

	private void ExecuteNext ()
	{
		// With an empty list, Start reaches this check at once and completes immediately.
		if (list.Count <= index) {
			Complete();

			return;
		}

		current = list[index];
		current.AddListener("complete", OnComplete);
		current.AddListener("error", OnError);
		current.Initialize();
	}

	private void OnComplete (IEvent e)
	{
		index++;
		// The finished step's listeners are removed before the next step starts, so only the
		// current step can move index forward.
		current.RemoveListener("complete", OnComplete);
		current.RemoveListener("error", OnError);

		ExecuteNext();
	}

	private void OnError (IEvent e)
	{
		DispatchEvent(new ErrorEvent("error"));
	}

	private void Complete ()
	{
		foreach (IInitialize i in list) {
			i.RemoveListener("complete", OnComplete);
			i.RemoveListener("error", OnError);
		}
		DispatchEvent(new Event("complete"));
	}
}
