using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Controls the not-enough-coins notice and its static flag that GunShopNew reads to block taps.
/// </summary>
public class InsufficientCoinInShop : MonoBehaviour {
    public GameObject _insufficientCoin;
    public TweenPosition _tp;
    public static bool _noCoinOn;
    public UILabel _totalCoins;
    public TextMesh _totalCoinsInShop;
    // Use this for initialization
    void Start() {
        if (PlayerPrefs.GetString("sound") == "on") {
            GetComponent<AudioSource>().Play();
        }
        // Start reopens shop taps, so a freshly loaded scene never begins with taps blocked.
        _noCoinOn = true;
        _tp = _insufficientCoin.GetComponent<TweenPosition>();
    }

    // Update is called once per frame
    void Update() {
        // A video pays when it ends, so the shown totals follow the saved coins.
        string coins = "" + PlayerPrefs.GetInt("total_coin");
        _totalCoins.text = coins;
        _totalCoinsInShop.text = coins;
    }
  /// <summary>
  /// Closing the notice slides it back and lets shop taps through again.
  /// </summary>
  public  void Cancel() {
        _noCoinOn = true;
        _tp.PlayReverse();
    }
   public void Play() {
        // The flag is cleared before loading because static fields survive a scene change.
        _noCoinOn = true;
        SceneManager.LoadScene("Selection_page");
    }
	public void Coin300()
	{
	}
	public void Coin1000()
	{
	}
	public void Coin2500()
	{
	}
	public void Coin5000()
	{
	}
	public void Coin8000()
	{
	}
	public void ShowVideoGetCoin()
	{
		UnityAds20._UnityAdInstance.ShowRewardedAd();
	}
}
