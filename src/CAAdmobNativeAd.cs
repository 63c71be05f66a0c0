/*
 * Declares an empty internal class with no fields or methods.
 */
using UnityEngine;
using UnityEngine.UI;


internal class CAAdmobNativeAd
{
}
