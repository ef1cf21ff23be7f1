/*
 * Shows a radio whose reception bar is set once at start from the WorkCardObjectInvisible
 * component on the same object. The radio floats in front of the player camera while isVisible is
 * set and sinks below it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class Radio2d : MonoBehaviour
{
    private int reception;
    [SerializeField] private Image receptionMeter;
    [SerializeField] private Camera playerCamera;
    private WorkCardObjectInvisible workCardObject;

    public bool isVisible;

    public void Hide()
    {
        isVisible = false;
    }

    public void ToggleVisiblity()
    {
        isVisible = !isVisible;
    }


    private void Start()
    {
        // Get workcard component
        workCardObject = GetComponent<WorkCardObjectInvisible>();
        // generate random reception level
        GenerateReceptionValue();
    }

    private void FixedUpdate()
    {
        if (isVisible)
        {
            // Moves 25% of the remaining distance per physics step toward a point 0.25 units in
            // front of the camera. Its forward axis is turned to point away from the camera.
            Vector3 targetPosition = playerCamera.transform.position + playerCamera.transform.forward * 0.25f;
            transform.position = Vector3.Lerp(transform.position, targetPosition, 0.25f);
            transform.rotation = Quaternion.LookRotation(transform.position - playerCamera.transform.position);
            return;
        }
        // When hidden, it eases toward a point 5 units below the camera.
        transform.position = Vector3.Lerp(transform.position, playerCamera.transform.position + Vector3.down * 5f, 0.25f);
    }

    private void GenerateReceptionValue()
    {
        // if it is ok random reception, else no reception for you!
        if (workCardObject.isOk)
        {
            // The integer Random.Range excludes its upper bound, so reception is 2, 3 or 4. The
            // fill below is then 0.4, 0.6 or 0.8, and 0 when the card is not ok.
            reception = Random.Range(2, 5);
        }
        else
        {
            reception = 0;
        }
        receptionMeter.fillAmount = reception * 20f / 100f;
    }
}
