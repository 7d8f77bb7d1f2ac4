/*
 * On the first trigger entry by any collider, shows the help object, reveals three stones after
 * 0.2 seconds, and hides the help again after 1.5 seconds.
 */
using UnityEngine;

public class Coll : MonoBehaviour
{
    public GameObject stone1;

    public GameObject stone2;

    public GameObject stone3;

    public GameObject HelpText;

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
            HelpText.SetActive(true);
            // Invoke looks methods up by their name string, so renaming CallValue or ExitHelp
            // breaks these calls.
            Invoke("CallValue", 0.2f);
            Invoke("ExitHelp", 1.5f);
            hasEntered = true;
        }
    }

    void CallValue()
    {

        stone1.SetActive(true);
        stone2.SetActive(true);
        stone3.SetActive(true);
    }

    void ExitHelp()
    {
        HelpText.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
