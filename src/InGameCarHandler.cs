using UnityEngine;

/// <summary>
/// Holds the level's cars and hands out the one chosen in PlayerPrefs "SelectedVehicle" (1-based).
/// </summary>
public class InGameCarHandler : MonoBehaviour
{
	public static InGameCarHandler instance;
	public GameObject[] cars;

	void Awake ()
	{
		instance = this;
	}

	public GameObject GetCharSelected ()
	{
		GameObject car = cars[PlayerPrefs.GetInt("SelectedVehicle", 1) - 1];
		car.SetActive(true);
		return car;
	}
}
