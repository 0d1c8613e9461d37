using UnityEngine;

[System.Serializable]
public class benjaminPlayerDetectorControl : MonoBehaviour
{
    // private vars for this class
    private BenjaminControl benjaminControl;

    // Use this for initialization
    void Start()
    {
        // The holder is looked up once by name at Start, so it must be in the scene by then.
        benjaminControl = (BenjaminControl)GameObject.Find("BenjaminHolder").GetComponent(typeof(BenjaminControl));
    }

    void OnTriggerEnter(Collider other)
    {
        // Track trigger hits vs player
        if (other.gameObject.CompareTag("Player"))
        {
            benjaminControl.enteredRange();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            benjaminControl.exitedRange();
        }
    }
}
