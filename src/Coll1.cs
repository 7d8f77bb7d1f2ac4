/*
 * Reveals three stones one second after any collider first enters this trigger, and ignores later
 * entries through hasEntered.
 */
using UnityEngine;

public class Coll1 : MonoBehaviour
{
    public GameObject stone1;
    public GameObject stone2;
    public GameObject stone3;

    bool hasEntered;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("It hits");
        if(hasEntered == false)
        {
            // The name string must match CallValue, so renaming that method breaks this delayed
            // call.
            Invoke("CallValue", 1f);
            hasEntered = true;
        }
    }

    void CallValue()
    {
        stone1.SetActive(true);
        stone2.SetActive(true);
        stone3.SetActive(true);
    }

}
