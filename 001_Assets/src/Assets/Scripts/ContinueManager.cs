/*
 * Publishes the most recently awakened component through the static instance field, with
 * restart-cost and coin counters as public fields.
 */
using UnityEngine;

public class ContinueManager : MonoBehaviour
{
	public static ContinueManager instance;
	public int _RestartCoin = 10;
	public int _RestartCoinStart = 10;
	public int _CoinMultiplyer = 1;
	public int _TotalCoin;
	
	void Awake()
	{
		instance = this;
	}
}
