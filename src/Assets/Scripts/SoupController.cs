/*
 * Records ingredients entering the soup trigger by object name, each at most once until ResetList.
 * When five have been recorded in the required order, it hides the reset button, disables its
 * collider, shows the scrap object and plays the win sound once.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoupController : MonoBehaviour
{
    [SerializeField] private GameObject _scrapboi;
    private string _currentColor;
    private bool _isCorrect;
    public List<string> _colors;
    /// <summary>
    /// The required order is cherry, tinyTeeth, mushroom, tinyMoon, tinyDiamond. Position in
    /// _colors is compared index by index.
    /// </summary>
    private List<string> _correctColors;
    private int _colorCount;
    private bool _cherryHandled;
    private bool _teethHandled;
    private bool _mushroomHandled;
    private bool _moonHandled;
    private bool _diamondHandled;

    [SerializeField] private GameObject _resetButton;
    [SerializeField] private AudioSource _add;
    [SerializeField] private AudioSource _win;

    private bool _winSoundPlayed;

    public SoupController()
    {
        _currentColor = "";
        _colors = new List<string>();
        _correctColors = new List<string>();
        _correctColors.Add("cherry");
        _correctColors.Add("tinyTeeth");
        _correctColors.Add("mushroom");
        _correctColors.Add("tinyMoon");
        _correctColors.Add("tinyDiamond");
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only the first matching branch runs per entry, and an ingredient already recorded is
        // ignored. Names are matched as substrings.
        if(other.gameObject.name.Contains("cherry") && !_cherryHandled)
        {
            _colors.Add("cherry");
            _cherryHandled = true;
            _add.Play();
        }
        else if(other.gameObject.name.Contains("tinyTeeth") && !_teethHandled)
        {
            _colors.Add("tinyTeeth");
            _teethHandled = true;
            _add.Play();
        }
        else if (other.gameObject.name.Contains("mushroom") && !_mushroomHandled)
        {
            _colors.Add("mushroom");
            _mushroomHandled = true;
            _add.Play();
        }
        else if(other.gameObject.name.Contains("tinyMoon") && !_moonHandled)
        {
            _colors.Add("tinyMoon");
            _moonHandled = true;
            _add.Play();
        }
        else if(other.gameObject.name.Contains("tinyDiamond") && !_diamondHandled)
        {
            _colors.Add("tinyDiamond");
            _diamondHandled = true;
            _add.Play();
        }

        // Each of the five flags admits one entry, so the count cannot pass 5. If tinyMoon arrives
        // third, index 2 fails and nothing further happens until ResetList.
        if(_colors.Count == 5)
        {
            bool wasCorrect = true;
            for(int i = 0; i < _colors.Count; i++)
            {
                if(_colors[i] != _correctColors[i])
                {
                    wasCorrect = false;
                    break;
                }
            }

            if(wasCorrect)
            {
                _resetButton.SetActive(false);
                _isCorrect = true;
                // Turning off the collider stops any more ingredients from being recorded after
                // the win.
                GetComponent<Collider2D>().enabled = false;   
                _scrapboi.SetActive(true);
                if(!_winSoundPlayed)
                {
                    _win.Play();
                    _winSoundPlayed = true;
                }
            }
        }
    }

    public void ResetList()
    {
        _colors.Clear();
        _cherryHandled = false;
        _teethHandled = false;
        _mushroomHandled = false;
        _moonHandled = false;
        _diamondHandled = false;
    }
}
