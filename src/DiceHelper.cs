/*
 * Rolls several uniform draws, each over an equal share of the range, then adds min and the
 * leftover remainder and floors the sum.
 */
using System;
using UnityEngine;

public class DiceHelper
{
	public DiceHelper ()
	{

	}
	
	public int dice (int min, int max, int dice)
	{
		float range = max - min;
		// Example: min 0, max 10, dice 3 gives range 10, remain 1 and eachRange 3, so three draws
		// from 0 to 3 plus 1 floor to 1 through 10.
		float remain = range % dice;
		float eachRange = Mathf.Floor (range / dice);
		float result = 0;
		for (int i=0; i<dice; i++) {
			result += UnityEngine.Random.Range (0, eachRange);
		}
		result += min + remain;		

		return Mathf.FloorToInt (result);
	}
}
