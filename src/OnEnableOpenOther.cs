/*
 * When enabled, activates ObjectToOpen and immediately deactivates itself, handing visibility to
 * that object.
 */
using UnityEngine;

public class OnEnableOpenOther : MonoBehaviour
{
    public GameObject ObjectToOpen;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        this.ObjectToOpen.SetActive (true);
        this.gameObject.SetActive (false);
    }

}
