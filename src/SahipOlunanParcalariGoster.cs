/*
 * On Awake, stores default "Tekerlek", "Spoiler" and "Araba" preferences where missing, then runs
 * one name scan per key over the active GameObjects. Each scan shows objects whose name starts
 * with the saved name and hides objects that share all but its last character yet differ in that
 * character. Objects hidden by an earlier scan are not returned by later ones, since
 * FindObjectsOfType skips inactive objects.
 */
using System;
using System.Text;
using UnityEngine;

public class SahipOlunanParcalariGoster : MonoBehaviour
{

    private void Awake()
    {
        if (!PlayerPrefs.HasKey("Tekerlek"))
        {
            PlayerPrefs.SetString("Tekerlek", "Teker1");
        }
        if (!PlayerPrefs.HasKey("Spoiler"))
        {
            PlayerPrefs.SetString("Spoiler", "Spoiler1");
        }
        if (!PlayerPrefs.HasKey("Araba"))
        {
            PlayerPrefs.SetString("Araba", "Araba1");
        }
        

        string TekerlekAdi = PlayerPrefs.GetString("Tekerlek");
        foreach (GameObject go in GameObject.FindObjectsOfType(typeof(GameObject)))
        {
            // Example with "Teker2" saved: "Teker2" is shown, while "Teker1" and even "Tekerlek"
            // share the prefix "Teker" but differ at the sixth character, so they are hidden.
            if (go.name.Length >= TekerlekAdi.Length)
            {
                if (go.name.Substring(0, TekerlekAdi.Length) == TekerlekAdi) { go.SetActive(true); }
                // Only the last character is compared, so with "Teker1" saved, "Teker12" starts
                // with it and is shown.
                if (go.name.Substring(0, TekerlekAdi.Length - 1) == TekerlekAdi.Substring(0, TekerlekAdi.Length - 1))
                {
                    if (go.name.Substring(TekerlekAdi.Length - 1, 1) != TekerlekAdi.Substring(TekerlekAdi.Length - 1, 1))
                    {
                        go.SetActive(false);
                    }
                }
            }
        }
        

        string SpoilerAdi = PlayerPrefs.GetString("Spoiler");
        foreach (GameObject go in GameObject.FindObjectsOfType(typeof(GameObject)))
        {
            if (go.name.Length >= SpoilerAdi.Length)
            {
                if (go.name.Substring(0, SpoilerAdi.Length) == SpoilerAdi) { go.SetActive(true); }
                if (go.name.Substring(0, SpoilerAdi.Length - 1) == SpoilerAdi.Substring(0, SpoilerAdi.Length - 1))
                {
                    if (go.name.Substring(SpoilerAdi.Length - 1, 1) != SpoilerAdi.Substring(SpoilerAdi.Length - 1, 1))
                    {
                        go.SetActive(false);
                    }
                }
            }
        }
        

        string ArabaAdi = PlayerPrefs.GetString("Araba");
        foreach (GameObject go in GameObject.FindObjectsOfType(typeof(GameObject)))
        {
            if (go.name.Length >= ArabaAdi.Length)
            {
                if (go.name.Substring(0, ArabaAdi.Length) == ArabaAdi) { go.SetActive(true); }
                if (go.name.Substring(0, ArabaAdi.Length - 1) == ArabaAdi.Substring(0, ArabaAdi.Length - 1))
                {
                    if (go.name.Substring(ArabaAdi.Length - 1, 1) != ArabaAdi.Substring(ArabaAdi.Length - 1, 1))
                    {
                        go.SetActive(false);
                    }
                }
            }
        }
        
    }
}
