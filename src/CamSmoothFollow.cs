using UnityEngine;

// The main camera's follow script: keeps above and behind target and faces it.
public class CamSmoothFollow : MonoBehaviour
{
	public Transform target;

	void LateUpdate ()
	{
		if (target == null)
			return;
		transform.position = Vector3.Lerp (transform.position, Place (), 3 * Time.deltaTime);
		transform.LookAt (target);
	}

	public void setCamTarget ()
	{
		if (target == null)
			return;
		transform.position = Place ();
		transform.LookAt (target);
	}

	public void EnableScript ()
	{
		enabled = true;
	}

	public void DisableScript ()
	{
		enabled = false;
	}

	Vector3 Place ()
	{
		return target.position + new Vector3 (0, 5, -10);
	}
}
