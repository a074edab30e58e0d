using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Sits on the home of base 2. Ball2 landing here wins; any other ball, coloured or white,
/// landing here loses; anything else changes nothing. Once set, a flag stays set.
/// </summary>
public class HitManager2 : MonoBehaviour
{
	public bool ball2Win;
	public bool ball2Lose;

	void OnCollisionEnter2D(Collision2D collision)
	{
		string other = collision.gameObject.name;
		if (other == "Ball2")
		{
			ball2Win = true;
		}
		else if (Regex.IsMatch(other, @"^(White)?Ball\d$"))
		{
			ball2Lose = true;
		}
	}
}
