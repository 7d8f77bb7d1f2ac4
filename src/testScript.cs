/*
 * Spins this object about X at 2 degrees per second, and after two seconds snaps it to the set
 * object's current rotation.
 */
using UnityEngine;

public class testScript : MonoBehaviour {

	Quaternion setRotation;
	public GameObject set;
	void Start () {
		setRotation = set.transform.rotation;
		Invoke("ResetComponent",2);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(new Vector3(2f,0,0)*Time.deltaTime);
	}

	void ResetComponent()
	{
		setRotation = set.transform.rotation;
		transform.rotation = setRotation;
		transform.Rotate(new Vector3(2f,0,0)*Time.deltaTime);
	}
}
