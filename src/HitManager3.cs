using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Sits on the home of base 3. Ball3 landing here wins; any other ball, coloured or white,
/// landing here loses; anything else changes nothing. Once set, a flag stays set.
/// </summary>
public class HitManager3 : MonoBehaviour
{
	public bool ball3Win;
	public bool ball3Lose;

	void OnCollisionEnter2D(Collision2D collision)
	{
		string other = collision.gameObject.name;
		if (other == "Ball3")
		{
			ball3Win = true;
		}
		else if (Regex.IsMatch(other, @"^(White)?Ball\d$"))
		{
			ball3Lose = true;
		}
	}
}
