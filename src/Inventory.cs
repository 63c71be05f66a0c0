/*
 * Runs the vehicle selection screen. Arrow buttons cycle through the jaz objects, keep only the
 * current one active and ask GameManager whether it is locked. A locked pick is remembered as
 * _lockItem and enables the buy button; an unlocked pick becomes _selectedItem and enables the
 * select button. Buying compares the item's price with the saved coin total, unlocks the item,
 * saves the remaining coins and makes it the selection. SelectedItem saves the choice and moves
 * the camera to a fixed view.
 */
using DG.Tweening;
using RG_RotateAround1;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;

public class Inventory : MonoBehaviour
{
    public GameObject newPosition;
    public GameObject newtarget;
    public GameObject cam;
    public Texture[] textures;
    /// <summary>
    /// Parallel to jaz: btnArrow shows itemInfos[i] as the price, text and lock state of jaz[i].
    /// </summary>
    public ItemInfo[] itemInfos;
    public GameObject[] drives;

    public GameObject[] jaz;
   
    public Button button;
    

    public Button btnBuy;
    public Image imgLock;
    
    
    public Text _info;
    public GameObject pnlInfo;
    public Text txtInfo;
   
    private int indx;

    private int _selectedItem;
    private int _lockItem;
    
    public bool isTestMode;
    public int levelComplete;
    void Start()
    {
        
       
        for (int i = 0; i < jaz.Length; i++)
        {
           
           
            imgLock.enabled = false;
            _info.text = itemInfos[0]._Detail;
        }

        if (isTestMode)
        {
            UGameManager.GameManager._instance.levelComplete(levelComplete);
            
        }

        

    }

    public void btnArrow(int number)
    {
        SoundManager._instance.ClickSound();
        // Adding jaz.Length before the second modulo keeps the index non-negative. With 4 items, 0
        // plus -1 gives (-1 % 4 + 4) % 4 = 3, which wraps to the last item.
        indx = ((indx + number) % jaz.Length + jaz.Length) % jaz.Length;
        int value = Mathf.Abs(indx);
         jaz[value].SetActive(true);
         // Item 0 is treated as unlocked whatever GameManager reports, so the first vehicle can
         // always be selected.
         if (UGameManager.GameManager._instance.weaponeIsLocked(value)&&value!=0)
         {
             _info.text = itemInfos[value]._Detail;
             
             button.interactable = false;
             _lockItem = value;
             imgLock.enabled = true;
             
             if (btnBuy)
             {
                 btnBuy.interactable = true;

             }

           
            
         }
         else
         {
             _info.text = "UNLOCKED";
             button.interactable=true;
             imgLock.enabled = false;
             _selectedItem = value;

             if (btnBuy)
             {
                 btnBuy.interactable = false;
             }
             
             
            
         }
        //set disable to all except Arraye pressed
        for ( int  i = 0;  i < jaz.Length;  i++ )
        {
            if (i != value)
            {
                jaz[i].SetActive(false);
            }
        }
    }
    
    

    public void btnBuyItem()
    {
        SoundManager._instance.ClickSound();
        
        int currentTotleCoins = UGameManager.GameManager._instance.getIntData(GameState.coin);
        Debug.Log(currentTotleCoins);
        Debug.Log("itemInfos[_selectedItem].coins ==>"+itemInfos[_selectedItem].coins);
        // The price checked is that of _lockItem, the last locked item btnArrow showed. The
        // purchase goes ahead when that price is at most the saved coin total.
        if (itemInfos[_lockItem].coins<=currentTotleCoins)
        {

            UGameManager.GameManager._instance.UnloackWeapone(_lockItem,1);
            // For example, 500 coins minus a price of 300 saves 200.
            int price = itemInfos[_lockItem].coins;
            Debug.Log(itemInfos[_lockItem].coins);
            int totleCoins = currentTotleCoins-price;
            // Zeroing the price and clearing the lock on the in-memory ItemInfo keeps this screen
            // consistent with the unlock just recorded through GameManager.
            itemInfos[_lockItem].coins = 0;
            itemInfos[_lockItem]._Detail = "UNLOCKED";
            itemInfos[_lockItem].isLock = false;
            _selectedItem = _lockItem;
            UGameManager.GameManager._instance.setData(GameState.coin,totleCoins.ToString());
            Coins._instance.UpdateCoin();
      
            _info.text = "UNLOCKED";
            button.interactable=true;
            imgLock.enabled = false;

            if (btnBuy)
            {
                btnBuy.interactable = false;

            }
        }
        else
        {
            // With too few coins, the info panel pops up with an overshoot and the message is
            // typed out over half a second.
            pnlInfo.transform.DOScale(1.0f, 0.2f).SetEase(Ease.OutBack);
            txtInfo.DOText("Not Enough Coins", 0.5f, true, ScrambleMode.None, null).SetEase(Ease.Linear);
        }
       
       

      
    }

    public void SelectedItem()
    {
        SoundManager._instance.ClickSound();
        UGameManager.GameManager._instance.setData(GameState.selectedItem, _selectedItem.ToString());
        // The RG_RotateAround component is disabled before the camera is placed at newPosition and
        // aimed at newtarget.
        cam.GetComponent<RG_RotateAround>().enabled = false;
        cam.transform.position = newPosition.transform.position;
        
       cam.transform.LookAt(newtarget.transform);
        
    }

    /// <summary>
    /// Clears the price and lock on every item and unlocks each index through GameManager. The
    /// saved coin total is not changed.
    /// </summary>
    public void UnlockAllCar()
    {
        for (int i = 0; i < itemInfos.Length; i++)
        {
            itemInfos[i].coins = 0;
            itemInfos[i].isLock = false;
            itemInfos[i]._Detail = "Unlocked";

            UGameManager.GameManager._instance.UnloackWeapone(i,1);


        }
    }

    
}
