/*
 * Drives a non-VR player from two on-screen joysticks. Each frame, Update uses the Tablet2D
 * visibility and the CanMove flag to decide which joysticks stay live. MovePlayer then sets the
 * Rigidbody velocity, and MouseLook turns the body for yaw and the camera for pitch. Yaw and pitch
 * build up in mouseLook, which SetMouseLook and the teleport path overwrite. TeleportPlayer fades
 * a black panel in, moves and turns the player, then fades the panel out again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JoystickMovement : MonoBehaviour
{
    public bool CanMove
    {
        get => canMove;
        set => canMove = value;
    }

    public Camera PlayerCamera => playerCamera;

    bool canMove = true;

    [SerializeField] private Camera playerCamera;
    [SerializeField] private Joystick joystickMove, joystickLook;
    [SerializeField] private Image fadePanel;
    [SerializeField] private Tablet2D tablet;
    [SerializeField] private Rigidbody rb;


    Vector2 mouseLook;

    Obdeto.MovementSound movementSound;

    void Start()
    {
        movementSound = GetComponent<Obdeto.MovementSound>();
        mouseLook.x = transform.eulerAngles.y;
        SetFadeAlpha(0);
    }

    void Update()
    {
        // While the tablet is shown, both joysticks are disabled and neither movement nor look
        // runs.
        if(tablet.IsVisible)
        {
            joystickMove.canMove = joystickLook.canMove = false;
            return;
        }

        // Allow mouse look only.
        if(!canMove)
        {
            joystickMove.canMove = false;
            joystickLook.canMove = true;
            MouseLook();
        }
        // Allow movement.
        else
        {
            joystickMove.canMove = joystickLook.canMove = true;
            MovePlayer();
            MouseLook();
        }
    }

    void MovePlayer()
    {
        // Get movement from joystick.
        Vector3 movement = (joystickMove.JoystickInput.x * transform.right + joystickMove.JoystickInput.y * transform.forward) * 2;
        // Keeps the current vertical velocity so gravity still acts. Only horizontal speed comes
        // from the joystick, scaled by 2, so a full forward stick gives 2 units per second.
        movement.y = rb.velocity.y;
        // Move player.
        rb.velocity = movement;
        // Play sound while moving.
        StartCoroutine(movementSound.PlayFootstep(movement.sqrMagnitude));
    }

    void MouseLook()
    {
        mouseLook += new Vector2(joystickLook.JoystickInput.x * 2, joystickLook.JoystickInput.y);
        // Pitch is clamped to plus or minus 90 degrees so the camera cannot flip over. Yaw is left
        // unbounded.
        mouseLook.y = Mathf.Clamp(mouseLook.y, -90f, 90f);
        transform.rotation = Quaternion.Euler(0, mouseLook.x, 0);
        // Pitch is negated so that pushing the stick up (positive y) tilts the camera upward.
        playerCamera.transform.localRotation = Quaternion.Euler(-mouseLook.y, 0, 0);
    }

    public void SetMouseLook(float value)
    {
        mouseLook.x = value;
    }

    public void TeleportPlayer(Vector3 position, float dirAngle)
    {
        StartCoroutine(TeleportCoroutine(position, dirAngle));
    }

    IEnumerator TeleportCoroutine(Vector3 position, float dirAngle)
    {
        StartCoroutine(FadeEffect(0, 1));
        // Waits 0.5 s while the 0.25 s fade to black completes, so the jump happens behind the
        // opaque panel.
        yield return new WaitForSeconds(0.5f);
        Vector3 teleportPos = position;
        // Height is forced to zero, so the y of the requested position is ignored.
        teleportPos.y = 0;
        transform.position = teleportPos;
        mouseLook.x = dirAngle;
        transform.rotation = Quaternion.Euler(0, mouseLook.x, 0);
        StartCoroutine(FadeEffect(1, 0));
    }

    IEnumerator FadeEffect(float startAlpha, float endAlpha)
    {
        float elapsedTime = 0;
        float fadeTime = 0.25f;
        // Alpha is lerped over 0.25 s and advances once per frame. For example, at 0.125 s elapsed
        // a fade from 0 to 1 gives an alpha of 0.5.
        while(elapsedTime < fadeTime)
        {
            elapsedTime += Time.deltaTime;
            SetFadeAlpha(Mathf.Lerp(startAlpha, endAlpha, Mathf.Clamp01(elapsedTime / fadeTime)));
            yield return new WaitForEndOfFrame();
        }
        SetFadeAlpha(endAlpha);
    }

    void SetFadeAlpha(float alpha)
    {
        Color color = Color.black;
        color.a = alpha;
        // A missing fadePanel is tolerated, and fades then have no visible effect.
        if(fadePanel != null)
        {
            fadePanel.color = color;
        }
    }
}
