/// <summary>
/// Holds the player's rank and coin total, and AddCoins adds to the total.
/// </summary>
public class PlayerGameData
{
    public int RankLevel;
    public int Coins;

    public void AddCoins(int coins)
    {
        Coins += coins;
    }
}
