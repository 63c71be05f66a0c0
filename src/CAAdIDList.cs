/*
 * Holds a serializable set of string settings in three prefixed groups (gp, am, as), each under
 * its own inspector header. Every field is a public string with no logic. Values are entered in
 * the Unity inspector wherever an instance of this class is a serialized field, and other code
 * reads them directly. The groups repeat the same keys in the same order, but only the first and
 * third also carry the two URL fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Without this attribute, Unity would not serialize an instance held as a field of a component.
/// Its values would then not appear in the inspector or be saved with scenes and prefabs.
/// </summary>
[Serializable]
public class CAAdIDList
{
    /// <summary>
    /// A Header only adds a label above the field directly below it in the inspector and has no
    /// effect at runtime.
    /// </summary>
    [Header("Google Play: Ad Keys")]
    public string gpMoreAppsURL;
    public string gpRateUsURL;
    public string gpConsoliadsAppKey;
    public string gpChartboostAppID;
    public string gpChartboostAppSignature;
    public string gpAdmobAppID;
    public string gpAdmobBannerAdUnitID;
    public string gpAdmobInterstitialAdUnitID;
    public string gpAdmobRewardedVideoAdUnitID;
    public string gpAdmobNativeAdUnitID;
    public string gpLeadboltAppKey;
    public string gpHeyzapID;
    public string gpRevmobMediaID;
    public string gpUnityadsAppID;
    public string gpAdcolonyAppID;
    public string gpAdcolonyZoneID;
    public string gpSupersonicAppKey;
    public string gpApplovinID;
    public string gpVungleID;
    public string gpTapJoyID;
    public string gpTapJoyPlacement;
    public string gpMobVistaAppID;
    public string gpMobVistaAppKey;
    public string gpMobVistaInterstitialID;
    public string gpMobVistaVideoID;
    public string gpFacebookInterstitialUnitId;
    public string gpFacebookRewardedUnitId;
    public string gpStartappDeveloperId;
    public string gpStartappApplicationId;
    public string gpKidozPubId;
    public string gpKidozSecToken;
    /// <summary>
    /// The spelling of this name is repeated exactly in all three groups, so the same key is found
    /// by the same suffix under each prefix.
    /// </summary>
    public string gpMopubIntesrstialAdUnit;
    public string gpMopubRewardedAdUnit;
    public string gpVunglePlacementName;
    /// <summary>
    /// This group starts directly with the app key and has no MoreApps or RateUs URL fields, so it
    /// holds 32 strings against 34 in each other group.
    /// </summary>
    [Header("Amazon Ad Keys")]
    public string amConsoliadsAppKey;
    public string amChartboostAppID;
    public string amChartboostAppSignature;
    public string amAdmobAppID;
    public string amAdmobBannerAdUnitID;
    public string amAdmobInterstitialAdUnitID;
    public string amAdmobRewardedVideoAdUnitID;
    public string amAdmobNativeAdUnitID;
    public string amLeadboltAppKey;
    public string amHeyzapID;
    public string amRevmobMediaID;
    public string amUnityadsAppID;
    public string amAdcolonyAppID;
    public string amAdcolonyZoneID;
    public string amSupersonicAppKey;
    public string amApplovinID;
    public string amVungleID;
    public string amTapJoyID;
    public string amTapJoyPlacement;
    public string amMobVistaAppID;
    public string amMobVistaAppKey;
    public string amMobVistaInterstitialID;
    public string amMobVistaVideoID;
    public string amFacebookInterstitialUnitId;
    public string amFacebookRewardedUnitId;
    public string amStartappDeveloperId;
    public string amStartappApplicationId;
    public string amKidozPubId;
    public string amKidozSecToken;
    public string amMopubIntesrstialAdUnit;
    public string amMopubRewardedAdUnit;
    public string amVunglePlacementName;
    /// <summary>
    /// This group mirrors the first group field by field and in the same order, with the prefix
    /// changed from gp to as.
    /// </summary>
    [Header("App Store: Ad Keys")]
    public string asMoreAppsURL;
    public string asRateUsURL;
    public string asConsoliadsAppKey;
    public string asChartboostAppID;
    public string asChartboostAppSignature;
    public string asAdmobAppID;
    public string asAdmobBannerAdUnitID;
    public string asAdmobInterstitialAdUnitID;
    public string asAdmobRewardedVideoAdUnitID;
    public string asAdmobNativeAdUnitID;
    public string asLeadboltAppKey;
    public string asHeyzapID;
    public string asRevmobMediaID;
    public string asUnityadsAppID;
    public string asAdcolonyAppID;
    public string asAdcolonyZoneID;
    public string asSupersonicAppKey;
    public string asApplovinID;
    public string asVungleID;
    public string asTapJoyID;
    public string asTapJoyPlacement;
    public string asMobVistaAppID;
    public string asMobVistaAppKey;
    public string asMobVistaInterstitialID;
    public string asMobVistaVideoID;
    public string asFacebookInterstitialUnitId;
    public string asFacebookRewardedUnitId;
    public string asStartappDeveloperId;
    public string asStartappApplicationId;
    public string asKidozPubId;
    public string asKidozSecToken;
    public string asMopubIntesrstialAdUnit;
    public string asMopubRewardedAdUnit;
    public string asVunglePlacementName;
}
