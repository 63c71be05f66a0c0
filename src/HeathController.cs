/*
 * Health lives in an Image fill amount; reduceHealth subtracts damage and reports death below
 * 0.05.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeathController : MonoBehaviour
{
    public Image Filler;

   public bool reduceHealth(float damagepoint)
   {
       Filler.fillAmount -= damagepoint;
       if (Filler.fillAmount<0.05f)
       {
           return true;
       }

       return false;
   }
    
}
