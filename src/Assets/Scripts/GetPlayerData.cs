/*
 * Reads saved progress and appearance choices from PlayerPrefs when the scene starts and applies
 * them to the UI text and the character's sprites.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GetPlayerData : MonoBehaviour
{
    [SerializeField] private Text _collectedText;
    [SerializeField] private SpriteRenderer _cloakFrontRenderer;
    [SerializeField] private SpriteRenderer _cloakBackRenderer;
    [SerializeField] private SpriteRenderer _beakRenderer;
    [SerializeField] private List<Sprite> _cloakFront;
    [SerializeField] private List<Sprite> _cloakBack;
    [SerializeField] private List<GameObject> _crowns;
    [SerializeField] private List<Sprite> _beaks;

    void Start()
    {
        // Shows the saved item count over a fixed total, for example "7/20".
        _collectedText.text = string.Format("{0}/20", PlayerPrefs.GetInt("totalItems"));
        // PlayerPrefs.GetInt returns 0 for a missing key, so an unsaved player gets the first
        // entry of each list. Every saved index must be within its list's range.
        int cloak = PlayerPrefs.GetInt("cloak");
        _cloakFrontRenderer.sprite = _cloakFront[cloak];
        _cloakBackRenderer.sprite = _cloakBack[cloak];
        int crown = PlayerPrefs.GetInt("crown");
        int beak = PlayerPrefs.GetInt("beak");
        _beakRenderer.sprite = _beaks[beak];
        // Only the chosen crown is switched on. The other crowns keep whatever active state the
        // scene gave them.
        _crowns[crown].SetActive(true);
        
    }
}
