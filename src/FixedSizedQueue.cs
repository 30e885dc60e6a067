/*
 * A Queue that drops its oldest items after each Enqueue, so that at most Size items remain.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FixedSizedQueue<T> : Queue<T>
{
	public int Size { get; private set; }

	public FixedSizedQueue(int size)
	{
		Size = size;
	}

	public new void Enqueue(T obj)
	{
		base.Enqueue(obj);
		while (base.Count > Size)
		{
			base.Dequeue();
		}
	}
}
