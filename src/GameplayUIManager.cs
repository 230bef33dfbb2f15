/*
 * Shows the congratulations panel by activating it when OnCongratulationsplanel is called.
 */
using UnityEngine;

public class GameplayUIManager : MonoBehaviour
{
    public GameObject CongratulationsPanel;

    public void OnCongratulationsplanel()
    {
        CongratulationsPanel.SetActive(true);
    }
}
