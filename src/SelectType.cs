using UnityEngine;
using UnityEngine.XR;

public class SelectType : MonoBehaviour
{
    /* Selects the 2d or VR follow type based on whether the XR is enabled.
     */
    [SerializeField] private GameObject typeVR;
    [SerializeField] private GameObject type2d;

    private void Awake()
    {
        // Reads the XR state directly rather than GameManager.Instance.isInVR. Exactly one of the
        // two objects ends up active.
        if(XRSettings.enabled)
        {
            typeVR.SetActive(true);
            type2d.SetActive(false);
        }
        else
        {
            type2d.SetActive(true);
            typeVR.SetActive(false);
        }
    }
}
