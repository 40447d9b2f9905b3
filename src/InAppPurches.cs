using UnityEngine;

/// <summary>
/// Holds a coin label field that nothing here fills or reads.
/// </summary>
public class InAppPurches : MonoBehaviour
{
    private UILabel total_coin;
	// Use this for initialization
	void Start () {

	}
}
