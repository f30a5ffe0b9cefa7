using UnityEngine;

public class RandFuncs
{
	// an index drawn with a probability proportional to its weight
	public static int Sample(float[] weights)
	{
		float total = 0;
		for (int i = 0; i < weights.Length; i++)
			total += weights[i];

		float roll = Random.value * total;
		for (int i = 0; i < weights.Length; i++)
		{
			if (roll < weights[i] && weights[i] > 0)
				return i;
			roll -= weights[i];
		}

		for (int i = weights.Length - 1; i >= 0; i--)
			if (weights[i] > 0)
				return i;
		return 0;
	}
}
