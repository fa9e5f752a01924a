/*
 * TrimCharacters cuts a string at the first place any listed character appears, so "a.png?v=2"
 * with "?" becomes "a.png".
 */
using UnityEngine;

public static class Util
{
	public static string TrimCharacters(string stringToTrim, string charactersToRemove)
	{
		foreach(char c in charactersToRemove)
		{
			for(int i = 0; i < stringToTrim.Length; i++)
			{
				if(stringToTrim[i] == c)
				{
					stringToTrim = stringToTrim.Remove(i);
				}
			}
		}
		
		return stringToTrim;
	}
}
