using UnityEngine;

/// <summary>
/// Grades the 2D checklist against the work cards in the scene.
/// </summary>
public class TabletGameManager : MonoBehaviour
{
    public static TabletGameManager Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    public void CheckAnswers()
    {
        Tablet2D tablet = FindObjectOfType<Tablet2D>();
        foreach (WorkCardObjectInvisible card in FindObjectsOfType<WorkCardObjectInvisible>())
        {
            // A card with no row on the tablet is not graded
            TabletObject row = tablet.GetTabletObjectCheck(card.workCardType);
            if (row == null)
            {
                continue;
            }
            // A tick means "in order", so it is right when it matches the card
            row.ShowResult(row.IsTicked == card.isOk);
        }
        tablet.WorkCardDone();
    }
}
