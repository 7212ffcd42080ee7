/*
 * Cycles through cloak, beak and accessory options by showing one game object from each list and
 * hiding the previous one, wrapping at both ends. Cloak changes also update a color swatch and a
 * small preview sprite from parallel lists, and beak changes update a small beak preview. Each
 * choice's index is written to PlayerPrefs under "cloak", "beak" or "crown".
 */
using System.Collections.Generic;
using UnityEngine;

public class CharController : MonoBehaviour
{
    [SerializeField] List<GameObject> _cloaks;
    [SerializeField] List<Sprite> _colorSwatches;
    [SerializeField] SpriteRenderer _colorSwatchRenderer;
    [SerializeField] SpriteRenderer _tinyCloakRenderer;
    [SerializeField] SpriteRenderer _tinyBeakRenderer;
    [SerializeField] List<Sprite> _tinyBeaks;
    [SerializeField] List<Sprite> _tinyCloaks;
    /// <summary>
    /// Starts at 0, so the first entry of each list is treated as the one currently shown.
    /// </summary>
    private int _cloakIndex;
    [SerializeField] List<GameObject> _beaks;
    private int _beakIndex;
    [SerializeField] List<GameObject> _acc;
    private int _accIndex;

    public void ShowPreviousCloak()
    {
        // The shown object is captured before the index moves so it can be hidden afterward. With
        // three cloaks, going back from index 0 wraps to 2.
        GameObject objToClose = _cloaks[_cloakIndex];
        if (_cloakIndex == 0)
        {
            _cloakIndex = _cloaks.Count - 1;
        }
        else
        {
            _cloakIndex--;
        }
        objToClose.SetActive(false);
        _cloaks[_cloakIndex].SetActive(true);
        // _colorSwatches and _tinyCloaks are indexed in step with _cloaks, so each needs at least
        // as many entries. An empty _cloaks list makes the first lookup throw.
        _colorSwatchRenderer.sprite = _colorSwatches[_cloakIndex];
        _tinyCloakRenderer.sprite = _tinyCloaks[_cloakIndex];
        PlayerPrefs.SetInt("cloak", _cloakIndex);
    }

    public void ShowNextCloak()
    {
        GameObject objToClose = _cloaks[_cloakIndex];
        // Going forward from the last index wraps to 0: with three cloaks, index 2 becomes 0.
        if (_cloakIndex == _cloaks.Count - 1)
        {
            _cloakIndex = 0;
        }
        else
        {
            _cloakIndex++;
        }
        objToClose.SetActive(false);
        _cloaks[_cloakIndex].SetActive(true);
        _colorSwatchRenderer.sprite = _colorSwatches[_cloakIndex];
        _tinyCloakRenderer.sprite = _tinyCloaks[_cloakIndex];
        PlayerPrefs.SetInt("cloak", _cloakIndex);
    }

    public void ShowPreviousBeak()
    {
        GameObject objToClose = _beaks[_beakIndex];
        if (_beakIndex == 0)
        {
            _beakIndex = _beaks.Count - 1;
        }
        else
        {
            _beakIndex--;
        }
        objToClose.SetActive(false);
        _beaks[_beakIndex].SetActive(true);
        // _tinyBeaks must hold at least as many sprites as _beaks.
        _tinyBeakRenderer.sprite = _tinyBeaks[_beakIndex];
        PlayerPrefs.SetInt("beak", _beakIndex);
    }

    public void ShowNextBeak()
    {
        GameObject objToClose = _beaks[_beakIndex];
        if (_beakIndex == _beaks.Count - 1)
        {
            _beakIndex = 0;
        }
        else
        {
            _beakIndex++;
        }
        objToClose.SetActive(false);
        _beaks[_beakIndex].SetActive(true);
        _tinyBeakRenderer.sprite = _tinyBeaks[_beakIndex];
        PlayerPrefs.SetInt("beak", _beakIndex);
    }
    public void ShowPreviousAcc()
    {
        GameObject objToClose = _acc[_accIndex];
        if (_accIndex == 0)
        {
            _accIndex = _acc.Count - 1;
        }
        else
        {
            _accIndex--;
        }
        objToClose.SetActive(false);
        _acc[_accIndex].SetActive(true);
        // Accessory choices are stored under the "crown" key.
        PlayerPrefs.SetInt("crown", _accIndex);
    }

    public void ShowNextAcc()
    {
        GameObject objToClose = _acc[_accIndex];
        if (_accIndex == _acc.Count - 1)
        {
            _accIndex = 0;
        }
        else
        {
            _accIndex++;
        }
        objToClose.SetActive(false);
        _acc[_accIndex].SetActive(true);
        PlayerPrefs.SetInt("crown", _accIndex);
    }

}
