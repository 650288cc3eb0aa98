/*
 * Keeps a Text showing StaticVariables.iTotalCoins, polling every frame and rewriting the label
 * only when the value changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateCoinCount : MonoBehaviour {
	public Text _CoinText;
	int currentCoinVal = -1;
	void OnAwake()
	{
		currentCoinVal = StaticVariables.iTotalCoins ;
		_CoinText.text = string.Empty + currentCoinVal;
	}
	void Update () {
	if(currentCoinVal != StaticVariables.iTotalCoins)
	{
		currentCoinVal = StaticVariables.iTotalCoins ;
		_CoinText.text = string.Empty + currentCoinVal;
	}
	}
}
