using UnityEngine;

// The guidance arrow: faces its target every frame.
public class ArrowController : MonoBehaviour
{
	public Transform Target;

	void Update ()
	{
		if (Target != null)
			transform.LookAt (Target);
	}
}
