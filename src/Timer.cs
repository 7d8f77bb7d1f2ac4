using UnityEngine;

// The level's clock: SetTime is the seconds left.
public class Timer : MonoBehaviour
{
	public float SetTime;

	void Update ()
	{
		if (SetTime > 0)
			SetTime -= Time.deltaTime;
	}
}
