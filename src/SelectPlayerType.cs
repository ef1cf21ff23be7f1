using UnityEngine;

public class SelectPlayerType : MonoBehaviour
{
    [SerializeField] private GameObject playerVR;
    [SerializeField] private GameObject player2d;
    // Start is called before the first frame update
    void Start()
    {
        // set the correct player prefab in the mine by checking the bool
        playerVR.SetActive(GameManager.Instance.isInVR);
        // Exactly one of the two players is active, chosen by GameManager.Instance.isInVR.
        player2d.SetActive(!GameManager.Instance.isInVR);
    }
}
