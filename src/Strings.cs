/*
 * Holds the PlayerPrefs key names, plus the paired theme unlock keys and values, shared across the
 * game.
 */
using UnityEngine;

public class Strings {

    //player prefs keys
    public const string IS_FIRST_TIME = "IFT";
    public const string SELECTED_QUALITY = "SQ";
    public const string COMPANY_LIKED = "COMPANY_VALO";
	public const string FB_LIKED = "MUKH_VALO";
	public const string TWITTER_LIKED = "PAKHI_VALO";
	public const string GPLUS_LIKED = "YOG_VALO";
	public const string YOUTUBE_LIKED = "TUMI_VALO";
	public const string DAILY_LIKED = "ROJ_6OBI";
	public const string VIDEO_YOUTUBE_PLAYED = "TUMI_6OBI_CHALAO";
	public const string VIDEO_DAILY_PLAYED = "6OBI_ROJ_CHALAO";
	public const string SELECTED_LANGUAGE = "Nirbachito_bhasha";

    public const string BIRDS_FREE = "mukto_pakhi";

    public const string REMOVE_AD = "bigya_pan";
    public const string AD_VALUE = "pan_bhagao";

	public const string HIGHEST_LEVEL = "sobcheye_besi_tol";

	/// <summary>
	/// themeKeys[i] pairs with themeValues[i], and StoreManagerOSX writes that pair when theme SKU
	/// i+1 is bought. Both arrays must keep the same order and a length of at least ten.
	/// </summary>
	public static string[] themeKeys = { "sob_dik", "dui_dik", "tin_dik", "char_dik", "panch_dik", "choy_dik", "sat_dik", "aat_dik", "noy_dik", "dosh_dik" };

	public static string[] themeValues = { "Yo_yo_sob", "Yo_yo_dui", "Yo_yo_tin", "Yo_yo_char", "Yo_yo_panch", "Yo_yo_choy", "Yo_yo_sat", "Yo_yo_aat", "Yo_yo_noy", "Yo_yo_dosh" };	

}
