/*
 * Trigger volume that, when an object named BenjaminHolder enters it, calls that object's
 * BenjaminControl jump or attack handler, chosen by triggerType; other objects and other action
 * values are ignored.
 */
using UnityEngine;

[System.Serializable]
public class benjaminActionTrigger : MonoBehaviour
{
    public BenjaminAction triggerType;

    public benjaminActionTrigger()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        // Matched by name, not tag.
        if (other.gameObject.name == "BenjaminHolder")
        {
            switch (triggerType)
            {
                case BenjaminAction.Jump:
                    ((BenjaminControl)other.gameObject.GetComponent(typeof(BenjaminControl))).onJumpTrigger();
                    break;
                case BenjaminAction.Attack:
                    ((BenjaminControl)other.gameObject.GetComponent(typeof(BenjaminControl))).onAttackTrigger();
                    break;
            }
        }
    }
}
