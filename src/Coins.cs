/*
 * Keeps a static reference to the most recently awakened instance. When UpdateCoin is called, it
 * writes the coin count stored in GameManager into a UI text.
 */
using UnityEngine;
using UGameManager;
using UnityEngine.UI;

public class Coins : MonoBehaviour
{
    private static Coins coin;
    public Text txtCoin;
    void Awake()
    {
        coin = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        if (coin == null)
        {
            coin = this;
        }
    }

    public static Coins _instance
    {
        get
        {
            return coin;
        }
    }

    public void UpdateCoin()
    {
        Debug.Log("Coin is ==> "+ GameManager._instance.getIntData(GameState.coin));
        txtCoin.text = GameManager._instance.getIntData(GameState.coin).ToString();
    }

}
