/*
 * Records the order in which the first ball of each colour touches the cup, finding the colour by
 * a substring of the colliding object's name. It wins when the four recorded colours read green,
 * red, yellow, blue. A win hides the reset button, shows the needle consumer and sparkles, and
 * plays the win sound once. ResetScience calls ResetList to clear the order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScienceCupController : MonoBehaviour
{
    private string _currentColor = "";
    private bool _isCorrect = false;
    private int _colorCount = 0;

    private bool _greenHandled;
    private bool _redHandled;
    private bool _yellowHandled;
    private bool _blueHandled;

    private List<string> _colors = new List<string>();
    private List<string> _correctColors = new List<string>()
    {
        "green",
        "red",
        "yellow",
        "blue"
    };

    [SerializeField]
    private GameObject _resetButton;

    [SerializeField]
    private GameObject _needleConsumer;

    [SerializeField]
    private GameObject _sparkles;

    [SerializeField]
    private AudioSource _win;

    private bool _soundPlayed;

    private void OnCollisionEnter2D(Collision2D other)
    {
        // Only the first match in this chain counts, so a name containing both "green" and "red"
        // is recorded as green; a colour already handled adds nothing.
        if (other.gameObject.name.Contains("green") && !_greenHandled)
        {
            _colors.Add("green");
            _greenHandled = true;
        }
        else if (other.gameObject.name.Contains("red") && !_redHandled)
        {
            _colors.Add("red");
            _redHandled = true;
        }
        else if (other.gameObject.name.Contains("yellow") && !_yellowHandled)
        {
            _colors.Add("yellow");
            _yellowHandled = true;
        }
        else if (other.gameObject.name.Contains("blue") && !_blueHandled)
        {
            _colors.Add("blue");
            _blueHandled = true;
        }

        // Once four colours are in, every collision reruns the check until ResetList clears them;
        // e.g. red, green, yellow, blue fails at index 0 and nothing happens.
        if (_colors.Count == 4)
        {
            var wrongOrder = false;

            for (int i = 0; i < _colors.Count; i++)
            {
                if (_colors[i] != _correctColors[i])
                {
                    wrongOrder = true;
                    break;
                }
            }

            if (!wrongOrder)
            {
                // player has won!
                _resetButton.SetActive(false);
                _needleConsumer.SetActive(true);
                _sparkles.SetActive(true);
                // _soundPlayed is not cleared by ResetList, so the win sound plays once even if
                // the winning order is recorded again.
                if (!_soundPlayed)
                {
                    _win.Play();
                    _soundPlayed = true;
                }
            }
        }

    }

    public void ResetList()
    {
        _colors.Clear();
        _blueHandled = false;
        _greenHandled = false;
        _yellowHandled = false;
        _redHandled = false;
    }
}
