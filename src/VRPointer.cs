/*
 * Draws a laser line from the primary controller pose taken from VRControls. When the ray hits a
 * collider within 100 units and the primary index trigger goes down this frame, it presses the
 * VRPressButton, or else the TabletOption, on the hit object. With forcePointer set, the pointer
 * is always active. Otherwise it runs only when both a Tablet and an IngameMenu were found and one
 * of them is visible, and the line is disabled when neither is visible.
 */
using UnityEngine;

public class VRPointer : MonoBehaviour
{
    [SerializeField] private LineRenderer _pointerLine;

    private Vector3 pos;
    private Quaternion dir;
    private Tablet tablet;
    private IngameMenu menu;

    public bool forcePointer;

    void Start()
    {
        tablet = FindObjectOfType<Tablet>();
        menu = FindObjectOfType<IngameMenu>();
    }

    void Update()
    {
        if (forcePointer)
        {
            pos = VRControls.Instance.primaryPos;
            dir = VRControls.Instance.primaryRot;
            _pointerLine.SetPosition(0, pos);
            // Before the raycast, the line is drawn 10 units along the controller's forward
            // direction. A hit then shortens or stretches it to the hit point.
            _pointerLine.SetPosition(1, pos + (dir * Vector3.forward * 10));
            _pointerLine.enabled = true;
            RaycastHit hit;

            // The ray reaches 100 units while the line without a hit is 10 units long, so a target
            // 40 units away still gets a line drawn to it.
            if (Physics.Raycast(pos, dir * Vector3.forward, out hit, 100))
            {
                VRPressButton button = hit.transform.GetComponent<VRPressButton>();
                TabletOption option = hit.transform.GetComponent<TabletOption>();

                _pointerLine.SetPosition(0, pos);
                _pointerLine.SetPosition(1, hit.point);
                _pointerLine.enabled = true;

                // GetDown is true only on the frame the trigger goes down, so holding the trigger
                // presses once.
                if (OVRInput.GetDown(OVRInput.Button.PrimaryIndexTrigger, VRControls.Instance.primaryController))
                {
                    // A VRPressButton takes precedence when the hit object has both components.
                    if (button != null)
                    {
                        button.Press();
                    }
                    else if (option != null)
                    {
                        option.Press();
                    }
                }
            }
        }
        else
        {
            // If either object was not found at Start, this branch does nothing and the line keeps
            // its last enabled state.
            if (tablet != null && menu != null)
            {
                if (tablet._itemVisible || menu._visible)
                {
                    pos = VRControls.Instance.primaryPos;
                    dir = VRControls.Instance.primaryRot;

                    _pointerLine.SetPosition(0, pos);
                    _pointerLine.SetPosition(1, pos + (dir * Vector3.forward * 10));
                    _pointerLine.enabled = true;

                    RaycastHit hit;

                    if (Physics.Raycast(pos, dir * Vector3.forward, out hit, 100))
                    {
                        VRPressButton button = hit.transform.GetComponent<VRPressButton>();
                        TabletOption option = hit.transform.GetComponent<TabletOption>();

                        _pointerLine.SetPosition(0, pos);
                        _pointerLine.SetPosition(1, hit.point);
                        _pointerLine.enabled = true;

                        if (OVRInput.GetDown(OVRInput.Button.PrimaryIndexTrigger, VRControls.Instance.primaryController))
                        {
                            if (button != null)
                            {
                                button.Press();
                            }
                            else if (option != null)
                            {
                                option.Press();
                            }
                        }
                    }
                }
                else
                {
                    _pointerLine.enabled = false;
                }
            }
        }
    }
}
