/*
 * Writes the player's current coin total into the CoinsText label.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppUIManager : MonoBehaviour
{
    public Text CoinsText;

    public void setCoinsCount()
    {
        CoinsText.text = GameConstants.PLAYER_DATA.Coins.ToString();
    }
}
