/*
 * Counts how many city characters are showing. Exactly three reveals the button to the flute scene
 * and plays the win sound, and any other count hides it. Once the flute puzzle is solved, counting
 * stops, every character switches to its pointing pose and the shop-front button appears.
 */
using System.Collections.Generic;
using UnityEngine;

public class CityBoiController : MonoBehaviour
{
    private bool _allBoisShown = false;    
    private int _numberOfBoisShown = 0;

    [SerializeField]
    private GameObject _buttonToShopFront;
    [SerializeField]
    private GameObject _buttonToFluteBois;
    [SerializeField]
    private List<CityBoiLook> _cityBois;
    [SerializeField]
    private AudioSource _winSound;

    private bool _flutePuzzleSolved = false;

    public void UpdateNumbers(bool shown)
    {
        if(_flutePuzzleSolved) {return;}
        // Called by CityBoiLook with its new visibility. For example, show, show, show gives 3 and
        // the button, and then hiding one gives 2 and hides it.
        if(shown)
        {
            _numberOfBoisShown++;
        }
        else
        {
            _numberOfBoisShown--;
        }

        if(_numberOfBoisShown == 3)
        {
            _buttonToFluteBois.SetActive(true);
            _winSound.Play();
        }
        else
        {
            _buttonToFluteBois.SetActive(false);
        }
    }

    public void FlutePuzzleSolved()
    {
        _flutePuzzleSolved = true;
        foreach(CityBoiLook boi in _cityBois)
        {
            boi.RevealCityBoiArm();
        }
        _buttonToShopFront.SetActive(true);
    }
}
