using UnityEngine;

public class dirtCollector : MonoBehaviour {
	[SerializeField]private GameObject dirt;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Takes dirt only while the held dirt is hidden, so one load at a time.
		if(other.CompareTag("dirt") && !dirt.activeSelf)
		{
			dirt.SetActive(true);
			// Shrinks the touched pile: width and depth by 1.2, height by 1.4, e.g. 1.4 becomes 1.
			other.gameObject.transform.localScale = new Vector3( other.transform.localScale.x / 1.2f , other.transform.localScale.y / 1.4f , other.transform.localScale.z / 1.2f) ;
		}	
	}
}
