using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Sits on the home of base 1 (on base1 itself where a level has no home). Ball1 landing here wins;
/// any other ball, coloured or white, landing here loses; anything else changes nothing. Once set,
/// a flag stays set.
/// </summary>
public class HitManager : MonoBehaviour
{
	public bool ball1Win;
	public bool ball1Lose;

	void OnCollisionEnter2D(Collision2D collision)
	{
		string other = collision.gameObject.name;
		if (other == "Ball1")
		{
			ball1Win = true;
		}
		else if (Regex.IsMatch(other, @"^(White)?Ball\d$"))
		{
			ball1Lose = true;
		}
	}
}
