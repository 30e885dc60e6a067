/*
 * Checks whether recent player moves match a pattern, allowing each step of the pattern to be
 * stretched by trailing "0" entries. IsAMatch tries stretch factors from 1 up to maxTimesToReduce.
 * For factor k it takes the last pattern.Length × k moves and keeps every k-th one, provided all
 * the others are "0".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PatternMatcher : MonoBehaviour
{
	public int maxTimesToReduce = 3;

	public bool IsAMatch(string pattern, Queue<string> playerInput)
	{
		//Starting the reduce, up to maxTimesToReduce passes
		for (int i = 0; i < maxTimesToReduce; i++) 
		{
			List<string> cleanedPlayerMoves = playerInput.Reverse().Take(pattern.Length * (i + 1)).Reverse().ToList();

			string reducedPattern = string.Join(string.Empty, Reduce(cleanedPlayerMoves, i).ToArray());

			if(reducedPattern == pattern)
			{
				return true;
			}
		}

		return false;
	}

	List<string> Reduce(List<string> list, int reduceThreshold)
	{
		List<string> reducedList = new List<string>();
		// With threshold 1 (factor 2), the moves 1,0,1,0,1,0,0,0 keep indices 0, 2, 4 and 6,
		// giving 1110. Any non-"0" at an odd index returns an empty list, which never equals a
		// non-empty pattern.
		reduceThreshold++;

		for(var i = 0; i < list.Count; i++)
		{
			if(i % reduceThreshold == 0)
			{
				reducedList.Add(list.ElementAt(i));
			}
			else if(list.ElementAt(i) != "0")
			{
				return new List<string>();
			}
		}

		return reducedList;
	}

	void Test()
	{
		var vibrationPattern = "1011";
		Queue<string> playerInput = new Queue<string>();
		playerInput.Enqueue("1");
		playerInput.Enqueue("0");
		playerInput.Enqueue("0");
		playerInput.Enqueue("0");
		playerInput.Enqueue("1");
		playerInput.Enqueue("0");
		playerInput.Enqueue("1");
		playerInput.Enqueue("0");
		playerInput.Enqueue("0");
		playerInput.Enqueue("1");
		playerInput.Enqueue("0");
		playerInput.Enqueue("0");
		print("is a match:" + IsAMatch(vibrationPattern, playerInput));
	}
}
